using UnityEngine;

/// <summary>
/// Draws the game-over screen with the final score and lets the player return to the main menu or
/// quit, scaling every position from an 800 by 600 layout.
/// </summary>
public class OverController : MonoBehaviour {

    public GUISkin overGUISkin;
    public Texture2D background;
    public Texture2D title;
    public Texture2D score;
    public Texture2D[] scoreNumbers;

    private float rateW;
    private float rateH;
    private float startX;
    private float startY;
    private float quitX;
    private float quitY;
    private float buttonWidth;
    private float buttonHeight;
    private float rateF;
    
    // Use this for initialization
    void Start () {
        rateW = Screen.width*1.0f/800;
        rateH = Screen.height*1.0f/600;
        // Font scale is the screen diagonal over 1000, the diagonal of 800 by 600, so at 1600 by
        // 1200 fonts are twice their base size.
        rateF = Mathf.Sqrt (Screen.width * Screen.width + Screen.height * Screen.height) / Mathf.Sqrt (1000 * 1000);

        startX = 100* rateW;
        startY = 430* rateH;
        quitX = 430* rateW;
        quitY = 430* rateH;
        buttonWidth = 270 * rateW;
        buttonHeight = 80 * rateH;
    }
	
	// Update is called once per frame
	void Update () {

    }

    void OnGUI(){
        
        GUI.skin = overGUISkin;
        GUI.skin.button.fontSize =(int)( 36.0f*rateF);

        float w = 500 * rateW;
        float h = 250 * rateH;

        GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), background);
        GUI.DrawTexture (new Rect ((Screen.width*1.0f-w)/2, 80*rateH, w, h),title);

        float w1 = 140 * rateW;
        float h1 = 70 * rateH;
        GUI.DrawTexture (new Rect(220 * rateW, 300 * rateH, w1, h1),score);

        // The score is drawn digit by digit from the static counter, using each digit's value as
        // the index into scoreNumbers.
        for (int i = 0; i < DigitDisplay.score.ToString().Length; i++)
        {
            GUI.DrawTexture(new Rect(410* rateW + i * 48* rateW,310* rateH, 48 * rateW, 72 * rateH), scoreNumbers[int.Parse(DigitDisplay.score.ToString()[i].ToString())]);
        }

        if ( GUI.Button(new Rect(startX, startY, buttonWidth, buttonHeight), "Main Menu") ) {
            // The menu scene resets the round counters only when Play is pressed.
            Application.LoadLevel("start");
            Screen.showCursor = true;
        }

        if (GUI.Button(new Rect(quitX, quitY, buttonWidth, buttonHeight), "Quit"))
        {
            // Quitting clears all saved preferences, so the settings screen starts from its
            // defaults next launch.
            PlayerPrefs.DeleteAll();
            Screen.fullScreen = false;
            Application.Quit();
        }

    }

}
