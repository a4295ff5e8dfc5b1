using UnityEngine;

/// <summary>
/// Has only empty Start and Update, so attaching it changes nothing at runtime.
/// </summary>
public class float_time : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
