using UnityEngine;

/// <summary>
/// Plays launch and impact sounds for a missile, removes it once it flies past z 150 or hits
/// something, and scores UFO hits.
/// </summary>
public class MissileController : MonoBehaviour {

    public AudioClip missileClip;
    public AudioClip explosionClip;
    public GameObject explosion;

	// Use this for initialization
	void Start () {
        AudioSource.PlayClipAtPoint (missileClip, new Vector3(0.0f,0.0f,-8.0f)); 
    }
	
	// Update is called once per frame
	void Update () {
        if (transform.position.z > 150f)
        {
            Destroy(transform.parent.gameObject);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        Instantiate(explosion, transform.position, transform.rotation);
        AudioSource.PlayClipAtPoint(explosionClip, new Vector3(0.0f, 0.0f, -8.0f));
        Destroy(transform.parent.gameObject);
        

        // A hit UFO is relocated rather than destroyed, and SetPosition destroys it instead when
        // this hit leaves no UFOs; any other object touched is destroyed.
        if (other.gameObject.tag == "enemy")
        {

            DigitDisplay.ufo --;
			DigitDisplay.score += 100;
            DigitDisplay.hitedTimes ++;

            EnemyController controller = (EnemyController)other.gameObject.GetComponent("EnemyController");

            controller.SetPosition();

        }
        else
        {
            Destroy(other.gameObject);

        }
    }
}
