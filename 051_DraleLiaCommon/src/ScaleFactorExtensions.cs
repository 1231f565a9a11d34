using PaintDotNet.Rendering;
using System.Windows;

namespace DraleLia.Common
{
    /// <summary>
    /// Provides methods to scale various Paint.NET and WPF types based on a <see cref="ScaleFactor"/>.
    /// </summary>
    /// <remarks>
    /// This class provides methods to scale types using <see cref="Scale"/> and another method
    /// so scale types using <see cref="Unscale"/>. This is useful when converting between screen
    /// coordinates (and sizes) and document coordinates (and sizes). 
    /// </remarks>
    public static class ScaleFactorExtensions
    {
        /// <summary>
        /// Tries to scales the specified <see cref="Int32Point"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="p">The <see cref="Int32Point"/> to scale.</param>
        /// <returns>A new scaled <see cref="System.Windows.Point"/> object.</returns>
        public static Point Scale(this ScaleFactor sf, Int32Point p)
        {
            // Each integer coordinate is widened to double before scaling, so the result keeps
            // fractions instead of rounding back to whole pixels.
            return new Point(sf.Scale(p.X), sf.Scale(p.Y));
        }

        /// <summary>
        /// Tries to scales the specified <see cref="Int32Size"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="size">The <see cref="Int32Size"/> to scale.</param>
        /// <returns>A new scaled <see cref="System.Windows.Size"/> object.</returns>
        public static Size Scale(this ScaleFactor sf, Int32Size size)
        {
            // Width and height are scaled independently by the same factor, so a 10 by 4 size at
            // 3/2 becomes 15 by 6.
            return new Size(sf.Scale(size.Width), sf.Scale(size.Height));
        }

        /// <summary>
        /// Scales the specified <see cref="double"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="x">The <see cref="double"/> to scale.</param>
        /// <returns>A new scaled number.</returns>
        public static double Scale(this ScaleFactor sf, double x)
        {
            // Multiplying before dividing keeps the ratio exact for whole inputs, e.g. 10 at 3/2
            // gives 30 / 2 = 15. A zero denominator yields infinity or NaN, not an exception,
            // because the arithmetic is in double.
            return (x * sf.Numerator) / sf.Denominator;
        }

        /// <summary>
        /// Tries to scales the specified <see cref="Int32Rect"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="rect">The <see cref="Int32Rect"/> to scale.</param>
        /// <returns>A new scaled <see cref="Rect"/> object.</returns>
        public static Rect Scale(this ScaleFactor sf, Int32Rect rect)
        {
            // The position and the extent are both scaled, so the rectangle grows away from the
            // origin rather than around its own top-left corner.
            return new Rect(
                        sf.Scale(rect.X),
                        sf.Scale(rect.Y),
                        sf.Scale(rect.Width),
                        sf.Scale(rect.Height));
        }

        /// <summary>
        /// Scales the specified <see cref="Point"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="p">The <see cref="Point"/> to scale.</param>
        /// <returns>A new scaled <see cref="Point"/> object.</returns>
        public static Point Scale(this ScaleFactor sf, Point p)
        {
            // Same per-axis scaling as the integer overload; doubles pass straight through without
            // conversion.
            return new Point(
                sf.Scale(p.X),
                sf.Scale(p.Y));
        }

        /// <summary>
        /// Scales the specified <see cref="Rect"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="rect">The <see cref="Rect"/> to scale.</param>
        /// <returns>A new scaled <see cref="Rect"/> object.</returns>
        public static Rect Scale(this ScaleFactor sf, Rect rect)
        {
            // Width and height are scaled by a positive factor only when the fraction is positive;
            // a negative result would make the Rect constructor throw.
            return new Rect(
                sf.Scale(rect.X),
                sf.Scale(rect.Y),
                sf.Scale(rect.Width),
                sf.Scale(rect.Height));
        }

        /// <summary>
        /// Scales the specified <see cref="Size"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="size">The <see cref="Size"/> to scale.</param>
        /// <returns>A new scaled <see cref="Size"/> object.</returns>
        public static Size Scale(this ScaleFactor sf, Size size)
        {
            // A Size cannot hold negative values, so a factor whose scaled result is negative
            // makes this constructor throw.
            return new Size(
                        sf.Scale(size.Width),
                        sf.Scale(size.Height));
        }

        /// <summary>
        /// Scales the specified <see cref="Vector"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="vec">The <see cref="Vector"/> to scale.</param>
        /// <returns>A new scaled <see cref="Vector"/> object.</returns>
        public static Vector Scale(this ScaleFactor sf, Vector vec)
        {
            // Vectors are scaled like points; no translation is involved, so this suits offsets
            // and deltas.
            return new Vector(
                        sf.Scale(vec.X),
                        sf.Scale(vec.Y));
        }

        /// <summary>
        /// Tries to unscales the specified <see cref="Int32Point"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="p">The <see cref="Int32Point"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="System.Windows.Point"/> object.</returns>
        public static Point Unscale(this ScaleFactor sf, Int32Point p)
        {
            // Unscaling is the inverse of Scale, mapping screen values back to document values.
            return new Point(sf.Unscale(p.X), sf.Unscale(p.Y));
        }

        /// <summary>
        /// Tries to unscales the specified <see cref="Int32Size"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="size">The <see cref="Int32Size"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="System.Windows.Size"/> object.</returns>
        public static Size Unscale(this ScaleFactor sf, Int32Size size)
        {
            // Each dimension is divided back by the same factor used for scaling.
            return new Size(sf.Unscale(size.Width), sf.Unscale(size.Height));
        }

        /// <summary>
        /// Unscales the specified <see cref="double"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="x">The <see cref="double"/> to unscale.</param>
        /// <returns>A new unscaled number.</returns>
        public static double Unscale(this ScaleFactor sf, double x)
        {
            // The fraction is inverted: 15 at 3/2 gives 15 * 2 / 3 = 10. A zero numerator yields
            // infinity or NaN in double arithmetic.
            return (x * sf.Denominator) / sf.Numerator;
        }

        /// <summary>
        /// Tries to unscales the specified <see cref="Int32Rect"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="rect">The <see cref="Int32Rect"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="Rect"/> object.</returns>
        public static Rect Unscale(this ScaleFactor sf, Int32Rect rect)
        {
            // Position and extent are both unscaled, so the result matches Scale applied in
            // reverse up to floating-point rounding.
            return new Rect(
                        sf.Unscale(rect.X),
                        sf.Unscale(rect.Y),
                        sf.Unscale(rect.Width),
                        sf.Unscale(rect.Height));
        }

        /// <summary>
        /// Unscales the specified <see cref="Point"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="p">The <see cref="Point"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="Point"/> object.</returns>
        public static Point Unscale(this ScaleFactor sf, Point p)
        {
            // Per-axis inverse of the Point overload of Scale.
            return new Point(
                sf.Unscale(p.X),
                sf.Unscale(p.Y));
        }

        /// <summary>
        /// Unscales the specified <see cref="Rect"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="rect">The <see cref="Rect"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="Rect"/> object.</returns>
        public static Rect Unscale(this ScaleFactor sf, Rect rect)
        {
            // As with Scale, a negative resulting width or height would make the Rect constructor
            // throw.
            return new Rect(
                sf.Unscale(rect.X),
                sf.Unscale(rect.Y),
                sf.Unscale(rect.Width),
                sf.Unscale(rect.Height));
        }

        /// <summary>
        /// Unscales the specified <see cref="Size"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="size">The <see cref="Size"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="Size"/> object.</returns>
        public static Size Unscale(this ScaleFactor sf, Size size)
        {
            // A negative unscaled dimension would make the Size constructor throw.
            return new Size(
                        sf.Unscale(size.Width),
                        sf.Unscale(size.Height));
        }

        /// <summary>
        /// Unscales the specified <see cref="Vector"/> using the provided
        /// <see cref="ScaleFactor" />.
        /// </summary>
        /// <param name="sf">The <see cref="ScaleFactor"/> to use for scaling.</param>
        /// <param name="vec">The <see cref="Vector"/> to unscale.</param>
        /// <returns>A new unscaled <see cref="Vector"/> object.</returns>
        public static Vector Unscale(this ScaleFactor sf, Vector vec)
        {
            // Per-axis inverse of the Vector overload of Scale.
            return new Vector(
                        sf.Unscale(vec.X),
                        sf.Unscale(vec.Y));
        }
    }
}
