// Stand-in for the Unity engine: vectors, rotations, rectangles, colours and random numbers, with
// real math behind them (System.Numerics does the rotations).
using System;
using System.Globalization;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 back => new(0, 0, -1);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 down => new(0, -1, 0);

        internal N.Vector3 n => new(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => Mathf.Show(x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 up => new(0, 1);
        public static Vector2 zero => new(0, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);

        /// <summary>The unsigned angle between the two, 0 to 180 degrees.</summary>
        public static float Angle(Vector2 from, Vector2 to)
        {
            double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
            if (lengths < 1e-15) return 0;
            return (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
        }

        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    /// <summary>Euler angles in degrees, applied about Z, then X, then Y.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new(0, 0, 0, 1);

        N.Quaternion q => new(x, y, z, w);
        static Quaternion From(N.Quaternion q) => new(q.X, q.Y, q.Z, q.W);
        const float radians = (float)(Math.PI / 180);

        public static Quaternion Euler(Vector3 euler) =>
            From(N.Quaternion.CreateFromYawPitchRoll(euler.y * radians, euler.x * radians, euler.z * radians));

        /// <summary>Turns forward (0, 0, 1) to the given direction, keeping up above.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero direction gives identity silently here; Unity also returns identity but logs
            // that the viewing vector is zero.
            if (forward.n.LengthSquared() < 1e-12f) return identity;
            var f = N.Vector3.Normalize(forward.n);
            var right = N.Vector3.Cross(N.Vector3.UnitY, f);
            right = right.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(right);
            var up = N.Vector3.Cross(f, right);
            return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) =>
            From(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1)));

        /// <summary>b first, then a.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.q * b.q);

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.n, rotation.q));

        public override string ToString() => Mathf.Show(x, y, z, w);
    }

    /// <summary>
    /// This stub holds only a hidden matrix and offers no members, unlike Unity's Matrix4x4, which
    /// exposes its elements and operations.
    /// </summary>
    public struct Matrix4x4
    {
        internal N.Matrix4x4 m;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);

        public static float Abs(float f) => Math.Abs(f);

        public static bool Approximately(float a, float b) =>
            Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);

        /// <summary>"(a, b, ...)", for the host's show.</summary>
        internal static string Show(params float[] values) =>
            "(" + string.Join(", ", values.Select(v => v.ToString("0.###;-0.###;0", CultureInfo.InvariantCulture))) + ")";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public Vector2 center => new(x + width / 2, y + height / 2);

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new(1, 0, 0, 1);
        public static Color green => new(0, 1, 0, 1);
        public static Color yellow => new(1, 0.92f, 0.016f, 1);

        public override string ToString() => "RGBA" + Mathf.Show(r, g, b, a);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Random
    {
        static readonly System.Random random = new();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

        /// <summary>
        /// NextSingle never reaches 1, so max is never returned here; Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * random.NextSingle();

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.n.LengthSquared() <= 1) return v;
                }
            }
        }
    }
}
