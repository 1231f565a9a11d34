using System;
using System.Collections.Generic;
using System.Windows;

namespace DraleLia.Common
{
    using System.Drawing;
    using PaintDotNet;
    using PaintDotNet.Diagnostics;
    using PaintDotNet.Rendering;
    using PaintDotNet.SystemLayer;
    using System.Collections.Generic;

    public static class Int32RectExtensions
    {
        /// <summary>
        /// The product is not checked, so areas above int.MaxValue wrap.
        /// </summary>
        public static int Area(this Int32Rect rect)
        {
            return rect.Width * rect.Height;
        }

        public static int Bottom(this Int32Rect rect)
        {
            return rect.Y + rect.Height;
        }

        public static Int32Rect Bounds(this Int32Rect[] rects)
        {
            return Bounds(rects, 0, rects.Length);
        }

        public static Int32Rect Bounds(
            this IList<Int32Rect> rects,
            int startIndex,
            int length)
        {
            // An empty range yields Int32RectUtil.Zero; only a missing array is refused.
            if (length == 0)
            {
                Validate.Begin().IsNotNull(rects, "rects").Check();
                return Int32RectUtil.Zero;
            }

            Validate.Begin().
                IsNotNull(rects, "rects").
                IsIndexInBounds(rects, startIndex, "startIndex").
                IsIndexInBounds(rects, startIndex + length - 1, "startIndex + length").
                Check();

            // Seeded with the first rectangle rather than Zero, so the origin is not pulled into
            // the bounds.
            Int32Rect bounds = rects[startIndex];

            for (int i = startIndex + 1; i < startIndex + length; ++i)
            {
                bounds = UnionCopy(bounds, rects[i]);
            }

            return bounds;
        }

        public static Int32Rect Bounds(this Int32Rect[] rects, int startIndex, int length)
        {
            // An empty range yields Int32RectUtil.Zero; only a missing array is refused.
            if (length == 0)
            {
                Validate.Begin().IsNotNull(rects, "rects").Check();
                return Int32RectUtil.Zero;
            }

            Validate.Begin().
                IsNotNull(rects, "rects").
                IsIndexInBounds(rects, startIndex, "startIndex").
                IsIndexInBounds(rects, startIndex + length - 1, "startIndex + length").
                Check();

            Int32Rect bounds = rects[startIndex];

            for (int i = startIndex + 1; i < startIndex + length; ++i)
            {
                bounds = UnionCopy(bounds, rects[i]);
            }

            return bounds;
        }

        public static Int32Rect CoalesceCopy(this Int32Rect rect)
        {
            // Any zero width or height maps to Zero, so empty rectangles compare equal whatever
            // their position. Negative sizes pass through unchanged.
            if (HasZeroArea(rect))
            {
                return PaintDotNet.Rendering.Int32RectUtil.Zero;
            }
            else
            {
                return rect;
            }
        }

        public static bool Contains(this Int32Rect rect, Int32Point pt)
        {
            return Contains(rect, pt.X, pt.Y);
        }

        public static bool Contains(this Int32Rect rect, Int32Rect subRect)
        {
            // True when adding subRect does not grow rect. For example, (0,0,10,10) contains
            // (2,2,3,3).
            return UnionCopy(rect, subRect) == rect;
        }

        public static bool Contains(this Int32Rect rect, System.Windows.Point pt)
        {
            // Half-open: with (0,0,10,10), x 9.5 is inside and x 10 is outside.
            return pt.X >= rect.X &&
                   pt.Y >= rect.Y &&
                   pt.X < rect.X + rect.Width &&
                   pt.Y < rect.Y + rect.Height;
        }

        public static bool Contains(this Int32Rect rect, Rect subRect)
        {
            return rect.ToRect().Contains(subRect);
        }

        public static bool Contains(this Int32Rect rect, int x, int y)
        {
            return x >= rect.X &&
                   y >= rect.Y &&
                   x < rect.X + rect.Width &&
                   y < rect.Y + rect.Height;
        }

        public static bool HasPositiveArea(this Int32Rect rect)
        {
            return rect.Width > 0 && rect.Height > 0;
        }

        public static bool HasZeroArea(this Int32Rect rect)
        {
            return rect.Width == 0 || rect.Height == 0;
        }

        public static Int32Rect InflateCopy(this Int32Rect rect, int w, int h)
        {
            // Grows each side by w and h, and negative values shrink it. (10,10,4,4) inflated by 2
            // becomes (8,8,8,8).
            return new Int32Rect(rect.X - w, rect.Y - h, rect.Width + w * 2, rect.Height + h * 2);
        }

        public static Int32Rect IntersectCopy(this Int32Rect rect1, Int32Rect rect2)
        {
            int num = Math.Max(rect1.X, rect2.X);
            int num2 = Math.Max(rect1.Y, rect2.Y);
            // A disjoint pair gives zero width or height but keeps the larger origin. (0,0,10,10)
            // with (20,0,5,5) gives (20,0,0,5), so test the result with HasZeroArea.
            int num3 = Math.Max(Math.Min(rect1.Right(), rect2.Right()) - num, 0);
            int num4 = Math.Max(Math.Min(rect1.Bottom(), rect2.Bottom()) - num2, 0);
            int x = num;
            return new Int32Rect(x, num2, num3, num4);
        }

        public static bool IntersectsWith(this Int32Rect rect1, Int32Rect rect2)
        {
            // Edges that only touch do not count as intersecting.
            if ((rect1.X >= (rect2.X + rect2.Width)) || (rect2.X >= (rect1.X + rect1.Width)))
            {
                return false;
            }
            return ((rect1.Y < (rect2.Y + rect2.Height)) && (rect2.Y < (rect1.Y + rect1.Height)));
        }

        public static int Left(this Int32Rect rect)
        {
            return rect.X;
        }

        public static Int32Point Location(this Int32Rect rect)
        {
            return new Int32Point(rect.X, rect.Y);
        }

        public static int Right(this Int32Rect rect)
        {
            return rect.X + rect.Width;
        }

        public static Int32Size Size(this Int32Rect rect)
        {
            return new Int32Size(rect.Width, rect.Height);
        }

        public static System.Drawing.Rectangle ToGdipRectangle(this Int32Rect rect)
        {
            return new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static int Top(this Int32Rect rect)
        {
            return rect.Y;
        }

        public static Rect ToRect(this Int32Rect rect)
        {
            return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static Int32Rect UnionCopy(this Int32Rect rect1, Int32Rect rect2)
        {
            return Int32RectUtil.Union(rect1, rect2);
        }
    }
}
