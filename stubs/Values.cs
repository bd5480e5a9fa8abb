// Stand-in for the Unity engine's value types and settings (UnityEngine): the plain members that
// the game's scripts call. Not the engine; written from its callers.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public override string ToString() { return $"({x:0.00}, {y:0.00})"; }
    }

    /// <summary>
    /// Unity's Vector3 has an == operator that treats nearby vectors as equal. This stub defines no
    /// such operator, so tests that compare vectors use the default struct equality, which is exact
    /// field by field.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public override string ToString() { return $"({x:0.00}, {y:0.00}, {z:0.00})"; }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;

        public static float Floor(float f) { return MathF.Floor(f); }
        public static float Abs(float f) { return MathF.Abs(f); }
        public static float Sin(float f) { return MathF.Sin(f); }
        public static float Pow(float f, float p) { return MathF.Pow(f, p); }
        public static float Clamp01(float f) { return f < 0f ? 0f : f > 1f ? 1f : f; }
    }

    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

    public static class QualitySettings
    {
        // Settable here: the host decides the project's colour space.
        public static ColorSpace activeColorSpace = ColorSpace.Gamma;
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
