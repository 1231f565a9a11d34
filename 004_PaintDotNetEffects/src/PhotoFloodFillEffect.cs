using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    [EffectCategory(EffectCategory.Effect)]
    public class PhotoFloodFillEffect : Effect
    {
        public static System.Drawing.Bitmap Icon
        {
            get
            {
                return new System.Drawing.Bitmap(typeof(PhotoFloodFillEffect), "PhotoFloodFillIcon.png");
            }
        }
        
        public PhotoFloodFillEffect()
            : base("Alpha-Displacement", Icon, true)
        {
        }

        public override unsafe void Render(
            EffectConfigToken parameters,
            RenderArgs dstArgs, 
            RenderArgs srcArgs,
            Rectangle[] rois,
            int startIndex,
            int length)
        {

            var token = (PhotoFloodFillEffectConfigToken)parameters;

            Rectangle bounds = EnvironmentParameters.GetSelection(dstArgs.Surface.Bounds).GetBoundsInt();
            int aX = bounds.Left;
            int aY = bounds.Top;

            // The pattern is locked once per Render call and unlocked in the finally block, even
            // when a pixel read throws.
            BitmapData bitmapData = null;
            byte* ptr = null;
            ColorPalette palette = null;
            // Read once: the token loads its picture on first use, and every thread must lock,
            // read and unlock the same bitmap.
            System.Drawing.Bitmap image = token.Image;
            if (image != null)
            {
                // The palette is read only for indexed formats, before the bits are locked.
                System.Threading.Monitor.Enter(image);
                try
                {
                    palette = image.Palette;
                    bitmapData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height),
                        System.Drawing.Imaging.ImageLockMode.ReadOnly, image.PixelFormat);
                }
                catch
                {
                    System.Threading.Monitor.Exit(image);
                    throw;
                }
                ptr = (byte*)bitmapData.Scan0.ToPointer();
            }
            
            try
            {
                
               	int a;
            	
                // Xa and Ya are percentages, so 100 moves a pixel one step per brightness level.
                float fXa = token.Xa / 100f;
                float fYa = token.Ya / 100f;    
                int mg = token.neu - 255;
                
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Rectangle r2 = rois[i];
                    for (int y = r2.Top; y < r2.Bottom; ++y)
                    {
                        int refY = 0;
                        int Y1 = 0;
                        int Y1_line = 0;

                        if (image != null)
                        {
                            // Tiling is anchored at the selection's top-left corner. With a
                            // pattern 100 high, aY 10 and y 235, refY is 2 and Y1 is 25.
                            refY = (y - aY) / image.Height;
                            Y1 = y - aY - refY * image.Height;
                            Y1_line = Y1 * bitmapData.Stride;
                        }
                        
                        for (int x = r2.Left; x < r2.Right; ++x)
                        {
                            // Without a pattern image, or for a pixel format not handled below,
                            // color1 stays the source pixel. The canvas's own brightness then
                            // drives the effect.
                            ColorBgra color1 = srcArgs.Surface[x, y];
                            ColorBgra src = srcArgs.Surface[x, y];
                            int num = 255;

                            if (image != null)
                            {
                                int refX = (x - aX) / image.Width;
                                int X1 = x - aX - refX * image.Width;

                                try
                                {
                                    // Rows are located through Stride rather than width times
                                    // bytes per pixel, because Stride includes row padding.
                                    switch (bitmapData.PixelFormat)
                                    {
                                        case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                                            int offsetI = Y1_line + X1 * 3;
                                            color1.B = ptr[offsetI];
                                            color1.G = ptr[offsetI + 1];
                                            color1.R = ptr[offsetI + 2];
                                            color1.A = 255;
                                            break;
                                        case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                                            int offsetA = Y1_line + X1 * 4;
                                            color1.B = ptr[offsetA];
                                            color1.G = ptr[offsetA + 1];
                                            color1.R = ptr[offsetA + 2];
                                            color1.A = ptr[offsetA + 3];
                                            break;
                                        case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                                            int offsetP = Y1_line + X1;

                                            byte index = ptr[offsetP];
                                            color1.B = palette.Entries[index].B;
                                            color1.G = palette.Entries[index].G;
                                            color1.R = palette.Entries[index].R;
                                            color1.A = 255;
                                            break;
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any failure while reading the pattern falls back to the
                                    // source pixel for that position.
                                    color1 = srcArgs.Surface[x, y];
                                }

                            }
                            
                            if (!token.Masktype)
                            {
                                if (!token.Invert)
                                {
                                    ColorBgra white = srcArgs.Surface[x, y];
                                    float alpha = white.A;
                                    // The weights sum to 1, so the result stays within 0..255 and
                                    // the byte cast does not wrap.
                                    a = (int)(color1.R * 0.3 + color1.G * 0.59 + color1.B * 0.11);
                                    white.A = (byte)a;
                                    
                                    if (token.AlphaMix)
                                    {
										// This scales the brightness by the existing alpha. With
										// alpha 128 and a 200, the result is 100.
										white.A = (byte)((alpha / 255f) * a);
									}
                                    
                                    dstArgs.Surface[x, y] = white;
                                }
                                
                                if (token.Invert)
                                {
                                    ColorBgra inv = srcArgs.Surface[x, y];
                                    float nalpha = inv.A;
                                    a = (int)(color1.R * 0.3 + color1.G * 0.59 + color1.B * 0.11);
                                    // Bright pattern areas become transparent in this mode.
                                    inv.A = (byte)(255 - a);
                                    
                                    if (token.AlphaMix)
                                    {
										inv.A = (byte)((nalpha / 255f) * (255f - a));
									}
                                    
                                    dstArgs.Surface[x, y] = inv;
                                }
                            }

                            if (token.Masktype)
                            {
                                // This is inverted brightness, so the offset is fXa * (neu -
                                // brightness). Dark pixels move furthest, and a pixel whose
                                // brightness equals neu stays put. With Xa 50, neu 128 and
                                // brightness 28, a is 227, mg is -127 and the shift is 0.5 * 100 =
                                // 50 px.
                                a = (int)(255.0 - (color1.R * 0.3 + color1.G * 0.59 + color1.B * 0.11));
                                
                                float fNewX;
            					float fNewY;
                                
                                if (token.ign == true)
                                {
                                	// A fully transparent pattern pixel produces no displacement,
                                	// so the source is sampled at its own position.
                                	if (color1.A > 0)
                                    {
                                    
                                		fNewX = x + fXa * (a + mg);
                                		fNewY = y + fYa * (a + mg);
                            		}
                            		else
                            		{
                            		
                            			fNewX = x;
                            			fNewY = y;
                            		
                            		}
                                }
                                else
                                {
                                	fNewX = x + fXa * (a + mg);
                                	fNewY = y + fYa * (a + mg);
                                }

                                // If several edge flags are set, the last one checked wins. If
                                // none is set, src keeps the unshifted source pixel.
                                if (token.edge1)
                                {
                                	src = srcArgs.Surface.GetBilinearSample(fNewX, fNewY);
                                }

                                if (token.edge2)
                                {
                                	src = srcArgs.Surface.GetBilinearSampleWrapped(fNewX, fNewY);
                                }

                                if (token.edge3)
                                {
                                	src = srcArgs.Surface.GetBilinearSampleClamped(fNewX, fNewY);
                                }

                                if (token.clip == true && src.A > 0)
                                {
                                	// num is declared per pixel, so it always starts at 255 here.
                                	// With pattern alpha 200 and src.A 180, clippedA is 180 - 55 =
                                	// 125. Results below zero are held at 0.
                                	num = num - color1.A;
                                	int clippedA = src.A - num;
									
									if (clippedA < 0)
                                	{
                                		clippedA = 0;
                                	}

                                	src.A = (byte)clippedA;
                                }
                                
                                dstArgs.Surface[x, y] = src;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (image != null)
                {
                    try
                    {
                        image.UnlockBits(bitmapData);
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(image);
                    }
                }
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new PhotoFloodFillEffectConfigDialog();
        }
    }
}
