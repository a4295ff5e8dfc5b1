/*
 * A target that, when hit by an object tagged bullet, adds one to the GameManager point counter on
 * Tasks and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class add_pointtarget : MonoBehaviour
{
    public GameObject Tasks;
    public Text cp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "bullet")
        {
            Tasks.gameObject.GetComponent<GameManager>().currentPointCounter++;
            Destroy(gameObject);
        }
    }

    public void Destory()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs on every destruction, including a call to Destory, so cp always shows the latest count;
    /// when a hit takes the counter from 9 to 10, Dia_Success on UICanvas is called.
    /// </summary>
    private void OnDestroy()
    {
        cp.text = Tasks.gameObject.GetComponent<GameManager>().currentPointCounter.ToString();
        if (Tasks.gameObject.GetComponent<GameManager>().currentPointCounter >= 10)
        {
            GameObject.Find("UICanvas").GetComponent<UIScript>().Dia_Success();
        }
    }
    void Update()
    {
        
    }
}
