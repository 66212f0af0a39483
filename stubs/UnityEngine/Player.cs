// Stand-in for the Unity engine (no registry serves it): the player loop that the start drives,
// levels, time, input, screen, saved preferences, and the GUI, which stands in for the renderer
// by printing what it draws when the start asks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Application {
    public static List<GameObject> objects = new List<GameObject>();
    public static Action<string> buildLevel;
    public static string loadedLevelName;
    public static bool isPlaying = true;
    internal static List<GameObject> destroyed = new List<GameObject>();
    static List<Routine> routines = new List<Routine>();
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    static string nextLevel;

    class Routine {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int resumeFrame;
    }

    // Takes effect when the frame is over.
    public static void LoadLevel(string name) {
        nextLevel = name;
    }

    public static void Quit() {
        isPlaying = false;
    }

    public static void Frame() {
        Time.frameCount++;
        List<GameObject> scene = new List<GameObject>(objects);
        List<MonoBehaviour> scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
            script.started = true;
            Send(script, "Start");
        }
        Physics(scene);
        foreach (MonoBehaviour script in scripts) Send(script, "Update");
        foreach (Routine routine in routines.ToArray()) {
            if (!objects.Contains(routine.owner.gameObject)) routines.Remove(routine);
            else if (Time.frameCount >= routine.resumeFrame) Resume(routine);
        }
        // OnGUI is sent once per frame here. Unity calls it several times a frame, once for each
        // GUI event.
        foreach (MonoBehaviour script in scripts) Send(script, "OnGUI");

        foreach (GameObject gone in destroyed) {
            Remove(gone.transform);
            gone.transform.parent = null;
        }
        destroyed.Clear();
        if (nextLevel != null) {
            objects.Clear();
            routines.Clear();
            loadedLevelName = nextLevel;
            nextLevel = null;
            buildLevel(loadedLevelName);
        }
        Input.buttons.Clear();
        Input.keys.Clear();
        Input.axes.Clear();
        GUI.clicked = GUI.show = false;
        GUI.typed = null;
    }

    internal static void Run(MonoBehaviour owner, IEnumerator body) {
        Resume(new Routine { owner = owner, body = body });
    }

    static void Resume(Routine routine) {
        routines.Remove(routine);
        if (!routine.body.MoveNext()) return;
        WaitForSeconds wait = routine.body.Current as WaitForSeconds;
        routine.resumeFrame = Time.frameCount + (wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001));
        routines.Add(routine);
    }

    static void Remove(Transform transform) {
        objects.Remove(transform.gameObject);
        foreach (Transform child in transform.children) Remove(child);
    }

    // Rigidbodies move by their velocity; colliders that first overlap tell the scripts on both sides.
    static void Physics(List<GameObject> scene) {
        foreach (GameObject o in scene) foreach (Rigidbody body in o.components.OfType<Rigidbody>()) o.transform.position += body.velocity * Time.deltaTime;
        List<Collider> colliders = scene.SelectMany(o => o.components.OfType<Collider>()).ToList();
        HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
        foreach (Collider a in colliders) {
            foreach (Collider b in colliders.Skip(colliders.IndexOf(a) + 1)) {
                Vector3 d = a.transform.position - b.transform.position;
                float reach = a.radius * a.transform.worldScale + b.radius * b.transform.worldScale;
                // Any two overlapping colliders raise OnTriggerEnter here. Unity needs a trigger
                // collider and a Rigidbody on one side.
                if (d.x * d.x + d.y * d.y + d.z * d.z <= reach * reach && now.Add((a, b)) && !touching.Contains((a, b))) {
                    foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnTriggerEnter", b);
                    foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnTriggerEnter", a);
                }
            }
        }
        touching = now;
    }

    static void Send(MonoBehaviour script, string message, params object[] args) {
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null) method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

public static class Time {
    /// <summary>
    /// The step is fixed here, whereas Unity measures each frame's real duration.
    /// </summary>
    public const float deltaTime = 1 / 60f;
    public static int frameCount;
}

public class WaitForSeconds {
    internal float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public enum KeyCode { Return = 13 }

// What the host sets for one frame.
public static class Input {
    public static HashSet<string> buttons = new HashSet<string>();
    public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static Dictionary<string, float> axes = new Dictionary<string, float>();

    public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
    public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    /// <summary>
    /// Returns the host's number as given. Unity's mouse axes give the mouse's movement scaled by
    /// the input settings.
    /// </summary>
    public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
}

public static class Screen {
    public static int width = 800;
    public static int height = 600;
    public static bool showCursor = true;
    public static bool fullScreen;

    public static void SetResolution(int width, int height, bool fullscreen) {
        Screen.width = width;
        Screen.height = height;
        fullScreen = fullscreen;
    }
}

// Int values kept in a small file, so saved settings outlive a run.
public static class PlayerPrefs {
    public static string path = "PlayerPrefs.txt";
    static Dictionary<string, int> values;

    static Dictionary<string, int> Values {
        get { return values ?? (values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>()); }
    }

    public static int GetInt(string key) { return Values.GetValueOrDefault(key); }

    public static void SetInt(string key, int value) {
        Values[key] = value;
        // Writes the file on every SetInt. Unity keeps changes in memory until PlayerPrefs.Save or
        // a normal quit.
        File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public static void DeleteAll() {
        Values.Clear();
        File.Delete(path);
    }
}

// The host's click of the frame reaches the control under it.
public static class GUI {
    public static GUISkin skin = new GUISkin();
    public static bool show, clicked;
    public static float clickX, clickY;
    public static string typed;

    public static void DrawTexture(Rect position, Texture image) { Draw("texture " + image.name, position); }
    public static void Label(Rect position, string text) { Draw("label \"" + text + "\"", position); }

    public static bool Button(Rect position, string text) {
        Draw("button \"" + text + "\"", position);
        return Under(position);
    }

    public static string TextField(Rect position, string text) {
        if (Under(position) && typed != null) text = typed;
        Draw("field \"" + text + "\"", position);
        return text;
    }

    // The left end is leftValue and the right end rightValue.
    public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
        if (Under(position)) value = leftValue + (rightValue - leftValue) * (clickX - position.x) / position.width;
        Draw("slider " + value, position);
        return value;
    }

    static bool Under(Rect r) {
        return clicked && clickX >= r.x && clickX <= r.x + r.width && clickY >= r.y && clickY <= r.y + r.height;
    }

    static void Draw(string what, Rect position) {
        if (show) Console.WriteLine(what + " at " + position);
    }
}
