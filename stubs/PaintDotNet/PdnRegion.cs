// Stand-in for the host editor's API: a region of pixels (the selection), held as a GDI+ region.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PaintDotNet
{
    public sealed class PdnRegion : IDisposable
    {
        private readonly Region region;

        public PdnRegion(Rectangle rect)
        {
            region = new Region(rect);
        }

        public PdnRegion(GraphicsPath path)
        {
            region = new Region(path);
        }

        public RectangleF GetBounds()
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                return region.GetBounds(g);
            }
        }

        public Rectangle GetBoundsInt()
        {
            return Rectangle.Round(GetBounds());
        }

        public bool IsVisible(int x, int y)
        {
            return region.IsVisible(x, y);
        }

        public bool IsVisible(float x, float y)
        {
            return region.IsVisible(x, y);
        }

        public bool IsVisible(Point pt)
        {
            return region.IsVisible(pt);
        }

        public Rectangle[] GetRegionScansReadOnlyInt()
        {
            RectangleF[] scans = region.GetRegionScans(new Matrix());
            Rectangle[] rects = new Rectangle[scans.Length];
            for (int i = 0; i < scans.Length; ++i)
            {
                rects[i] = Rectangle.Round(scans[i]);
            }
            return rects;
        }

        /// <summary>Plug-ins that keep the selection as a Rectangle get its bounds.</summary>
        public static implicit operator Rectangle(PdnRegion region)
        {
            return region.GetBoundsInt();
        }

        public Region GetRegionReadOnly()
        {
            return region;
        }

        public void Dispose()
        {
            region.Dispose();
        }
    }
}
