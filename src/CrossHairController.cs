/*
 * Draws a crosshair texture centred on the screen while the main camera is disabled; the centred
 * rectangle is computed once in Start from the screen and texture sizes.
 */
using UnityEngine;

public class CrossHairController : MonoBehaviour {

    public Texture2D crosshairTexture;
    private Rect position;
	public Camera mainCamera;


    // Use this for initialization
    void Start ()
    {
        position = new Rect(( Screen.width - crosshairTexture.width)/2, (Screen.height - crosshairTexture.height ) / 2, crosshairTexture.width,
            crosshairTexture.height );
	}
	
	// Update is called once per frame
	void Update () {

    }

    void OnGUI() {
		if(mainCamera.enabled==false) GUI.DrawTexture(position, crosshairTexture);
    }
}
