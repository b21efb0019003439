// Stand-in for Unity's Vector2 and Vector3: the fields, operators and conversions the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        /// <summary>Makes the length 1; a zero vector stays zero.</summary>
        public void Normalize()
        {
            float length = (float)Math.Sqrt(x * x + y * y);
            if (length > 0) { x /= length; y /= length; }
        }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString() { return $"({x:0.##}, {y:0.##})"; }
    }
}
