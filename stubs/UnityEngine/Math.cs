// Stand-in for the Unity engine's math, time and transforms, written from the calls the game's
// scripts make; it is not Unity. Unity's conventions: left-handed, +Z forward, +Y up, Euler angles in
// degrees applied Z, then X, then Y. The quaternion work is System.Numerics'.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// No == is defined here, so equality is the struct's exact field-by-field Equals, unlike
    /// Unity's ==, which allows a small tolerance.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 Numerics => new N.Vector3(x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Numerics + b.Numerics);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.Numerics - b.Numerics);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.Numerics * d);
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.Numerics, b.Numerics);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(N.Vector3.Lerp(a.Numerics, b.Numerics, Math.Clamp(t, 0f, 1f)));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        const float Radians = MathF.PI / 180f;
        internal N.Quaternion value;

        internal Quaternion(N.Quaternion value) => this.value = value;

        internal static Quaternion Euler(Vector3 degrees) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(degrees.y * Radians, degrees.x * Radians, degrees.z * Radians));

        public static Quaternion LookRotation(Vector3 forward) => Euler(new Vector3(
            -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / Radians,
            MathF.Atan2(forward.x, forward.z) / Radians, 0f));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0f, 1f)));

        public static Vector3 operator *(Quaternion rotation, Vector3 point) =>
            new Vector3(N.Vector3.Transform(point.Numerics, rotation.value));

        public Vector3 eulerAngles
        {
            get
            {
                float x = value.X, y = value.Y, z = value.Z, w = value.W;
                return new Vector3(
                    Degrees(MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f))),
                    Degrees(MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y))),
                    Degrees(MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));
            }
        }

        static float Degrees(float radians) => (radians / Radians % 360f + 360f) % 360f;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = new Quaternion(N.Quaternion.Identity);

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }
}
