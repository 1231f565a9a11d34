using System;

namespace TELSABEX
{
    /// <summary>A 2D vector in the maths convention (y up, angles counterclockwise).</summary>
    public class Vector2D
    {
        public float X;
        public float Y;

        public Vector2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y); }
        }

        /// <summary>The angle from the +X axis, counterclockwise, in radians from 0 up to 2 pi.</summary>
        public double GetCCWAngle()
        {
            double angle = Math.Atan2(Y, X);
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>Turns this vector counterclockwise by the given radians.</summary>
        public void Rotate(double radians)
        {
            double cos = Math.Cos(radians), sin = Math.Sin(radians);
            float x = (float)(X * cos - Y * sin);
            Y = (float)(X * sin + Y * cos);
            X = x;
        }

        public static Vector2D operator +(Vector2D a, Vector2D b)
        {
            return new Vector2D(a.X + b.X, a.Y + b.Y);
        }

        public static Vector2D operator *(Vector2D a, float k)
        {
            return new Vector2D(a.X * k, a.Y * k);
        }
    }
}
