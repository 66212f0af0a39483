using UnityEngine;

/// <summary>
/// Moves a UFO toward the player along z and respawns it at a random far point, or removes it once
/// no UFOs remain.
/// </summary>
public class EnemyController : MonoBehaviour {

    float x;
    float y;
    float z;
	// Use this for initialization
	void Start () {
        transform.parent.transform.localScale = new Vector3(SettingsController.UFOSize, SettingsController.UFOSize, SettingsController.UFOSize);
        SetPosition ();
	}
	
	// Update is called once per frame
	void Update () {
        // From z 130 at 0.1 per frame a UFO arrives after 1300 frames, and arrival costs one
        // remaining UFO.
        z -= 0.1f;

        if (z > 0)
        {
            transform.position = new Vector3 (x, y, z);
        }
        else {
            DigitDisplay.ufo--;
            SetPosition();
        }
	
	}

    public void SetPosition() {
        if (DigitDisplay.ufo > 0)
        {
            x = Random.Range (-90.0f, 90.0f);
            y = Random.Range (10.0f, 60.0f);
            z = 130.0f;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
