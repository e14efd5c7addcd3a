// Stand-in for Unity's engine: vectors and rotations, their maths handed to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    /// <summary>
    /// Unlike Unity's Vector3, whose == counts nearly equal vectors as equal, this struct defines
    /// no == or != operator.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => ((N.Vector3)this).Length();

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
        public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
        public static Vector3 operator *(Vector3 v, float d) => N.Vector3.Multiply(v, d);
        public static Vector3 operator *(float d, Vector3 v) => N.Vector3.Multiply(v, d);
        public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a, b);
    }

    /// <summary>
    /// Unity's Quaternion also has an == operator that compares by dot product. This struct defines
    /// none.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
        public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
        public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
        public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);

        // Degrees, applied z, then x, then y.
        public static Quaternion Euler(Vector3 e) =>
            N.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad);

        public Vector3 eulerAngles => new Vector3(
            Degrees(Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1))),
            Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(double radians) => (float)((radians / Mathf.Deg2Rad + 360) % 360);

        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 f = N.Vector3.Normalize(forward);
            N.Vector3 r = N.Vector3.Cross(N.Vector3.UnitY, f);
            if (forward.magnitude < 1e-5f || r.Length() < 1e-5f) return identity;
            r = N.Vector3.Normalize(r);
            N.Vector3 u = N.Vector3.Cross(f, r);
            return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }
}
