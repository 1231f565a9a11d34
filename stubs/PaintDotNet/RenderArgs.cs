// Stand-in for the host editor's API: the surface an effect reads or writes, with a GDI+ view of it.
using System;
using System.Drawing;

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
                    bitmap = surface.CreateAliasedBitmap();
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
            if (graphics != null) graphics.Dispose();
            if (bitmap != null) Surface.FlushAliased(bitmap);
            if (bitmap != null) bitmap.Dispose();
            graphics = null;
            bitmap = null;
        }
    }
}
