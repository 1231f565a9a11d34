/*
 * Stores an image as an array of float planes with a gamma value and converts it to and from GDI+
 * bitmaps, files and the clipboard. Reading a bitmap copies its red, green and blue bytes into
 * three planes, passing them through a byte-to-float lookup table unless Gamma is 1; painting goes
 * back through a float-to-byte table, optionally scaled up or down by an integer factor. Both
 * tables are built lazily on first use and dropped whenever Gamma changes, so they always match
 * the current value. Width and Height come from plane 0, so Planes must be set and non-empty
 * before they are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace IxriVia.ImageProcessing
{
    public class PlanarBitmap : IEnumerable
    {
        /// <summary>
        /// Built from 1 / Gamma by Assign(Bitmap) and from Gamma by PaintToBitmap; null means not
        /// yet built for the current gamma.
        /// </summary>
        float[] _byteToFloatGammaLUT;
        byte[] _floatToByteGammaLUT;

        /* ------------------------------------------------------------------------ */

        public PlanarBitmap() { }

        /// <summary>
        /// Creates planeCount empty planes; pixel storage comes only from New with a size, or from
        /// Assign.
        /// </summary>
        public PlanarBitmap(int planeCount, double gamma) : this() { New(planeCount, gamma); }

        public PlanarBitmap(PlanarBitmap source) : this() { Assign(source); }

        /* ------------------------------------------------------------------------ */

        public int Width { get { return Planes[0].Width; } }
        public int Height { get { return Planes[0].Height; } }

        /// <summary>
        /// Counts the array through LINQ, so it throws when Planes is null, e.g. after TakeOver
        /// moved the planes away.
        /// </summary>
        public int PlaneCount { get { return Planes.Count(); } }

        public double Gamma
        {
            get { return _gamma; }
            set
            {
                // Assigning the same value keeps the tables; any different value nulls both so
                // they are rebuilt with the new exponent.
                if (value != _gamma)
                {
                    _byteToFloatGammaLUT = null;
                    _floatToByteGammaLUT = null;
                    _gamma = value;
                }
            }
        }
        /// <summary>
        /// Used until something sets a gamma; Assign(Bitmap) keeps whatever value is current.
        /// </summary>
        private double _gamma = 2.2;

        /// <summary>
        /// Public, and null before New and after TakeOver or Clear.
        /// </summary>
        public BitmapPlane[] Planes;

        public IEnumerator GetEnumerator()
        {
            return Planes.GetEnumerator();
        }

        /* ------------------------------------------------------------------------ */

        public void New(int planeCount, double gamma)
        {
            // Plane objects, and whatever pixels they hold, are kept when the count already
            // matches; only a different count replaces them with new empty planes.
            if (Planes == null || planeCount != Planes.Count())
            {
                Planes = new BitmapPlane[planeCount];
                for (int i = 0; i < PlaneCount; i++)
                {
                    Planes[i] = new BitmapPlane();
                }
            }
            this.Gamma = gamma;
        }

        /// <summary>
        /// Sizes every plane after ensuring the count, so planes kept by the first step also go
        /// through BitmapPlane.New with the new size.
        /// </summary>
        public void New(int width, int height, int planeCount, double gamma)
        {
            New(planeCount, gamma);
            for (int i = 0; i < planeCount; i++)
            {
                Planes[i].New(width, height);
            }
        }

        public unsafe void Assign(Bitmap source)
        {
            // Every format except 32bpp RGB and ARGB is locked as 24bpp and converted by GDI+;
            // only byte offsets 0 to 2 are passed on, so alpha is not mapped to a plane.
            PixelFormat bmpFormat = PixelFormat.Format24bppRgb;
            int bmpBytesPerPixel = 3;

            if (source.PixelFormat == PixelFormat.Format32bppRgb | source.PixelFormat == PixelFormat.Format32bppArgb)
            {
                bmpFormat = source.PixelFormat;
                bmpBytesPerPixel = 4;
            }

            BitmapData sourceData = source.LockBits(
                new Rectangle(0,0,source.Width, source.Height),
                ImageLockMode.ReadOnly,
                bmpFormat);

            try
            {
                // Always three planes at the current gamma, whatever the source format.
                New(source.Width, source.Height, 3, this.Gamma);

                if (this.Gamma == 1)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // GDI+ keeps pixels in memory as blue, green, red, so plane i reads byte
                        // offset 2 - i and plane 0 ends up red.
                        Planes[i].SetPixels((byte*)sourceData.Scan0.ToPointer(), 2 - i, bmpBytesPerPixel, sourceData.Stride);
                    }
                }
                else
                {
                    if (_byteToFloatGammaLUT == null)
                    {
                        // The input table uses the exponent 1 / Gamma, about 0.4545 for the
                        // default 2.2, and is kept until Gamma changes.
                        _byteToFloatGammaLUT = BitmapGammaLookup.CreateGammaLookupByteToFloat(1 / this.Gamma);
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        Planes[i].SetPixels((byte*)sourceData.Scan0.ToPointer(),
                                            2 - i,
                                            bmpBytesPerPixel,
                                            sourceData.Stride,
                                            _byteToFloatGammaLUT);
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the bitmap even when plane allocation or copying
                // throws.
                source.UnlockBits(sourceData);
            }
        }

        public void Assign(PlanarBitmap source)
        {
            // Takes the source's plane count and gamma first, which may drop this bitmap's lookup
            // tables, then assigns each plane.
            New(source.PlaneCount, source.Gamma);
            for (int i = 0; i < PlaneCount; i++)
            {
                Planes[i].Assign(source.Planes[i]);
            }
        }

        /// <summary>
        /// Moves the plane array instead of copying it; afterwards source has null Planes and
        /// throws on Width, Height or PlaneCount until New is called on it.
        /// </summary>
        public void TakeOver(PlanarBitmap source)
        {
            this.Gamma = source.Gamma;
            this.Planes = source.Planes;

            source.Planes = null;
            source.Clear();
        }

        private void Clear()
        {
            this.Planes = null;
        }

        /* ------------------------------------------------------------------------ */

        public Bitmap GetBitmap()
        {
            // Covers the whole image, so Planes must be set.
            return GetBitmap(new Rectangle(0, 0, Width, Height));
        }

        public Bitmap GetBitmap(Rectangle srcRect)
        {
            Bitmap result = new Bitmap(srcRect.Width, srcRect.Height, PixelFormat.Format24bppRgb);
            // The offset moves the requested area to the bitmap origin. For srcRect at
            // (10,20), drawing starts at planar pixel (10,20).
            PaintToBitmap(result, new Point(srcRect.Left, srcRect.Top), 1);
            return result;
        }

        /// <summary>
        /// Paints the content to the destination bitmap
        /// </summary>
        /// <param name="scale">Scale value (can be everything except 0)</param>
        public unsafe void PaintToBitmap(Bitmap dest, Point dstLocation, float scale)
        {
            //Define destRect
            Rectangle destRect = new Rectangle(0, 0, dest.Width, dest.Height);
            //Define destRectInPlanarBmp
            Rectangle destRectInPlanarBmp = new Rectangle(0, 0, (int)(this.Width * scale), (int)(this.Height * scale));
            // dstLocation is in planar pixels; scaling and negating it shifts the scaled image so
            // that point lands on the destination origin. With scale 2 and location (10,20), the
            // image rectangle starts at (-20,-40) in destination pixels.
            destRectInPlanarBmp.Offset(-(int)(dstLocation.X * scale), -(int)(dstLocation.Y * scale));
            //Clip
            destRect.Intersect(destRectInPlanarBmp);
            // Nothing is drawn when the shifted image misses the destination entirely.
            if (destRect.Width > 0 && destRect.Height > 0)
            {
                //Define source area
                Rectangle srcRect = new Rectangle(0, 0, (int)(dest.Width / scale), (int)(dest.Height / scale));
                // The source area is the destination size in planar pixels, placed at dstLocation
                // and clipped to the image; a 100 by 100 destination at scale 0.5 asks for 200 by
                // 200 planar pixels.
                Rectangle srcRectInPlanarBmp = new Rectangle(0, 0, this.Width, this.Height);
                srcRect.Offset(dstLocation.X, dstLocation.Y);
                srcRectInPlanarBmp.Intersect(srcRect);

                int planarPixelSize;
                PixelFormat format;
                // 32bpp destinations are written in their own format with 4 bytes per pixel; all
                // others are locked and written as 24bpp.
                if (dest.PixelFormat == PixelFormat.Format32bppArgb || dest.PixelFormat == PixelFormat.Format32bppRgb)
                {
                    planarPixelSize = 4;
                    format = dest.PixelFormat;
                }
                else
                {
                    planarPixelSize = 3;
                    format = PixelFormat.Format24bppRgb;
                }

                // Only destRect is locked, so Scan0 points at its top-left corner and every
                // channel copy writes relative to it.
                BitmapData destData = dest.LockBits(destRect, ImageLockMode.ReadWrite, format);
                try
                {
                    // Only unscaled output at gamma 1 skips the lookup table and copies values
                    // directly.
                    if (scale == 1 && Gamma == 1.0)
                    {
                        // A single plane is written to all three channel offsets, giving a gray
                        // image; with more planes, plane i goes to offset 2 - i as in
                        // Assign(Bitmap), and planes beyond the third are not drawn.
                        if (Planes.Count() == 1)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                Planes[0].GetPixels((byte*)destData.Scan0.ToPointer(),
                                                    i,
                                                    planarPixelSize,
                                                    destData.Stride,
                                                    srcRectInPlanarBmp);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                Planes[i].GetPixels((byte*)destData.Scan0.ToPointer(),
                                                    2 - i,
                                                    planarPixelSize,
                                                    destData.Stride,
                                                    srcRectInPlanarBmp);
                            }
                        }
                    }
                    else
                    {
                        // The output table uses Gamma itself, the inverse of the exponent used on
                        // input, and is reused until Gamma changes.
                        if (_floatToByteGammaLUT == null)
                        {
                            _floatToByteGammaLUT = BitmapGammaLookup.CreateGammaLookupFloatToByte(this.Gamma);
                        }

                        if (scale == 1)
                        {
                            if (Planes.Count() == 1)
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    Planes[0].GetPixels((byte*)destData.Scan0.ToPointer(),
                                                        i,
                                                        planarPixelSize,
                                                        destData.Stride,
                                                        srcRectInPlanarBmp,
                                                        _floatToByteGammaLUT);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    Planes[i].GetPixels((byte*)destData.Scan0.ToPointer(),
                                                        2 - i,
                                                        planarPixelSize,
                                                        destData.Stride,
                                                        srcRectInPlanarBmp,
                                                        _floatToByteGammaLUT);
                                }
                            }
                        }
                        else if (scale > 1)
                        {
                            // Enlargement passes the truncated integer factor, so a scale of 2.5
                            // is passed on as 2.
                            if (Planes.Count() == 1)
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    Planes[0].GetPixelsIncrease((byte*)destData.Scan0.ToPointer(),
                                                                i,
                                                                planarPixelSize,
                                                                destData.Stride,
                                                                srcRectInPlanarBmp,
                                                                (int)scale,
                                                                _floatToByteGammaLUT);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    Planes[i].GetPixelsIncrease((byte*)destData.Scan0.ToPointer(),
                                                                2 - i,
                                                                planarPixelSize,
                                                                destData.Stride,
                                                                srcRectInPlanarBmp,
                                                                (int)scale,
                                                                _floatToByteGammaLUT);
                                }
                            }
                        }
                        else
                        {
                            // Reduction uses the truncated reciprocal: scale 0.25 gives 4 and
                            // scale 0.3 gives 3.
                            int scaleInt = (int)(1 / scale);
                            if (Planes.Count() == 1)
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    Planes[0].GetPixelsReduce((byte*)destData.Scan0.ToPointer(),
                                                              i,
                                                              planarPixelSize,
                                                              destData.Stride,
                                                              srcRectInPlanarBmp,
                                                              scaleInt,
                                                              _floatToByteGammaLUT);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    Planes[i].GetPixelsReduce((byte*)destData.Scan0.ToPointer(),
                                                              2 - i,
                                                              planarPixelSize,
                                                              destData.Stride,
                                                              srcRectInPlanarBmp,
                                                              scaleInt,
                                                              _floatToByteGammaLUT);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    dest.UnlockBits(destData);
                }
            }
        }

        /* ------------------------------------------------------------------------ */

        public static String GetFileFormatFilter()
        {
            // The text before the bar is shown in file dialogs and the part after it lists the
            // matching patterns.
            return
            "Images (*.bmp;*.png;*.jpg;*.tif;*.gif;*.ico)|*.bmp;*.png;*.jpg;*.tif;*.gif;*.ico";
        }

        /// <summary>
        /// The loaded image becomes three planes at this bitmap's current gamma.
        /// </summary>
        public void LoadFromFile(String fileName)
        {
            // The Bitmap loaded from the file is disposed once its pixels are copied, which
            // releases the file.
            using (Bitmap result = new Bitmap(fileName))
            {
                Assign(result);
            }
        }

        public void SaveToFile(String fileName)
        {
            // The image is written through the same gamma conversion as GetBitmap, as a 24bpp
            // bitmap.
            Bitmap bmp = GetBitmap();
            bmp.Save(fileName);
        }

        public void CopyToClipboard()
        {
            // WinForms clipboard calls need a single-threaded apartment thread, so this throws
            // when called from any other thread.
            Clipboard.SetImage(GetBitmap());
        }

        public void GetFromClipboard()
        {
            // GetImage returns null when the clipboard holds no image, which is reported here as
            // an exception.
            Image clipboardImg = Clipboard.GetImage();
            if (clipboardImg == null)
            {
                throw new Exception("Unsupported clipboard format");
            }
            // The cast expects the clipboard image to be a Bitmap; Assign then converts it like a
            // loaded file.
            Assign((Bitmap) clipboardImg);
        }

        /* ------------------------------------------------------------------------ */

        public static void Swap(ref PlanarBitmap bitmap1, ref PlanarBitmap bitmap2)
        {
            // Exchanges only the two references held by the callers; no planes are copied.
            PlanarBitmap swap = bitmap1;
            bitmap1 = bitmap2;
            bitmap2 = swap;
        }

    }
}
