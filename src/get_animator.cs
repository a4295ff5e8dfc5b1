using UnityEngine;

public class get_animator : MonoBehaviour
{
    /// <summary>
    /// MovX is not read anywhere in this class.
    /// </summary>
    public float MovX=1;
    // Start is called before the first frame update
    void Start()
    {
        // Unity returns -1 when no layer has this name. This needs an Animator on the object.
        Debug.Log(this.gameObject.GetComponent<Animator>().GetLayerIndex("Base Layer.Grounded.Free Movement"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
