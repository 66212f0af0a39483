using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host afresh with the first run's settings, and drives it by its commands.
public abstract class Game {
    protected Game() {
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(800, 600, false);
        Screen.showCursor = true;
        SettingsController.screenWidth = 800;
        SettingsController.screenHeight = 600;
        SettingsController.UFOSize = 0.4f;
        SettingsController.speed = 100;
        Program.Boot();
    }

    // The start's commands, one frame each; returns what they printed.
    protected static string Run(params string[] lines) {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string line in lines) Program.Do(line);
        return output.ToString();
    }

    protected static string Frames(int count) {
        return Run(Enumerable.Repeat("", count).ToArray());
    }

    protected static GameObject Find(string name) {
        return Application.objects.FirstOrDefault(o => o.name == name);
    }

    // Runs the start as its own process in the folder given, with the input given.
    protected static string Start(string folder, string input) {
        Process host = Process.Start(new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true });
        host.StandardInput.Write(input);
        host.StandardInput.Close();
        return host.StandardOutput.ReadToEnd();
    }
}
