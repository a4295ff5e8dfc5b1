using UnityEngine;

public class player_posi : MonoBehaviour
{
    public Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {
        // Read once from the first child, so the object needs at least one child or GetChild
        // throws.
        pos = gameObject.transform.GetChild(0).transform.localPosition;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            other.gameObject.transform.position = gameObject.transform.TransformPoint(pos);
            // Parenting makes the player carry along as this object moves.
            other.gameObject.transform.parent = gameObject.transform;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Re-pins the player to the first child's point on every physics step while inside.
            other.gameObject.transform.position = gameObject.transform.TransformPoint(pos);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
