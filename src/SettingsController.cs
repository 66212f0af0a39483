using UnityEngine;

/// <summary>
/// Shows the settings screen for window resolution, UFO size and missile speed, applying them on
/// Confirm through static fields read by other scripts and saving size and speed to player
/// preferences. Start loads saved values, and private fields carry the edited values between GUI
/// frames.
/// </summary>
public class SettingsController : MonoBehaviour {

    public GUISkin settingGUISkin;
    public Texture2D background;
    public Texture2D title;

    public static int screenWidth = 800;
    public static int screenHeight = 600;
    /// <summary>
    /// Scale applied to each UFO; it is the slider value divided by ten, so the default slider
    /// value 4 gives 0.4.
    /// </summary>
    public static float UFOSize = 0.4f;
    public static int speed = 100;
    private string resolutionWidth;
    private string resolutionHeight;
    /// <summary>
    /// The float fields hold the slider positions between frames; the int fields are their
    /// truncated values, which are shown and saved.
    /// </summary>
    private float objSize;
    private int ufoSize;
    private float level;
    private int glevel;

    private float rateW;
    private float rateH;
    private float rateF;
    // Use this for initialization
    void Start () {
        rateW = Screen.width*1.0f/800;
        rateH = Screen.height*1.0f/600;
        rateF = Mathf.Sqrt (Screen.width * Screen.width + Screen.height * Screen.height) / Mathf.Sqrt (1000 * 1000);

        resolutionWidth = Screen.width.ToString();
        resolutionHeight = Screen.height.ToString();
        objSize = 4;
        ufoSize = 4;

        level = 100;
        glevel = 100;

        // The flag 111 is written on Confirm, so stored size and speed replace the defaults only
        // after settings have been confirmed once.
        if (PlayerPrefs.GetInt ("saved") == 111) {
            objSize = PlayerPrefs.GetInt("ufoSize");
            ufoSize = PlayerPrefs.GetInt ("ufoSize");
            level = PlayerPrefs.GetInt ("speed");
            glevel =PlayerPrefs.GetInt ("speed");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
        GUI.skin = settingGUISkin;
        // Font sizes scale with the screen diagonal over 1000, so they match their base sizes at
        // 800 by 600.
        GUI.skin.label.fontSize = (int)( 28.0f * rateF);
        GUI.skin.button.fontSize = (int)( 36.0f * rateF);
        GUI.skin.textField.fontSize = (int)( 24.0f * rateF);

        float w = 220 * rateW;
        float h = 90 * rateH;

        GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), background);
        GUI.DrawTexture (new Rect ((Screen.width*1.0f-w)/2, 20*rateH, w, h),title);

        GUI.Label(new Rect(120* rateW,140* rateH, 200* rateW, 120* rateH),"Resolution");
        GUI.Label(new Rect(270* rateW, 140* rateH, 200* rateW, 120* rateH), "width:");
        resolutionWidth = GUI.TextField (new Rect (360* rateW, 140* rateH, 70* rateW, 40* rateH), resolutionWidth);

        GUI.Label(new Rect(450* rateW, 140* rateH, 200* rateW, 120* rateH), "height:");
        resolutionHeight = GUI.TextField (new Rect (550* rateW, 140* rateH, 70* rateW, 40* rateH), resolutionHeight);

        GUI.Label(new Rect(120* rateW,190* rateH, 200* rateW, 120* rateH),"UFO Size:");
        GUI.Label(new Rect(390* rateW,190* rateH, 200* rateW, 120* rateH),ufoSize.ToString());

        GUI.Label(new Rect(290* rateW,230* rateH, 200* rateW, 120* rateH),"1");
        objSize = GUI.HorizontalSlider(new Rect (310* rateW, 240* rateH, 200* rateW, 30* rateH), objSize, 1.0f, 20.0f);
        ufoSize = (int)objSize;
        GUI.Label(new Rect(520* rateW,230* rateH, 200* rateW, 120* rateH),"20");

        GUI.Label(new Rect(120* rateW,290* rateH, 200* rateW, 120* rateH),"Game Level:");
        GUI.Label(new Rect(390* rateW,290* rateH, 200* rateW, 120* rateH),glevel.ToString());

        GUI.Label(new Rect(260* rateW,330* rateH, 200* rateW, 120* rateH),"100");

        // This slider runs from 100 at its left end to 20 at its right, so dragging right lowers
        // the speed.
        level = GUI.HorizontalSlider(new Rect (310* rateW, 340* rateH, 200* rateW, 30* rateH), level, 100.0f, 20.0f);
        glevel = (int)level;
        GUI.Label(new Rect(520* rateW,330* rateH, 200* rateW, 120* rateH),"20");


        // Return confirms as well as the button; a width or height that does not parse as an
        // integer keeps the previous static value.
        if (GUI.Button(new Rect(550* rateW, 470* rateH, 220* rateW, 100* rateH), "Confirm") || Input.GetKeyDown (KeyCode.Return))
        {
            int parsedWidth;
            if (int.TryParse(resolutionWidth, out parsedWidth)) screenWidth = parsedWidth;
            int parsedHeight;
            if (int.TryParse(resolutionHeight, out parsedHeight)) screenHeight = parsedHeight;
            UFOSize = ufoSize * 1.0f / 10;
            PlayerPrefs.SetInt("ufoSize", ufoSize);
            speed = glevel;
            PlayerPrefs.SetInt("speed", speed);
            // The window is resized windowed right away, and the start screen applies the same
            // size again on Play.
            Screen.SetResolution(screenWidth, screenHeight, false);
            PlayerPrefs.SetInt("saved",111);
            Application.LoadLevel("start");
        }

    }

}
