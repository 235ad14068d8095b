// Stand-in for the engine's maths types (Vector3, Quaternion, Color, Rect, Ray, Mathf, Random),
// with the engine's conventions: y up, z forward, Euler angles in degrees applied z, x, then y.
using System;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
        public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    public struct Quaternion
    {
        const float Radians = (float)(Math.PI / 180);
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        Numerics.Quaternion numeric { get { return new Numerics.Quaternion(x, y, z, w); } }

        static Quaternion From(Numerics.Quaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return From(Numerics.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            return From(Numerics.Quaternion.CreateFromAxisAngle(new Numerics.Vector3(n.x, n.y, n.z), angle * Radians));
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return From(Numerics.Quaternion.Inverse(rotation.numeric));
        }

        /// <summary>
        /// Turns z to face forward, keeping y as near up as it can.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            return Euler(-(float)Math.Asin(f.y) / Radians, (float)Math.Atan2(f.x, f.z) / Radians, 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return From(a.numeric * b.numeric);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.numeric);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green { get { return new Color(0, 1, 0, 1); } }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public static class Mathf
    {
        static readonly int[] permutation = Enumerable.Range(0, 256).OrderBy(i => new System.Random(i * 7919).Next()).ToArray();

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0, 1);
        }

        /// <summary>
        /// Two-dimensional gradient noise, smooth in both coordinates, about 0 to 1.
        /// </summary>
        public static float PerlinNoise(float x, float y)
        {
            int cellX = (int)Math.Floor(x);
            int cellY = (int)Math.Floor(y);
            float fx = x - cellX;
            float fy = y - cellY;
            float u = fx * fx * fx * (fx * (fx * 6 - 15) + 10);
            float v = fy * fy * fy * (fy * (fy * 6 - 15) + 10);
            float bottom = Lerp(Gradient(cellX, cellY, fx, fy), Gradient(cellX + 1, cellY, fx - 1, fy), u);
            float top = Lerp(Gradient(cellX, cellY + 1, fx, fy - 1), Gradient(cellX + 1, cellY + 1, fx - 1, fy - 1), u);
            // The result is clamped into 0 to 1 in this stub; the engine's noise can come out
            // slightly below 0 or above 1.
            return Clamp(Lerp(bottom, top, v) * 0.7071f + 0.5f, 0, 1);
        }

        static float Gradient(int cellX, int cellY, float dx, float dy)
        {
            double angle = permutation[(permutation[cellX & 255] + cellY) & 255] * Math.PI / 128;
            return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? generator.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // Because value is below 1, this never returns max; the engine's float Range can
            // return max.
            return min + (max - min) * value;
        }

        /// <summary>
        /// NextDouble stays below 1, so this never gives 1; the engine's Random.value can give 1.
        /// </summary>
        public static float value { get { return (float)generator.NextDouble(); } }

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }
    }
}
