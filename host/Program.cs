// The start: does the Unity engine's part. It builds the four scenes as the editor would have set
// them, with blank placeholder art, and reads one command a line from standard input, each for the
// next frame.
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program {
    static string level;

    public static void Main() {
        Boot();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null) Do(line);
    }

    public static void Boot() {
        // Cleared so that the first Step always reports the start scene, even when Boot runs again
        // in the same process, as each test's constructor does.
        level = null;
        Application.isPlaying = true;
        Application.buildLevel = Build;
        // The load is only queued here. The Step below runs one frame, and at its end the start
        // scene is built and announced.
        Application.LoadLevel("start");
        Step();
    }

    // One command, then its frame.
    public static void Do(string line) {
        // The split gives at most four words, so the text after a click's coordinates keeps its
        // spaces: "click 380 150 a b" types "a b".
        string[] words = line.Split(' ', 4);
        switch (words[0]) {
        case "click":
            GUI.clicked = true;
            GUI.clickX = float.Parse(words[1]);
            GUI.clickY = float.Parse(words[2]);
            GUI.typed = words.Length > 3 ? words[3] : null;
            break;
        case "key":
            // Enum.Parse throws on a key name that KeyCode lacks, and only Return is defined.
            Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
            break;
        case "press":
            Input.buttons.Add(words[1]);
            break;
        case "move":
            Input.axes["Mouse X"] = float.Parse(words[1]);
            Input.axes["Mouse Y"] = float.Parse(words[2]);
            break;
        case "wait":
            // Seconds become frames at the fixed 1/60 s step: "wait 1.5" runs 90 frames, each
            // followed by 16 ms of real sleep, and it stops early if the game quits.
            float frames = float.Parse(words[1]) / Time.deltaTime;
            for (int i = 0; i < frames && Application.isPlaying; i++) {
                Step();
                Thread.Sleep(1000 / 60);
            }
            // Returns so that no extra frame follows the waited ones.
            return;
        case "show":
            foreach (GameObject o in Application.objects) Console.WriteLine("object " + o.name + " at " + o.transform.position);
            // Only the next frame's OnGUI calls print what they draw. Application.Frame turns this
            // off again at the end of that frame.
            GUI.show = true;
            break;
        }
        Step();
    }

    static void Step() {
        Application.Frame();
        // Prints only when the level differs from the one last reported, so each change is
        // announced once and the field keeps the new name.
        if (Application.loadedLevelName != level) Console.WriteLine("scene " + (level = Application.loadedLevelName));
    }

    static void Build(string name) {
        switch (name) {
        case "start": Add<StartController>(new GameObject("start")); break;
        case "settings": Add<SettingsController>(new GameObject("settings")); break;
        case "over": Add<OverController>(new GameObject("over")).gameObject.AddComponent<UploadGameData>(); break;
        case "level":
            // The prefabs stay out of the running scene.
            GameObject missile = new GameObject("missile");
            GameObject warhead = Child("warhead", missile);
            GameObject explosion = new GameObject("explosion");
            Application.objects.RemoveAll(o => o == missile || o == warhead || o == explosion);
            warhead.AddComponent<Collider>();
            MissileController controller = warhead.AddComponent<MissileController>();
            controller.missileClip = new AudioClip { name = "missile" };
            controller.explosionClip = new AudioClip { name = "explosion" };
            controller.explosion = explosion;

            GameObject player = new GameObject("player");
            player.transform.position = new Vector3(0, 0, -8);
            GameObject yaw = Child("yaw", player);
            yaw.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
            GameObject pitch = Child("pitch", yaw);
            pitch.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
            Camera mainCamera = Child("main camera", pitch).AddComponent<Camera>();
            // The main camera starts off, so the shoot camera, which is enabled by default, is the
            // one in use.
            mainCamera.enabled = false;
            GameObject shoot = Child("shoot camera", pitch);
            // The missile's Rigidbody is the launcher's projectile, so each shot clones the whole
            // missile with its warhead, collider and controller.
            shoot.AddComponent<MissileLaucher>().projectile = missile.AddComponent<Rigidbody>();

            GameObject hud = new GameObject("hud");
            CameraController cameras = hud.AddComponent<CameraController>();
            cameras.mainCamera = mainCamera;
            cameras.shootCamera = shoot.AddComponent<Camera>();
            Add<CrossHairController>(hud).mainCamera = mainCamera;
            Add<DigitDisplay>(hud);

            // The saucer parent carries the scale, and the physics check multiplies the child's
            // collider radius of 5 by that world scale.
            GameObject ufo = Child("ufo", new GameObject("saucer"));
            ufo.tag = "enemy";
            ufo.AddComponent<Collider>().radius = 5;
            ufo.AddComponent<EnemyController>();
            break;
        }
    }

    static GameObject Child(string name, GameObject parent) {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // The script with its art: textures named after their fields, digits "0" to "9", a skin.
    static T Add<T>(GameObject o) where T : Component, new() {
        T script = o.AddComponent<T>();
        // GetFields without flags returns only public fields, so only those are filled. Fields of
        // any other type are left unset.
        foreach (FieldInfo field in typeof(T).GetFields()) {
            if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
            else if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin());
            else if (field.FieldType.IsArray) {
                // Any array field gets ten textures, each named after its own index from "0" to
                // "9", so digit i draws as texture i.
                Array digits = Array.CreateInstance(field.FieldType.GetElementType(), 10);
                for (int i = 0; i < 10; i++) digits.SetValue(new Texture2D { name = i.ToString() }, i);
                field.SetValue(script, digits);
            }
        }
        return script;
    }
}
