/*
 * Plays the level scene through host commands, covering aiming with mouse moves, firing, the
 * saucer's approach and the hits. It also checks camera swapping and the HUD digits. AimAndFire
 * predicts where a missile meets the saucer, and RunUntil steps frames until the statics updated
 * by the scripts reach a wanted value.
 */
using System;
using UnityEngine;
using Xunit;

public class RoundTests : Game {
    static void Play() {
        Run("click 100 260", "");
    }

    static Vector3 Position(string name) {
        return Find(name).transform.position;
    }

    // Aims DX to the side of where the saucer will be when a missile at 100 a second meets it, and fires.
    static void AimAndFire(float dx) {
        Vector3 s = Position("ufo");
        // Coordinates are taken relative to the player at z = -8, and t counts frames.
        double x = s.x + dx, y = s.y, z = s.z + 8, t = 0;
        // A fixed-point iteration: the flight takes distance × 60 / 100 frames plus two, and the
        // saucer closes 0.1 a frame, so its z is taken 0.1 × t nearer.
        for (int i = 0; i < 9; i++) t = Math.Sqrt(x * x + y * y + Math.Pow(z - 0.1 * t, 2)) * 60 / 100 + 2;
        z -= 0.1 * t;
        // Angles go out in units of 15 degrees, since radians × 12/π equals degrees / 15.
        Run("move " + Math.Atan2(x, z) * 12 / Math.PI + " " + Math.Atan2(y, Math.Sqrt(x * x + z * z)) * 12 / Math.PI, "press Fire1");
    }

    static string RunUntil(Func<bool> done) {
        string output = "";
        // Stops after 2000 frames even if the condition never holds.
        for (int i = 0; i < 2000 && !done(); i++) output += Run("");
        return output;
    }

    [Fact]
    public void TheMouseTurnsAndTiltsTheLauncherAndAMissileFliesThatWay() {
        Play();
        Run("move 2 1", "press Fire1");
        // 30 degrees right and 15 up, at 100 a second.
        Assert.Equal("(48.30, 25.88, 83.65)", ((Rigidbody)Find("missile(Clone)").GetComponent("Rigidbody")).velocity.ToString());

        Run("move 30 10");
        // A further 450 degrees of yaw and 150 of tilt stop at the limits this test expects, 360
        // and -60.
        Assert.Equal((360f, -60f), (Find("yaw").transform.localEulerAngles.y, Find("pitch").transform.localEulerAngles.x));
    }

    [Fact]
    public void Fire1LaunchesACountedMissileAtTheSettingsSpeedThatGoesPastZ150() {
        SettingsController.speed = 60;
        Play();
        Run("press Fire1");
        Assert.Equal("sound missile\n", Run(""));
        Assert.Equal(1, DigitDisplay.shootTimes);
        // One frame at speed 60 moves the warhead one unit from the player's z of -8.
        Assert.Equal(-7, Position("warhead").z, 3);
        // From z = -7 to 150 takes 157 frames at one unit each: after 156 the warhead is at 149,
        // and two more frames take it past.
        Frames(156);
        Assert.NotNull(Find("warhead"));
        Frames(2);
        Assert.Equal((null, null), (Find("missile(Clone)"), Find("warhead")));
    }

    [Fact]
    public void AMissileThatMeetsTheSaucerExplodesScoresAndSendsTheSaucerBack() {
        Play();
        AimAndFire(0);
        Assert.Contains("sound explosion", RunUntil(() => DigitDisplay.hitedTimes == 1));
        Assert.Equal((100, 9, 1), (DigitDisplay.score, DigitDisplay.ufo, DigitDisplay.hitedTimes));
        Assert.Equal((true, null), (Find("explosion(Clone)") != null, Find("warhead")));
        Assert.Equal(129.9f, Position("ufo").z, 3);

        // Anything else that a missile meets is destroyed with it.
        GameObject crate = new GameObject("crate");
        crate.AddComponent<Collider>();
        Transform launcher = Find("shoot camera").transform;
        crate.transform.position = launcher.position + launcher.TransformDirection(new Vector3(0, 0, 5));
        Run("press Fire1");
        Frames(5);
        Assert.Equal((null, null, 100), (Find("crate"), Find("warhead"), DigitDisplay.score));
    }

    [Fact]
    public void TheSaucerTakesItsSizeApproachesAndCostsASaucerWhenItGetsPast() {
        SettingsController.UFOSize = 2;
        Play();
        Assert.Equal(2, Find("saucer").transform.localScale.x);
        Assert.Equal(129.9f, Position("ufo").z, 3);
        int frames = Time.frameCount;
        RunUntil(() => DigitDisplay.ufo == 9);
        Assert.InRange(Time.frameCount - frames, 1295, 1305);
        Run("");
        Assert.Equal(129.9f, Position("ufo").z, 3);

        // Its collider scales with it: a missile 6 to its side still hits.
        AimAndFire(6);
        RunUntil(() => DigitDisplay.hitedTimes == 1);
        Assert.Equal(1, DigitDisplay.hitedTimes);

        // With none left it is destroyed.
        DigitDisplay.ufo = 1;
        RunUntil(() => DigitDisplay.ufo == 0);
        Assert.Null(Find("ufo"));
    }

    [Fact]
    public void Fire2SwapsTheCamerasAndTheCrosshairShowsOnlyWhileTheMainCameraIsOff() {
        Play();
        Camera main = (Camera)Find("main camera").GetComponent("Camera");
        Camera shoot = (Camera)Find("shoot camera").GetComponent("Camera");
        // A 64 by 64 crosshair is centred on the 800 by 600 screen: (800 − 64)/2 = 368 and (600 −
        // 64)/2 = 268.
        Assert.Contains("texture crosshairTexture at (368, 268, 64, 64)", Run("show"));
        Assert.DoesNotContain("crosshairTexture", Run("press Fire2", "show"));
        Assert.Equal((true, false), (main.enabled, shoot.enabled));
        Run("press Fire2");
        Assert.Equal((false, true), (main.enabled, shoot.enabled));
    }

    [Fact]
    public void TheHudDrawsTheScoreAndTheSaucersLeftDigitByDigit() {
        Play();
        DigitDisplay.score = 250;
        // A score of 250 draws 2, 5 and 0 spaced 16 apart from x = 50. The ten saucers left draw 1
        // and 0 spaced 32 apart from x = 650.
        Assert.Contains("texture 2 at (50, 18, 16, 24)\ntexture 5 at (66, 18, 16, 24)\ntexture 0 at (82, 18, 16, 24)\ntexture 1 at (650, 10, 32, 45)\ntexture 0 at (682, 10, 32, 45)\n", Run("show"));
    }

    [Fact]
    public void WithNoSaucersLeftTheCursorShowsAndGameOverLoadsOneSecondLater() {
        Play();
        DigitDisplay.ufo = 0;
        Assert.DoesNotContain("scene", Frames(60));
        Assert.False(Screen.showCursor);
        // Sixty frames make one second at 1/60 s a frame, and the level load is reported after the
        // next frame.
        Assert.Equal("scene over\n", Frames(1));
        Assert.True(Screen.showCursor);
    }
}
