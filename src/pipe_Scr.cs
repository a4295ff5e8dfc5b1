/*
 * When a Player-tagged object enters, switches its Animator to the second controller, index 1, in
 * its animator_setting player_animator array.
 */
using UnityEngine;

public class pipe_Scr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Animator>().runtimeAnimatorController = other.gameObject.GetComponent<animator_setting>().player_animator[1];
        }
    }
    void Update()
    {
        
    }
}
