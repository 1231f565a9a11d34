using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PaintDotNet.Effects;
using PaintDotNet;

namespace PaintDotNet.Effects
{
    [EffectCategory(EffectCategory.Effect)]
    public class PhotoFloodFillEffect : Effect
    {
        public PhotoFloodFillEffect()
            : base("Photo Flood Fill", Icon, Keys.None, null, EffectDirectives.None, true)
        {
        }

        public static Bitmap Icon
        {
            get
            {
                return new Bitmap(typeof(PhotoFloodFillEffect), "PhotoFloodFillIcon.png");
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new PhotoFloodFillEffectConfigDialog();
        }

        public override unsafe void Render(EffectConfigToken parameters, PaintDotNet.RenderArgs dstArgs, PaintDotNet.RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            PhotoFloodFillEffectConfigToken cToken = (PhotoFloodFillEffectConfigToken)parameters;
            // Tiling is anchored to the selection's top-left corner, not the canvas origin.
            Rectangle selectionBounds = this.EnvironmentParameters.GetSelection(dstArgs.Surface.Bounds).GetBoundsInt();
            int selectionLeft = selectionBounds.Left;
            int selectionTop = selectionBounds.Top;

            #region initialization

            BitmapData srcImageData = null;
            byte* srcImagePtr = null;

            ColorPalette imagePallete = null;

            // Read once: the token loads its picture on first use, and every thread must lock,
            // read and unlock the same bitmap.
            Bitmap image = cToken.Image;
            if (image != null)
            {
                imagePallete = image.Palette;
                // The image is locked in its own pixel format, so the switch below reads each
                // format's raw byte layout. Render threads share the token's bitmap, so each holds
                // it in turn.
                System.Threading.Monitor.Enter(image);
                try
                {
                    srcImageData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, image.PixelFormat);
                }
                catch
                {
                    System.Threading.Monitor.Exit(image);
                    throw;
                }
                srcImagePtr = (byte*)srcImageData.Scan0.ToPointer();
            }

            #endregion

            #region rendering

            try
            {
                for (int r = startIndex; r < startIndex + length; ++r)
                {
                    Rectangle areasToRender = rois[r];

                    for (int y = areasToRender.Top; y < areasToRender.Bottom; ++y)
                    {
                        int i = 0, j = 0, o = 0;
                        if (image != null)
                        {
                            // i counts whole tiles above this row and j is the row inside the
                            // tile, taken from the selection's top. Example: height 100 and y -
                            // top 250 give i 2 and j 50.
                            i = (y - selectionTop) / image.Height;
                            j = (y - selectionTop) - (i * image.Height);

                            if (cToken.ImageYOffset != 0)
                            {
                                if (cToken.ImageYOffset > 0)
                                {
                                    // A positive offset wraps by subtracting the height once, so
                                    // the row stays inside the tile only while the offset is below
                                    // the height. Example: height 100, offset 30, j 80 gives 110,
                                    // then 10.
                                    j = cToken.ImageYOffset + j >= image.Height ? cToken.ImageYOffset + j - image.Height : cToken.ImageYOffset + j;
                                }
                                else
                                {
                                    // This tests whether offset plus j is non-negative. If it is
                                    // negative, the height is added once. Example: height 100,
                                    // offset -30, j 10 gives -20, then 80.
                                    j = image.Height + cToken.ImageYOffset + j >= image.Height ? cToken.ImageYOffset + j : image.Height + cToken.ImageYOffset + j;
                                }
                            }
                            
                            // Stride includes any row padding, so a row's start must come from it
                            // and not from width times bytes per pixel.
                            o = (j * srcImageData.Stride);
                        }
                        for (int x = areasToRender.Left; x < areasToRender.Right; ++x)
                        {
                            ColorBgra pixelToModify = srcArgs.Surface[x, y];
                            if (image != null)
                            {
                                // With the mask on, only pixels exactly equal to the mask colour
                                // are replaced. All others pass through unchanged.
                                if (!cToken.UseMaskColor || (cToken.UseMaskColor && pixelToModify.Equals(cToken.MaskColor)))
                                {
                                    int k = (x - selectionLeft) / image.Width;
                                    int l = (x - selectionLeft) - (k * image.Width);
                                    if (cToken.ImageXOffset != 0)
                                    {
                                        if (cToken.ImageXOffset > 0)
                                        {
                                            l = cToken.ImageXOffset + l >= image.Width ? cToken.ImageXOffset + l - image.Width : cToken.ImageXOffset + l;
                                        }
                                        else
                                        {
                                            l = image.Width + cToken.ImageXOffset + l >= image.Width ? cToken.ImageXOffset + l : image.Width + cToken.ImageXOffset + l;
                                        }
                                    }
                                    try
                                    {
                                        // Only these three formats are handled. Any other format
                                        // leaves the source pixel unchanged.
                                        switch (srcImageData.PixelFormat)
                                        {
                                            case PixelFormat.Format24bppRgb:
                                                {
                                                    // 24-bit rows store three bytes per pixel in B, G, R
                                                    // order. Alpha is forced opaque.
                                                    int p1 = o + (l * 3);
                                                    pixelToModify.B = srcImagePtr[p1];
                                                    pixelToModify.G = srcImagePtr[p1 + 1];
                                                    pixelToModify.R = srcImagePtr[p1 + 2];
                                                    pixelToModify.A = 255;
                                                    break;
                                                }
                                            case PixelFormat.Format8bppIndexed:
                                                {
                                                    // Each byte is a palette index. The palette's alpha
                                                    // is ignored.
                                                    byte index = srcImagePtr[o + l];

                                                    pixelToModify.B = imagePallete.Entries[index].B;
                                                    pixelToModify.G = imagePallete.Entries[index].G;
                                                    pixelToModify.R = imagePallete.Entries[index].R;
                                                    pixelToModify.A = 255;
                                                    break;
                                                }
                                            case PixelFormat.Format32bppArgb:
                                                {
                                                    // 32-bit pixels are stored as B, G, R, A.
                                                    int p1 = o + (l * 4);
                                                    pixelToModify.B = srcImagePtr[p1];
                                                    pixelToModify.G = srcImagePtr[p1 + 1];
                                                    pixelToModify.R = srcImagePtr[p1 + 2];
                                                    pixelToModify.A = srcImagePtr[p1 + 3];
                                                    break;
                                                }
                                        }
                                    }
                                    catch // On failure keep the source pixel.
                                    {
                                        pixelToModify = srcArgs.Surface[x, y];
                                    }
                                }
                            }
                            dstArgs.Surface[x, y] = pixelToModify;
                        }
                    }
                }
            }
            #endregion
            finally
            {
                if (image != null)
                {
                    // This releases the lock taken before rendering, even if a row throws.
                    try
                    {
                        image.UnlockBits(srcImageData);
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(image);
                    }
                }
            }
        }
    }
}
