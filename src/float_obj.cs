using UnityEngine;

/// <summary>
/// Sinks once the player lands on it, and keeps sinking for as long as it exists.
/// </summary>
public class float_obj : MonoBehaviour
{
    public bool awake_sink;
    public float speed;
    public Vector3 position;
    // Start is called before the first frame update
    void Start()
    {
        // The start point is captured once, and sinking counts down from it.
        position = transform.localPosition;
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.gameObject.name);
        if (collision.gameObject.tag == "Player")
        {
            awake_sink = true;
        }

    }
        // Update is called once per frame
        void Update()
    {
        if (awake_sink) {
            // Applies the previous step before lowering, so the object trails position by 0.002.
            // The drop is per frame: 0.12 units a second at 60 fps.
            transform.localPosition = position;

            position.y -= 0.002f;
        }
    }
}
