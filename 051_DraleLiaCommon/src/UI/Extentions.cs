namespace DraleLia.Common.UI {
    using System;
    using System.Drawing;

    public static class Extentions {
        /// <summary>
        /// Moves the point into the rectangle: X into Left..Right-1, Y into Top..Bottom-1.
        /// </summary>
        public static Point ClampPointToBounds(Rectangle bounds, Point p) {
            return new Point(Math.Max(bounds.Left, Math.Min(bounds.Right - 1, p.X)),
                             Math.Max(bounds.Top, Math.Min(bounds.Bottom - 1, p.Y)));
        }
    }
}
