using System;
using System.Drawing;

namespace IxriVia.ImageProcessing
{
    /// <summary>
    /// One channel of a PlanarBitmap as floats, row-major with a stride of Width. Byte values map
    /// to 0..1 (byte / 255). Pixels is null until New or Assign gives the plane a size.
    /// </summary>
    public class BitmapPlane
    {
        public BitmapPlane() { }

        public BitmapPlane(BitmapPlane source) : this() { Assign(source); }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public string Name { get; set; }
        public float[] Pixels;

        public float this[int x, int y]
        {
            get { return Pixels[y * Width + x]; }
            set { Pixels[y * Width + x] = value; }
        }

        /* ------------------------------------------------------------------------ */

        public void New(int width, int height)
        {
            Width = width;
            Height = height;
            Pixels = new float[width * height];
        }

        public void Assign(BitmapPlane source)
        {
            Width = source.Width;
            Height = source.Height;
            Pixels = (float[])source.Pixels.Clone();
        }

        /// <summary>
        /// Moves the pixels without copying them; the source is left without pixels.
        /// </summary>
        public void TakeOver(BitmapPlane source)
        {
            Width = source.Width;
            Height = source.Height;
            Pixels = source.Pixels;
            source.Pixels = null;
        }

        /// <summary>
        /// Copies source with its top-left at (x, y), clipped to this plane.
        /// </summary>
        public void Paste(BitmapPlane source, int x, int y)
        {
            int width = Math.Min(source.Width, Width - x);
            for (int ySrc = 0; ySrc < source.Height && ySrc + y < Height; ySrc++)
            {
                Array.Copy(source.Pixels, ySrc * source.Width, Pixels, (ySrc + y) * Width + x, width);
            }
        }

        /* ------------------------------------------------------------------------ */

        public void Add(BitmapPlane other)
        {
            for (int i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] += other.Pixels[i];
            }
        }

        public void Add(float value)
        {
            for (int i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] += value;
            }
        }

        public void Abs()
        {
            for (int i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] = Math.Abs(Pixels[i]);
            }
        }

        /// <summary>
        /// Replaces each value by its reciprocal.
        /// </summary>
        public void ElementInvert()
        {
            for (int i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] = 1 / Pixels[i];
            }
        }

        /* ------------------------------------------------------------------------ */

        public static byte ToByte(float value)
        {
            return (byte)Math.Max(0f, Math.Min(255f, value * 255 + 0.5f));
        }

        /// <summary>
        /// Reads one channel of a locked bitmap of this plane's size; channelOffset picks the byte
        /// within each pixel.
        /// </summary>
        public unsafe void SetPixels(byte* scan0, int channelOffset, int bytesPerPixel, int stride)
        {
            for (int y = 0; y < Height; y++)
            {
                byte* row = scan0 + y * stride + channelOffset;
                for (int x = 0; x < Width; x++)
                {
                    Pixels[y * Width + x] = row[x * bytesPerPixel] / 255f;
                }
            }
        }

        public unsafe void SetPixels(byte* scan0, int channelOffset, int bytesPerPixel, int stride, float[] lut)
        {
            for (int y = 0; y < Height; y++)
            {
                byte* row = scan0 + y * stride + channelOffset;
                for (int x = 0; x < Width; x++)
                {
                    Pixels[y * Width + x] = lut[row[x * bytesPerPixel]];
                }
            }
        }

        /// <summary>
        /// Writes the plane area srcRect into one channel of a locked bitmap whose scan0 is the
        /// pixel receiving srcRect's top-left.
        /// </summary>
        public unsafe void GetPixels(byte* scan0, int channelOffset, int bytesPerPixel, int stride, Rectangle srcRect)
        {
            GetPixels(scan0, channelOffset, bytesPerPixel, stride, srcRect, 1, null, false);
        }

        public unsafe void GetPixels(byte* scan0, int channelOffset, int bytesPerPixel, int stride, Rectangle srcRect, byte[] lut)
        {
            GetPixels(scan0, channelOffset, bytesPerPixel, stride, srcRect, 1, lut, false);
        }

        /// <summary>
        /// Each plane pixel fills a factor x factor block.
        /// </summary>
        public unsafe void GetPixelsIncrease(byte* scan0, int channelOffset, int bytesPerPixel, int stride, Rectangle srcRect, int factor, byte[] lut)
        {
            GetPixels(scan0, channelOffset, bytesPerPixel, stride, srcRect, factor, lut, false);
        }

        /// <summary>
        /// Each written pixel is the mean of a factor x factor block of the plane.
        /// </summary>
        public unsafe void GetPixelsReduce(byte* scan0, int channelOffset, int bytesPerPixel, int stride, Rectangle srcRect, int factor, byte[] lut)
        {
            GetPixels(scan0, channelOffset, bytesPerPixel, stride, srcRect, factor, lut, true);
        }

        private unsafe void GetPixels(byte* scan0, int channelOffset, int bytesPerPixel, int stride, Rectangle srcRect, int factor, byte[] lut, bool reduce)
        {
            int width = reduce ? srcRect.Width / factor : srcRect.Width * factor;
            int height = reduce ? srcRect.Height / factor : srcRect.Height * factor;
            for (int y = 0; y < height; y++)
            {
                byte* row = scan0 + y * stride + channelOffset;
                for (int x = 0; x < width; x++)
                {
                    float value;
                    if (reduce)
                    {
                        value = 0;
                        for (int j = 0; j < factor; j++)
                        {
                            for (int i = 0; i < factor; i++)
                            {
                                value += this[srcRect.Left + x * factor + i, srcRect.Top + y * factor + j];
                            }
                        }
                        value /= factor * factor;
                    }
                    else
                    {
                        value = this[srcRect.Left + x / factor, srcRect.Top + y / factor];
                    }
                    row[x * bytesPerPixel] = lut == null
                        ? ToByte(value)
                        : lut[(int)(Math.Max(0f, Math.Min(1f, value)) * (lut.Length - 1) + 0.5f)];
                }
            }
        }
    }
}
