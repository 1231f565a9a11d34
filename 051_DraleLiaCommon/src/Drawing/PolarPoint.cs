namespace DraleLia.Common.Drawing {
    using System;
    using System.Drawing;

    /// <summary>
    /// A point as radius and angle (radians), with y pointing down as on screen.
    /// </summary>
    public struct PolarPoint {
        public float Radius;
        public float Angle;

        public PolarPoint(float radius, float angle) {
            Radius = radius;
            Angle = angle;
        }

        public PointF ToPointF() {
            return new PointF((float)(Radius * Math.Cos(Angle)), (float)(Radius * Math.Sin(Angle)));
        }

        public static PolarPoint FromPointF(PointF p) {
            return new PolarPoint((float)Math.Sqrt(p.X * p.X + p.Y * p.Y), (float)Math.Atan2(p.Y, p.X));
        }
    }
}
