/*
 * Drives the menu, settings and game-over scenes through host commands. It checks the shared
 * statics, the screen, the saved preferences and what the GUI prints. Clicks are screen
 * coordinates on the 800 by 600 layout each test starts with, and each Run call steps one frame
 * per command.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
    [Fact]
    public void PlayResetsTheRoundAndLoadsTheLevelWhenTheFrameIsOver() {
        DigitDisplay.ufo = 0;
        DigitDisplay.score = 500;
        DigitDisplay.shootTimes = 7;
        DigitDisplay.hitedTimes = 3;
        SettingsController.screenWidth = 1024;
        SettingsController.screenHeight = 768;

        // The load happens at the end of the click's frame, so that frame's Step already reports
        // the new scene.
        Assert.Equal("scene level\n", Run("click 100 260"));
        Assert.Equal((10, 0, 0, 0), (DigitDisplay.ufo, DigitDisplay.score, DigitDisplay.shootTimes, DigitDisplay.hitedTimes));
        Assert.False(Screen.showCursor);
        Assert.Equal((1024, 768), (Screen.width, Screen.height));
        // The level was built after the new resolution was applied: its HUD is laid out for it.
        Assert.Contains("texture 1 at (832, 12.8, 40.96, 57.6)", Run("show"));
    }

    [Fact]
    public void SettingsButtonOpensTheSettingsScene() {
        Assert.Equal("scene settings\n", Run("click 100 350"));
    }

    [Theory]
    [InlineData("start", "click 100 450")]
    [InlineData("over", "click 500 460")]
    public void QuitClearsThePreferencesLeavesFullScreenAndEndsTheLoop(string level, string quit) {
        Application.LoadLevel(level);
        // One frame builds the queued scene before the quit click.
        Run("");
        PlayerPrefs.SetInt("saved", 111);
        Screen.fullScreen = true;

        Run(quit);
        Assert.Equal(0, PlayerPrefs.GetInt("saved"));
        Assert.False(Screen.fullScreen);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SettingsConfirmSavesTheValuesAppliesThemAndReopensWithThem() {
        Run("click 100 350");
        // Width 1024, height that doesn't parse, UFO size slider at its middle, game level slider at its right end.
        Assert.Equal("scene start\n", Run("click 380 150 1024", "click 560 150 x768", "click 410 250", "click 510 350", "click 600 500"));
        Assert.Equal((1024, 600, 1.0f, 20), (SettingsController.screenWidth, SettingsController.screenHeight, SettingsController.UFOSize, SettingsController.speed));
        Assert.Equal((10, 20, 111), (PlayerPrefs.GetInt("ufoSize"), PlayerPrefs.GetInt("speed"), PlayerPrefs.GetInt("saved")));
        Assert.Equal((1024, 600), (Screen.width, Screen.height));

        string reopened = Run("click 100 350", "show");
        Assert.Contains("field \"1024\"", reopened);
        Assert.Contains("label \"10\" at (499.2, 190", reopened);
        Assert.Contains("slider 10 at", reopened);
        Assert.Contains("label \"20\" at (499.2, 290", reopened);

        // Return confirms as the button does.
        Assert.Equal("scene start\n", Run("click 470 150 640", "key Return"));
        Assert.Equal(640, SettingsController.screenWidth);

        // A new run of the start reads the saved values from its preferences file.
        string folder = Directory.CreateTempSubdirectory().FullName;
        // PlayerPrefs.path is relative, so both processes started in the temporary folder share
        // its preferences file.
        Start(folder, "click 100 350\nclick 310 250\nclick 310 350\nclick 600 500\n");
        Assert.Contains("label \"1\" at (390, 190", Start(folder, "click 100 350\nshow\n"));
    }

    [Fact]
    public void GameOverDrawsTheScoreDigitByDigitAndMainMenuShowsTheCursor() {
        DigitDisplay.score = 300;
        Screen.showCursor = false;
        Application.LoadLevel("over");

        // A score of 300 draws as the digits 3, 0 and 0, each 48 wide, at x = 410, 458 and 506.
        // The first frame only builds the queued scene.
        Assert.Contains("texture score at (220, 300, 140, 70)\ntexture 3 at (410, 310, 48, 72)\ntexture 0 at (458, 310, 48, 72)\ntexture 0 at (506, 310, 48, 72)\n", Run("", "show"));
        Assert.Equal("scene start\n", Run("click 200 460"));
        Assert.True(Screen.showCursor);
    }
}
