/*
 * Fires a bullet each time the u key goes down: it spawns a Bullets copy at this object's position
 * and rotation, plays a sound, pushes the bullet forward and destroys it three seconds later.
 */
using UnityEngine;

public class gunscr : MonoBehaviour
{
    public Texture2D CrosshairImg;
    public GameObject NCamera;
    public GameObject Bullets;
    public GameObject s_point;
    public int Spread;
    public GameObject Player;

    public AudioSource aduiosss;
    
    // Start is called before the first frame update
    void Start()
    {
        // The sound comes from Player's AudioSource, so Player must have one before shoot can run.
        aduiosss = Player.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
       if (Input.GetKeyDown("u"))
        {
                shoot();
        }

    }

    public void shoot()
    {
        var Crosshair_pos = NCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        GameObject BulletHolder = Instantiate(Bullets, transform.position, transform.rotation);
        aduiosss.Play();
        // A single push of 2000 along this object's forward axis, in the default force mode.
        BulletHolder.GetComponent<Rigidbody>().AddForce(transform.forward * 2000);
        Destroy(BulletHolder, 3.0f);
    }
}
