// Stand-in for the host editor's API: the surface an effect reads or writes, with a GDI+ view of it.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PaintDotNet
{
    public sealed class RenderArgs : IDisposable
    {
        private readonly Surface surface;
        private Bitmap bitmap;
        private Graphics graphics;

        public RenderArgs(Surface surface)
        {
            this.surface = surface;
        }

        public Surface Surface { get { return surface; } }
        public Rectangle Bounds { get { return surface.Bounds; } }
        public Size Size { get { return surface.Size; } }
        public int Width { get { return surface.Width; } }
        public int Height { get { return surface.Height; } }

        public Bitmap Bitmap
        {
            get
            {
                if (bitmap == null)
                {
                    // Premultiplied, so that Mono's GDI+ draws straight into the surface's memory
                    // (for straight ARGB it draws into a copy that never reaches the surface).
                    // Opaque pixels are the same either way.
                    bitmap = new Bitmap(surface.Width, surface.Height, surface.Stride, PixelFormat.Format32bppPArgb, surface.Scan0Pointer);
                }
                return bitmap;
            }
        }

        public Graphics Graphics
        {
            get
            {
                if (graphics == null)
                {
                    graphics = Graphics.FromImage(Bitmap);
                }
                return graphics;
            }
        }

        public void Dispose()
        {
            if (graphics != null)
            {
                graphics.Flush();
                Surface.FlushAliasedBitmap(bitmap);
                graphics.Dispose();
            }
            if (bitmap != null) bitmap.Dispose();
            graphics = null;
            bitmap = null;
        }
    }
}
