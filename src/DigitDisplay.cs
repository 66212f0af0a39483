using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps the round's counters as statics read and changed by other scripts, draws score and
/// remaining-UFO digits as images, and ends the round when UFOs run out.
/// </summary>
public class DigitDisplay : MonoBehaviour {
    public static int ufo = 10;
    public static int score=0;
    public static int shootTimes=0;
    public static int hitedTimes=0;
    public Texture[] scoreNumbers;
    public Texture[] ufoNumbers;

    private float rateW = Screen.width*1.0f/800;
    private float rateH = Screen.height*1.0f/600;

    void OnGUI() {
        
        // Each decimal digit picks its texture by value, so the arrays need images for 0 to 9;
        // score 300 draws digits at x 50, 66 and 82 before scaling.
        for (int i = 0; i < score.ToString().Length; i++)
        {
            GUI.DrawTexture(new Rect(50* rateW + i * 16* rateW, 18* rateH, 16 * rateW, 24 * rateH), scoreNumbers[int.Parse(score.ToString()[i].ToString())]);
        }

        for (int i = 0; i < ufo.ToString().Length; i++)
        {
            GUI.DrawTexture(new Rect((650 + i*32)* rateW,10* rateH, 32 * rateW, 45 * rateH), ufoNumbers[int.Parse(ufo.ToString()[i].ToString())]);
        }
   
    }

	// Update is called once per frame
	void Update () {

        if (ufo <= 0)
        {
            StartCoroutine(WaitForTime());
        }


	}

    public IEnumerator WaitForTime() {
        yield return new WaitForSeconds(1.0f);
        Screen.showCursor = true;
        Application.LoadLevel("over");

    }
}
