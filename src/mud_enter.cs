/*
 * Slows the InvectorJoystick on joystick by setting its divider to 4 while this object overlaps a
 * trigger tagged mud, and sets it back to 1 on exit.
 */
using UnityEngine;

public class mud_enter : MonoBehaviour
{
    public GameObject joystick;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "mud")
        {
            joystick.gameObject.GetComponent<InvectorJoystick>().divider = 4;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "mud")
        {
            joystick.gameObject.GetComponent<InvectorJoystick>().divider = 4;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "mud")
        {
            // Leaving any mud trigger sets 1 even while another mud trigger still overlaps; the
            // next stay step in that one sets 4 again.
            joystick.gameObject.GetComponent<InvectorJoystick>().divider = 1;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
