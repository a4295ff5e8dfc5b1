/*
 * Deactivates its own object two seconds after an object tagged Player stops touching it.
 */
using UnityEngine;

public class deactivate_cube : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionExit(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.tag == "Player")
        {
            // Each exit schedules a separate call by method name, so renaming deactive_game_obj
            // breaks the call.
            Invoke("deactive_game_obj", 2.0f);
        }
    }

    public void deactive_game_obj()
    {
        gameObject.SetActive(false);
    }
    void Update()
    {
        
    }
}
