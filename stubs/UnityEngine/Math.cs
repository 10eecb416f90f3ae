// A plain stand-in for the Unity engine's maths types, not the engine: only the members that the scripts
// in src/ and the example call.
using System;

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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        // A step of at most maxDistanceDelta straight toward the target, landing on it when it is that close.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float length = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
            if (length <= maxDistanceDelta)
                return target;
            float part = maxDistanceDelta / length;
            return new Vector3(current.x + way.x * part, current.y + way.y * part, current.z + way.z * part);
        }
    }

    // No rotation is ever used, so nothing is stored.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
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

    // Only the rows of an orthographic projection that map x and y; the depth row is read by nothing here.
    public struct Matrix4x4
    {
        public float m00, m03, m11, m13;

        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar) =>
            new Matrix4x4
            {
                m00 = 2 / (right - left),
                m03 = -(right + left) / (right - left),
                m11 = 2 / (top - bottom),
                m13 = -(top + bottom) / (top - bottom),
            };
    }
}
