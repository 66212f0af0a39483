// Stand-in for the Unity engine (no registry serves it): the plain value types and maths that the
// game's scripts call.
using System;

namespace UnityEngine;

public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

    public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
}

// Unity's axes: y up, z forward; a positive x angle tilts forward downwards, a positive y angle
// turns right. Euler angles apply z, then x, then y.
public struct Quaternion {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    public static Quaternion Euler(Vector3 angles) {
        return Axis(angles.y, 0, 1, 0) * Axis(angles.x, 1, 0, 0) * Axis(angles.z, 0, 0, 1);
    }

    static Quaternion Axis(float degrees, float x, float y, float z) {
        float s = (float)Math.Sin(degrees * Math.PI / 360);
        return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(degrees * Math.PI / 360));
    }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public static Quaternion operator *(Quaternion a, Quaternion b) {
        return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                              a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                              a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                              a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v) {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
        return new Vector3(r.x, r.y, r.z);
    }
}

public struct Rect {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

    /// <summary>
    /// Prints bare numbers, unlike Unity's Rect, whose text labels each value as x:, y:, width: and
    /// height:.
    /// </summary>
    public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height); }
}

public static class Mathf {
    public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
}

public static class Random {
    static System.Random random = new System.Random();

    /// <summary>
    /// The maximum is never returned here, since NextDouble stays below 1. Unity's float Range can
    /// return its maximum.
    /// </summary>
    public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}
