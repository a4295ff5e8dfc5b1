using UnityEngine;

/// <summary>
/// Needs an AudioSource on the same object. PlayOneShot lets jump sounds overlap instead of
/// restarting.
/// </summary>
public class jumpsound : MonoBehaviour
{
    public AudioClip slipp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void jump()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(slipp);
    }
        // Update is called once per frame
        void Update()
    {
        
    }
}
