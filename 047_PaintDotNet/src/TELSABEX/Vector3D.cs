using System;

namespace TELSABEX
{
    /// <summary>
    /// This is a class, so assignment shares one instance. The operators always return new vectors
    /// and never change their operands.
    /// </summary>
    public class Vector3D
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3D()
        {
        }

        public Vector3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float Length
        {
            get { return (float)Math.Sqrt(Dot(this, this)); }
        }

        public Vector3D Normalized()
        {
            // A zero vector gives an infinite factor and NaN components.
            return this * (1 / Length);
        }

        public static float Dot(Vector3D a, Vector3D b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vector3D Cross(Vector3D a, Vector3D b)
        {
            // Right-handed: Cross((1,0,0), (0,1,0)) is (0,0,1).
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3D operator +(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3D operator -(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vector3D operator *(Vector3D a, float k)
        {
            return new Vector3D(a.X * k, a.Y * k, a.Z * k);
        }
    }
}
