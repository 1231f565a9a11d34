// Stand-in for the host editor's API: a surface of BGRA pixels in memory (unmanaged, so the
// plug-ins' pointer code and an aliased GDI+ bitmap see the same bytes).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PaintDotNet
{
    public sealed unsafe class Surface : IDisposable, ICloneable
    {
        private IntPtr scan0;
        private readonly int width;
        private readonly int height;

        public Surface(int width, int height)
        {
            this.width = width;
            this.height = height;
            long bytes = (long)width * height * 4;
            scan0 = Marshal.AllocHGlobal((IntPtr)Math.Max(bytes, 4));
            for (long i = 0; i < (long)width * height; ++i)
            {
                ((uint*)scan0)[i] = 0;
            }
        }

        public Surface(Size size) : this(size.Width, size.Height)
        {
        }

        ~Surface()
        {
            Dispose();
        }

        public int Width { get { return width; } }
        public int Height { get { return height; } }
        public int Stride { get { return width * 4; } }
        public Size Size { get { return new Size(width, height); } }
        public Rectangle Bounds { get { return new Rectangle(0, 0, width, height); } }
        public IntPtr Scan0Pointer { get { return scan0; } }

        public ColorBgra this[int x, int y]
        {
            get
            {
                // Nothing checks for disposal here, so after Dispose this reads through a zero
                // pointer, where Paint.NET's Surface throws ObjectDisposedException.
                CheckPoint(x, y);
                return *GetPointAddressUnchecked(x, y);
            }
            set
            {
                CheckPoint(x, y);
                *GetPointAddressUnchecked(x, y) = value;
            }
        }

        public ColorBgra this[Point pt]
        {
            get { return this[pt.X, pt.Y]; }
            set { this[pt.X, pt.Y] = value; }
        }

        private void CheckPoint(int x, int y)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                throw new ArgumentOutOfRangeException("(x,y)", new Point(x, y), "Coordinates out of range, max=" + new Size(width - 1, height - 1));
            }
        }

        public bool IsVisible(int x, int y)
        {
            return x >= 0 && y >= 0 && x < width && y < height;
        }

        public ColorBgra* GetRowAddressUnchecked(int y)
        {
            return (ColorBgra*)((byte*)scan0 + (long)y * Stride);
        }

        public ColorBgra* GetRowAddress(int y)
        {
            CheckPoint(0, y);
            return GetRowAddressUnchecked(y);
        }

        public ColorBgra* GetPointAddressUnchecked(int x, int y)
        {
            return GetRowAddressUnchecked(y) + x;
        }

        public ColorBgra* GetPointAddressUnchecked(Point pt)
        {
            return GetPointAddressUnchecked(pt.X, pt.Y);
        }

        public ColorBgra* GetPointAddress(int x, int y)
        {
            CheckPoint(x, y);
            return GetPointAddressUnchecked(x, y);
        }

        public ColorBgra GetPoint(int x, int y)
        {
            return this[x, y];
        }

        public ColorBgra GetPointUnchecked(int x, int y)
        {
            return *GetPointAddressUnchecked(x, y);
        }

        public ColorBgra GetPointUnchecked(Point pt)
        {
            return GetPointUnchecked(pt.X, pt.Y);
        }

        /// <summary>Bilinear sample; outside the surface the colour is transparent black.</summary>
        public ColorBgra GetBilinearSample(float x, float y)
        {
            if (!(x >= -1 && y >= -1 && x < width && y < height))
            {
                return ColorBgra.TransparentBlack;
            }
            return Sample(x, y, (px, py) => IsVisible(px, py) ? GetPointUnchecked(px, py) : ColorBgra.TransparentBlack);
        }

        public ColorBgra GetBilinearSampleWrapped(float x, float y)
        {
            if (float.IsNaN(x) || float.IsInfinity(x) || float.IsNaN(y) || float.IsInfinity(y))
            {
                return ColorBgra.TransparentBlack;
            }
            return Sample(x, y, (px, py) => GetPointUnchecked(Wrap(px, width), Wrap(py, height)));
        }

        public ColorBgra GetBilinearSampleClamped(float x, float y)
        {
            if (float.IsNaN(x) || float.IsNaN(y))
            {
                return ColorBgra.TransparentBlack;
            }
            x = Utility.Clamp(x, 0, width - 1);
            y = Utility.Clamp(y, 0, height - 1);
            return Sample(x, y, (px, py) => GetPointUnchecked(Utility.Clamp(px, 0, width - 1), Utility.Clamp(py, 0, height - 1)));
        }

        private static int Wrap(int v, int size)
        {
            v %= size;
            return v < 0 ? v + size : v;
        }

        // Blends the four neighbours with premultiplied alpha, so transparent pixels lend no colour.
        private static ColorBgra Sample(float x, float y, Func<int, int, ColorBgra> pixel)
        {
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            ColorBgra[] c = { pixel(x0, y0), pixel(x0 + 1, y0), pixel(x0, y0 + 1), pixel(x0 + 1, y0 + 1) };
            float[] w = { (1 - fx) * (1 - fy), fx * (1 - fy), (1 - fx) * fy, fx * fy };
            float a = 0, r = 0, g = 0, b = 0;
            for (int i = 0; i < 4; ++i)
            {
                float wa = w[i] * c[i].A;
                a += wa;
                r += wa * c[i].R;
                g += wa * c[i].G;
                b += wa * c[i].B;
            }
            if (a <= 0)
            {
                return ColorBgra.TransparentBlack;
            }
            return ColorBgra.FromBgraClamped((float)Math.Round(b / a), (float)Math.Round(g / a), (float)Math.Round(r / a), (float)Math.Round(a));
        }

        public void Clear(ColorBgra color)
        {
            for (int y = 0; y < height; ++y)
            {
                ColorBgra* p = GetRowAddressUnchecked(y);
                for (int x = 0; x < width; ++x)
                {
                    p[x] = color;
                }
            }
        }

        /// <summary>Copies as much of the source as fits, to the same coordinates.</summary>
        public void CopySurface(Surface source)
        {
            CopySurface(source, Point.Empty, source.Bounds);
        }

        public void CopySurface(Surface source, Rectangle roi)
        {
            CopySurface(source, roi.Location, roi);
        }

        /// <summary>Copies the rectangles rois[startIndex] to rois[startIndex + length - 1], each to its own place.</summary>
        public void CopySurface(Surface source, Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                CopySurface(source, rois[i]);
            }
        }

        public void CopySurface(Surface source, Point dstOffset)
        {
            CopySurface(source, dstOffset, source.Bounds);
        }

        public void CopySurface(Surface source, Point dstOffset, Rectangle sourceRoi)
        {
            Rectangle src = Rectangle.Intersect(sourceRoi, source.Bounds);
            Rectangle dst = Rectangle.Intersect(new Rectangle(dstOffset.X, dstOffset.Y, src.Width, src.Height), Bounds);
            for (int y = dst.Top; y < dst.Bottom; ++y)
            {
                ColorBgra* d = GetPointAddressUnchecked(dst.Left, y);
                ColorBgra* s = source.GetPointAddressUnchecked(src.Left + dst.Left - dstOffset.X, src.Top + y - dstOffset.Y);
                Buffer.MemoryCopy(s, d, dst.Width * 4L, dst.Width * 4L);
            }
        }

        public Surface Clone()
        {
            Surface copy = new Surface(width, height);
            copy.CopySurface(this);
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>A GDI+ bitmap over this surface's own memory; drawing on it changes the surface.</summary>
        public Bitmap CreateAliasedBitmap()
        {
            return new Bitmap(width, height, Stride, PixelFormat.Format32bppArgb, scan0);
        }

        public Bitmap CreateAliasedBitmap(Rectangle bounds)
        {
            bounds.Intersect(Bounds);
            return new Bitmap(bounds.Width, bounds.Height, Stride, PixelFormat.Format32bppArgb, (IntPtr)GetPointAddressUnchecked(bounds.X, bounds.Y));
        }

        public static Surface CopyFromBitmap(Bitmap bitmap)
        {
            Surface surface = new Surface(bitmap.Width, bitmap.Height);
            surface.CopyFromBitmap(bitmap);
            return surface;
        }

        /// <summary>Copies an image's pixels (as 32-bit BGRA) into the top left of this surface.</summary>
        public void CopyFromBitmap(Image image)
        {
            Bitmap bitmap = image as Bitmap ?? new Bitmap(image);
            Rectangle rect = Rectangle.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height), Bounds);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < rect.Height; ++y)
                {
                    Buffer.MemoryCopy((byte*)data.Scan0 + (long)y * data.Stride, GetRowAddressUnchecked(y), rect.Width * 4L, rect.Width * 4L);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Fills this surface with the source scaled to fit it, each pixel the alpha-weighted mean
        /// of the source pixels it covers (for shrinking; enlarging takes the nearest pixel).
        /// </summary>
        public void SuperSamplingFitSurface(Surface source)
        {
            // Enlarging here always takes the nearest pixel; Paint.NET's Surface switches to
            // bicubic resampling when the source is not larger.
            for (int y = 0; y < height; ++y)
            {
                int top = y * source.height / height;
                int bottom = Math.Max(top + 1, (y + 1) * source.height / height);
                for (int x = 0; x < width; ++x)
                {
                    int left = x * source.width / width;
                    int right = Math.Max(left + 1, (x + 1) * source.width / width);
                    long b = 0, g = 0, r = 0, a = 0;
                    for (int sy = top; sy < bottom; ++sy)
                    {
                        for (int sx = left; sx < right; ++sx)
                        {
                            ColorBgra c = source[sx, sy];
                            b += c.B * c.A; g += c.G * c.A; r += c.R * c.A; a += c.A;
                        }
                    }
                    long n = (long)(bottom - top) * (right - left);
                    this[x, y] = a == 0 ? ColorBgra.TransparentBlack
                        : ColorBgra.FromBgra((byte)(b / a), (byte)(g / a), (byte)(r / a), (byte)(a / n));
                }
            }
        }

        /// <summary>
        /// Mono's libgdiplus draws on its own copy of a 32bppArgb bitmap and writes it back to the
        /// bitmap's memory only when the bits are locked: this writes GDI+ drawing to the surface.
        /// </summary>
        internal static void FlushAliasedBitmap(Bitmap alias)
        {
            alias.UnlockBits(alias.LockBits(new Rectangle(0, 0, alias.Width, alias.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb));
        }

        public void Dispose()
        {
            if (scan0 != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(scan0);
                scan0 = IntPtr.Zero;
            }
            GC.SuppressFinalize(this);
        }
    }
}
