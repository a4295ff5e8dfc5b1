/*
 * When a Player-tagged object enters, switches its Animator to the first controller in its
 * animator_setting list and calls chnage_both on the joystick's InvectorJoystick.
 */
using UnityEngine;

public class normal_player_se : MonoBehaviour
{
    public GameObject joy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Animator>().runtimeAnimatorController = other.gameObject.GetComponent<animator_setting>().player_animator[0];
            joy.gameObject.GetComponent<InvectorJoystick>().chnage_both();
        }
    }
    void Update()
    {
        
    }
}
