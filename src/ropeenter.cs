/*
 * When a Player-tagged object enters, switches its Animator to the animator_setting controller at
 * anim_index and calls chnage_vertial_only on the joystick's InvectorJoystick; the stay and exit
 * handlers only test the tag.
 */
using UnityEngine;

public class ropeenter : MonoBehaviour
{
    /// <summary>
    /// Defaults to 0, the same controller normal_player_se picks; it must stay below the length of
    /// player_animator.
    /// </summary>
    public int anim_index = 0;
    public GameObject joy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Animator>().runtimeAnimatorController = other.gameObject.GetComponent<animator_setting>().player_animator[anim_index];
            joy.gameObject.GetComponent<InvectorJoystick>().chnage_vertial_only();
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
