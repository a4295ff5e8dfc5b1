/*
 * Trigger that logs the tag of each entering object and calls Dia_Failed on the UIScript of the
 * object named UICanvas when that object is tagged Player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameover_script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if (other.gameObject.tag == "Player")
        {
            GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().Dia_Failed();
        }
    }

    void Update()
    {
        
    }
}
