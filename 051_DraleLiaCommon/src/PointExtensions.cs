using System;
using System.Diagnostics.Contracts;
using System.Windows;
using PaintDotNet;
using PaintDotNet.Rendering;

namespace DraleLia.Common
{
    public static class PointExtensions
    {
        public static double DistanceTo(this Point a, Point b)
        {
            return Point.Subtract(a, b).Length;
        }

        public static bool IsCloseToZero(this Point pt)
        {
            // double.Epsilon is the smallest positive double, so only components at zero or that
            // smallest magnitude pass.
            return IsCloseToZero(pt, double.Epsilon);
        }

        public static bool IsCloseToZero(this Point pt, double delta)
        {
            // The sign of delta is ignored, so -0.5 behaves like 0.5.
            double deltaAbs = Math.Abs(delta);

            return Math.Abs(pt.X) <= deltaAbs && Math.Abs(pt.Y) <= deltaAbs;
        }

        public static bool IsFinite(this Point pt)
        {
            return pt.X.IsFinite() && pt.Y.IsFinite();
        }

        public static bool IsZero(this Point pt)
        {
            // Exact comparison with no tolerance. A component of -0.0 also counts as zero.
            return pt.X == 0 && pt.Y == 0;
        }

        public static Int32Point RoundCopy(this Point point)
        {
            return PointUtil.Round(point);
        }

        public static System.Drawing.PointF ToGdipPointF(this Point pt)
        {
            return new System.Drawing.PointF((float)pt.X, (float)pt.Y);
        }

        public static Int32Point ToInt32Point(this System.Drawing.Point pt)
        {
            return new Int32Point(pt.X, pt.Y);
        }

        public static System.Drawing.PointF[] ToPointFArray(this Point[] pts)
        {
            // An empty input gives an empty array.
            var result = new System.Drawing.PointF[pts.Length];

            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = ToGdipPointF(pts[i]);
            }

            return result;
        }

        public static Vector ToVector(this Point pt)
        {
            return new Vector(pt.X, pt.Y);
        }

        public static Point ToWpfPoint(this Point pt)
        {
            return new Point(pt.X, pt.Y);
        }
    }
}
