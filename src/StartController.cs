using UnityEngine;
 
/// <summary>
/// Draws the main menu, scaled from an 800 by 600 layout, with buttons to start a round, open
/// settings or quit, plus a legend for the two mouse buttons. Button rectangles and font scale are
/// computed once in Start.
/// </summary>
public class StartController : MonoBehaviour {

    public GUISkin startGUISkin;
    public Texture2D leftMouse;
    public Texture2D rightMouse;
    public Texture2D background;
    public Texture2D title;
    private float rateW;
    private float rateH;

    private float startX;
    private float startY;
    private float settingX;
    private float settingY;
    private float quitX;
    private float quitY;
    private float buttonWidth;
    private float buttonHeight;
    private float rateF;

	// Use this for initialization
	void Start () {

        rateW = Screen.width*1.0f/800;
        rateH = Screen.height*1.0f/600;
        startX = 20* rateW;
        startY = 230* rateH;
        settingX = 20* rateW;
        settingY = 320* rateH;
        quitX = 20* rateW;
        quitY = 420* rateH;
        buttonWidth = 270* rateW;
        buttonHeight = 80* rateH;
        // Font scale is the screen diagonal over 1000, which is 1 at the 800 by 600 base layout.
        rateF = Mathf.Sqrt (Screen.width * Screen.width + Screen.height * Screen.height) / Mathf.Sqrt (1000 * 1000);


    }
	
	// Update is called once per frame
	void Update () {

	}

    void OnGUI() {
         
        GUI.skin = startGUISkin;
        GUI.skin.button.fontSize = (int)( 36.0f*rateF);
        GUI.skin.label.fontSize = (int)( 36.0f*rateF);
        
        float w = 400 * rateW;
        float h = 200 * rateH;

        GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), background);
        GUI.DrawTexture (new Rect ((Screen.width*1.0f-w)/2, 50*rateH, w, h),title);

        if ( GUI.Button(new Rect(startX, startY, buttonWidth, buttonHeight), "Play") ) {
            // Play resets the shared round counters to 10 UFOs and zero score, shots and hits,
            // hides the cursor, and resizes the window to the confirmed settings.
            Application.LoadLevel("level");
            DigitDisplay.ufo = 10;
            DigitDisplay.score = 0;
            DigitDisplay.shootTimes = 0;
            DigitDisplay.hitedTimes = 0;
            Screen.showCursor = false;
            Screen.SetResolution(SettingsController.screenWidth, SettingsController.screenHeight, false);

        }

        if ( GUI.Button(new Rect(settingX, settingY, buttonWidth, buttonHeight), "Settings") ) {
            Application.LoadLevel("settings");
        }

        if (GUI.Button(new Rect(quitX, quitY, buttonWidth, buttonHeight), "Quit"))
        {
            // Quitting deletes all player preferences, so saved UFO size and speed are lost and
            // settings start from defaults next time.
            PlayerPrefs.DeleteAll();
            Screen.fullScreen = false;
            Application.Quit();
        }

        // Legend only: these labels describe the input bindings and do not handle any clicks.
        GUI.DrawTexture (new Rect(350* rateW, 520* rateH, 40* rateW, 60* rateH), leftMouse);
        GUI.Label(new Rect(400* rateW, 520* rateH, 120* rateW, 120* rateH), "Fire");

        GUI.DrawTexture (new Rect(470* rateW, 520* rateH, 40* rateW, 60* rateH), rightMouse);
        GUI.Label(new Rect(520* rateW, 520* rateH, 300* rateW, 120* rateH), "Change Camera");
    }

   
}
