/*
 * Trigger zone that sets can_shoot and shows the Crosshair while a collider whose root is tagged
 * Player is inside, and clears both when it leaves.
 */
using UnityEngine;

public class detect_shoot : MonoBehaviour
{
    public bool can_shoot;
    public GameObject Crosshair;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Checking the root's tag lets colliders on the player's child objects count as the
        // player.
        if(other.transform.root.tag == "Player")
        {

            can_shoot = true; Crosshair.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.transform.root.tag == "Player")
        {

            can_shoot = false; Crosshair.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        
    }
}
