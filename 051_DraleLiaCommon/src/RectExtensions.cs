using System;
using System.Diagnostics.Contracts;
using System.Windows;
using PaintDotNet;
using PaintDotNet.Diagnostics;
using PaintDotNet.Rendering;

namespace DraleLia.Common
{
    public static class RectExtensions
    {
        public static double Area(this Rect rect)
        {
            return rect.Width * rect.Height;
        }

        public static double Bottom(this Rect rect)
        {
            return rect.Y + rect.Height;
        }

        public static Rect Bounds(this Rect[] rects)
        {
            return Bounds(rects, 0, rects.Length);
        }

        public static Rect Bounds(this Rect[] rects, int startIndex, int length)
        {
            // An empty range yields RectUtil.Zero; only a missing array is refused.
            if (length == 0)
            {
                Validate.Begin().IsNotNull(rects, "rects").Check();
                return RectUtil.Zero;
            }

            // Both startIndex and startIndex + length - 1 must be valid indexes into rects.
            Validate.Begin().IsNotNull(rects, "rects").IsIndexInBounds(rects, startIndex, "startIndex").IsIndexInBounds(rects, startIndex + length - 1, "startIndex + length").Check();

            Rect bounds = rects[startIndex];

            // The first rect seeds the union, and each later rect in the range widens it.
            for (int i = startIndex + 1; i < startIndex + length; ++i)
            {
                bounds = bounds.UnionCopy(rects[i]);
            }

            return bounds;
        }

        public static Point Center(this Rect rect)
        {
            // Midpoint of the edges: X 10 and Width 4 give a center X of 12.
            return new Point((Left(rect) + Right(rect)) / 2.0, (Top(rect) + Bottom(rect)) / 2.0);
        }

        public static Rect InflateCopy(this Rect rect, double w, double h)
        {
            return Rect.Inflate(rect, w, h);
        }

        public static bool IsFinite(this Rect rect)
        {
            return
                rect.X.IsFinite() &&
                rect.Y.IsFinite() &&
                rect.Width.IsFinite() &&
                rect.Height.IsFinite();
        }

        public static double Left(this Rect rect)
        {
            return rect.X;
        }

        public static double Right(this Rect rect)
        {
            return rect.X + rect.Width;
        }

        public static Int32Rect RoundBoundCopy(this Rect rect)
        {
            // Left and top round down and right and bottom round up, so every partly covered pixel
            // is included. X 1.2 with Width 2.5 gives X 1 and Width 3.
            double left = Math.Floor(rect.Left);
            double top = Math.Floor(rect.Top);
            double right = Math.Ceiling(rect.Right);
            double bottom = Math.Ceiling(rect.Bottom);

            return new Int32Rect((int)left, (int)top, (int)(right - left), (int)(bottom - top));
        }

        public static System.Drawing.RectangleF ToGdipRectangleF(this Rect rect)
        {
            // Narrowing to float can lose precision for large or finely fractional values.
            return new System.Drawing.RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
        }

        public static double Top(this Rect rect)
        {
            return rect.Y;
        }

        /// <param name="rect">The source rectangle.</param>
        /// <returns>Each component of the rectangle is truncated.</returns>
        public static Int32Rect Truncate(this Rect rect)
        {
            // Each component is truncated toward zero on its own, so the result can cover less
            // than the source. X 1.7 with Width 2.7 gives X 1 and Width 2, and -1.5 becomes -1.
            return new Int32Rect((int)Math.Truncate(rect.X), (int)Math.Truncate(rect.Y), (int)Math.Truncate(rect.Width), (int)Math.Truncate(rect.Height));
        }

        public static Rect UnionCopy(this Rect rectA, Rect rectB)
        {
            return Rect.Union(rectA, rectB);
        }
    }
}
