using UnityEngine;

/// <summary>
/// Fires a copy of the projectile body on Fire1, moving along the launcher's forward axis at the
/// speed chosen in settings, and counts each shot.
/// </summary>
public class MissileLaucher : MonoBehaviour {
    public Rigidbody projectile;

    public float speed=20.0f;

    // Use this for initialization
    void Start ()
    {
        speed = SettingsController.speed;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetButtonDown("Fire1"))
        {

            Rigidbody shotClone = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);

            shotClone.velocity = transform.TransformDirection(new Vector3(0.0f, 0.0f, speed));

            DigitDisplay.shootTimes++;

        }

    }
}
