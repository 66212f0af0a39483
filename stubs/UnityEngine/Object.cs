// Stand-in for the Unity engine (no registry serves it): objects, components and their hierarchy,
// only what the game's scripts and the start call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Object {
    public string name;

    // Clones the object with its children and components; given a component, returns the clone's.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
        Component component = original as Component;
        GameObject clone = Clone(component != null ? component.gameObject : (GameObject)original, null);
        clone.name += "(Clone)";
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return component != null ? clone.GetComponent(component.GetType().Name) : clone;
    }

    static GameObject Clone(GameObject source, Transform parent) {
        GameObject copy = new GameObject(source.name);
        copy.tag = source.tag;
        copy.transform.parent = parent;
        copy.transform.localPosition = source.transform.localPosition;
        copy.transform.localRotation = source.transform.localRotation;
        copy.transform.localScale = source.transform.localScale;
        foreach (Component component in source.components) {
            // A shallow copy: fields that point at other objects of the cloned hierarchy still
            // point at the originals, whereas Unity redirects such references to the copies.
            Component copied = (Component)component.MemberwiseClone();
            copied.gameObject = copy;
            copy.components.Add(copied);
        }
        foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform);
        return copy;
    }

    // The object and its children go when the frame is over.
    public static void Destroy(Object obj) {
        // Only whole GameObjects can go here, because passing a component fails on the cast.
        // Unity's Destroy removes just that component.
        Application.destroyed.Add((GameObject)obj);
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
}

public class MonoBehaviour : Component {
    internal bool started;

    public void StartCoroutine(IEnumerator routine) {
        Application.Run(this, routine);
    }
}

public class Camera : Component {
    public bool enabled = true;
}

public class Rigidbody : Component {
    public Vector3 velocity;
}

// A sphere; its radius scales with its object's world scale.
public class Collider : Component {
    /// <summary>
    /// Only the x scale along the parent chain counts here. Unity's sphere collider scales by the
    /// largest axis.
    /// </summary>
    public float radius = 0.5f;
}

public class GameObject : Object {
    public string tag = "Untagged";
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();

    public GameObject(string name) {
        this.name = name;
        transform.gameObject = this;
        Application.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public Component GetComponent(string type) {
        return components.Find(c => c.GetType().Name == type);
    }
}

public class Transform : Component {
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    internal List<Transform> children = new List<Transform>();
    Transform parentTransform;
    Vector3 eulerAngles;

    public Transform parent {
        get { return parentTransform; }
        set {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
        }
    }

    public Vector3 localEulerAngles {
        // Returns the last value set, not angles derived from the rotation as Unity does, so
        // values such as 360 come back unchanged instead of being normalised.
        get { return eulerAngles; }
        set { eulerAngles = value; localRotation = Quaternion.Euler(value); }
    }

    public Vector3 position {
        get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
        set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
    }

    public Quaternion rotation {
        get { return parent == null ? localRotation : parent.rotation * localRotation; }
        set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }

    internal float worldScale {
        get { return parent == null ? localScale.x : parent.worldScale * localScale.x; }
    }

    public Vector3 TransformDirection(Vector3 direction) {
        return rotation * direction;
    }

    Vector3 TransformPoint(Vector3 point) {
        Vector3 local = localPosition + localRotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
        return parent == null ? local : parent.TransformPoint(local);
    }

    Vector3 InverseTransformPoint(Vector3 point) {
        Vector3 local = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
        return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
    }
}

public class Texture : Object {
    public int width = 64;
    public int height = 64;
}

public class Texture2D : Texture {
}

public class AudioClip : Object {
}

public class AudioSource : Component {
    // The stand-in for the sound device.
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
        System.Console.WriteLine("sound " + clip.name);
    }
}

public class GUIStyle {
    public int fontSize;
}

public class GUISkin : Object {
    public GUIStyle button = new GUIStyle();
    public GUIStyle label = new GUIStyle();
    public GUIStyle textField = new GUIStyle();
}
