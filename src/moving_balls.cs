/*
 * Logs the tag of whatever it collides with and, while move_l is set, spins about its local z axis
 * by speed degrees each frame and pushes itself along its local right axis.
 */
using UnityEngine;

public class moving_balls : MonoBehaviour
{
    public float speed;
    public float thrust;
    public Rigidbody rb;
    public bool move_r;

    public bool move_l;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision coll)
    {
        Debug.Log(coll.gameObject.tag);
    }
    void Update()
    {

        if (move_l)
        {
            gameObject.transform.Rotate(new Vector3(0, 0, speed));
            gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.right * 5f);
          
        }
    }

    
}
