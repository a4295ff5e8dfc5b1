/*
 * Trigger that calls Dia_Failed on the UIScript of the object named UICanvas when an object tagged
 * Player enters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class player_detection : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

   private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Failed();
        }
    }

    void Update()
    {
        
    }
}
