using UnityEngine;
using Parse;

public class UploadGameData : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Runs once when this scene loads and sends that round's statistics as a GameData object.
        ParseObject gameData = new ParseObject("GameData");

        gameData["score"] = DigitDisplay.score;

        gameData["resolution"] = Screen.width.ToString() + "*" + Screen.height.ToString();

        gameData["UFOSize"] = SettingsController.UFOSize;

        gameData["MissileSpeed"] = SettingsController.speed;

        gameData["shootTimes"] = DigitDisplay.shootTimes;

        gameData["hittedTimes"] = DigitDisplay.hitedTimes;

        // Stored as a percentage string with two decimals. For example, 3 hits from 4 shots gives
        // "75.00", and a round with no shots gives "0.00".
        gameData["hitRate"] = (DigitDisplay.shootTimes == 0 ? 0 : DigitDisplay.hitedTimes * 100.0f / DigitDisplay.shootTimes).ToString("0.00");

        // The save is started but neither awaited nor checked.
        gameData.SaveAsync();
    }

    // Update is called once per frame
    void Update()
    {

    }

}
