// Stand-in for the Unity engine (not the engine): its value types, with the math handed to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        /// <summary>
        /// Unity's Vector3 has no conversion to or from System.Numerics.Vector3. These exist here
        /// so that the operators and Distance below can hand their math to System.Numerics.
        /// </summary>
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        const float Degree = MathF.PI / 180;
        readonly N.Quaternion q;

        Quaternion(N.Quaternion q) => this.q = q;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        /// <summary>Turns z degrees around the z axis, then x around the x axis, then y around the y axis.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));

        /// <summary>Turns the z axis to forward with y up; a zero forward gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward) => forward.Equals(default(Vector3)) ? identity
            : new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -(N.Vector3)forward, N.Vector3.UnitY)));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
