/*
 * Remaps each destination pixel to a source position built from its distance to the selection's
 * centre, so the four quadrants mirror one another. The public Render override copies the three
 * amounts from the config token into the Amount fields and then renders its slice of the region
 * list. The private Render reads only those fields, so it must run after that copy.
 * CreateConfigDialog sets the ranges the amounts come from.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;



namespace PaintDotNet.Effects
{
    public partial class UserScript
        : PaintDotNet.Effects.Effect
    {
        /// <summary>
        /// Render - handler of rounds calculations.
        /// <br/><br/>
        /// Amount1 = Corner TL/TR/BL/BR.
        /// <br/><br/>
        /// Amount2 = Magic zoom.
        /// <br/><br/>
        /// Amount3 = Power of Push from border to center of image.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,    Rectangle[] rois, int startIndex, int length)
        {
            // The cast expects the token made by the dialog below; the amounts go into fields
            // because the private overload takes only surfaces and a rectangle.
            ThreeAmountsConfigToken magicAlgorythmParams = ((ThreeAmountsConfigToken)parameters);
            Amount1 = magicAlgorythmParams.Amount1;
            Amount2 = magicAlgorythmParams.Amount2;
            Amount3 = magicAlgorythmParams.Amount3;
            
            // Only rois[startIndex] through rois[startIndex + length - 1] are rendered here.
            for(int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
                
            }
        }
        /// <summary>
        /// Handler of dialog.
        /// </summary>
        /// <returns>EffectConfigDialog</returns>
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog ret = new ThreeAmountsConfigDialog();
            ret.Text = "Inverto pushing Kaleidoscope";
            ret.Amount1Label = "Corner TL/TR/BL/BR";
            // The mode, 1 to 4, picks one of the four sign and offset combinations in the private
            // Render.
            ret.Amount1Minimum = 1;
            ret.Amount1Maximum = 4;
            ret.Amount1Default = 4;
            ret.Amount2Label = "Magic zoom";
            ret.Amount2Minimum = 0;
            // The zoom is divided by 10 into the scale factor and is also the offset applied after
            // the push.
            ret.Amount2Maximum = 2000;
            ret.Amount2Default = 200;
            ret.Amount3Label = "Power of push";
            ret.Amount3Minimum = -256;
            ret.Amount3Maximum = 256;
            ret.Amount3Default = 20;
            return ret;
            
        }
        /// <summary>
        /// Render-handler.
        /// <br/><br/>
        /// Amount1 = Corner TL/TR/BL/BR.
        /// <br/><br/>
        /// Amount2 = Magic zoom.
        /// <br/><br/>
        /// Amount3 = Power of Push from border to center of image.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
            {
            int x, y;
            // boundry never changes, so the wrap loops always run.
            bool boundry = true; 
            // With limit at 1000, each ((v ± offset) * 1000) / limit step reduces to v ± offset.
            int limit = 1000;
 
            double k = 0;
            double l = 0;
            // Amount2 is an integer, so this is integer division before conversion to double: 205
            // gives 20.0, and any value below 10 gives 0.
            double divider = Amount2 / 10;
 
            // The centre and wrap range come from the selection's bounding box, so every tile
            // shares the same centre.
            Rectangle srcRect = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            int loadPoint = Amount2;
            int zero = Amount2;
               
            int centerOfSrcRectX = (srcRect.Left + srcRect.Right) / 2;
            int centerOfSrcRectY = (srcRect.Top + srcRect.Bottom) / 2;

            if (limit <= 0) limit = 1;
 
            for (int dy = rect.Top; dy < rect.Bottom; ++dy)
            {
                for (int dx = rect.Left; dx < rect.Right; ++dx)
                {

                    // k and l are square roots of the horizontal and vertical distances from the
                    // centre. A pixel matching no branch, such as one in the centre column, keeps
                    // k and l from the previous pixel, or 0 for the first.
                    if(dx < centerOfSrcRectX & dy < centerOfSrcRectY)
                    {
                        k = Math.Sqrt(centerOfSrcRectX - dx);
                        l = Math.Sqrt(centerOfSrcRectY - dy);
                    }
                    else if (dx > centerOfSrcRectX & dy < centerOfSrcRectY)
                    {
                        k = Math.Sqrt(dx - centerOfSrcRectX);
                        l = Math.Sqrt(centerOfSrcRectY - dy);
                    }
                    else if (dx > centerOfSrcRectX & dy > centerOfSrcRectY - 1)
                    {
                        k = Math.Sqrt(dx - centerOfSrcRectX);
                        l = Math.Sqrt(dy - centerOfSrcRectY);
                    }
                    else if (dx < centerOfSrcRectX - 1 & dy > centerOfSrcRectY - 1)
                    {
                        k = Math.Sqrt(centerOfSrcRectX - dx);
                        l = Math.Sqrt(dy - centerOfSrcRectY);
                    }

                        // Example: centre X 100, dx 36 and divider 20 give k = 8 and x = 160.
                        x = (int)(k * divider);
                        y = (int)(l * divider);


                    // 2 and 4 add the x push, 3 and 4 add the y push, 1 and 3 add the zoom offset
                    // to x, and only 1 adds it to y. A mode outside 1 to 4 leaves the pixel
                    // unwritten.
                    if (Amount1 == 2)
                    {
                        // l * l is the vertical distance and k * l the square root of the product
                        // of both distances; Math.Max keeps the logarithm at 0 or above. Example:
                        // vertical distance 100 and push 20 give (int)(4.605 * 20) = 92.
                        x = x + (int)(Math.Log(Math.Max(l * l, 1)) * Amount3);
                        y = y - (int)(Math.Log(Math.Max(k * l, 1)) * Amount3);


                        // With zoom 200, x 160 becomes (160 - 200) * 1000 / 1000 = -40.
                        x = ((x - zero) * 1000) / limit;
                        y = ((y - loadPoint) * 1000) / limit;

                        // The wrap steps by the width and height. Each loop repeats until the
                        // coordinate lies between Left and Right - 1, or between Top and Bottom - 1.
                        if (boundry)
                        {
                            while (x < srcRect.Left) x += srcRect.Width;
                            while (x > srcRect.Right - 1) x -= srcRect.Width;
                            while (y < srcRect.Top) y += srcRect.Height;
                            while (y > srcRect.Bottom - 1) y -= srcRect.Height;
                        }

                        dst[dx, dy] = src.GetBilinearSample((float)x, (float)y);
                    }
                    if (Amount1 == 3)
                    {
                        x = x - (int)(Math.Log(Math.Max(l * l, 1)) * Amount3);
                        y = y + (int)(Math.Log(Math.Max(k * l, 1)) * Amount3);


                        x = ((x + zero) * 1000) / limit;
                        y = ((y - loadPoint) * 1000) / limit;

                        if (boundry)
                        {
                            while (x < srcRect.Left) x += srcRect.Width;
                            while (x > srcRect.Right - 1) x -= srcRect.Width;
                            while (y < srcRect.Top) y += srcRect.Height;
                            while (y > srcRect.Bottom - 1) y -= srcRect.Height;
                        }

                        dst[dx, dy] = src.GetBilinearSample((float)x, (float)y);
                    }
                    if (Amount1 == 4)
                    {
                        x = x + (int)(Math.Log(Math.Max(l * l, 1)) * Amount3);
                        y = y + (int)(Math.Log(Math.Max(k * l, 1)) * Amount3);

                        x = ((x - zero) * 1000) / limit;
                        y = ((y - loadPoint) * 1000) / limit;

                        // Example: with Left 0 and Width 201, x = -40 wraps to 161.
                        if (boundry)
                        {
                            while (x < srcRect.Left) x += srcRect.Width;
                            while (x > srcRect.Right - 1) x -= srcRect.Width;
                            while (y < srcRect.Top) y += srcRect.Height;
                            while (y > srcRect.Bottom - 1) y -= srcRect.Height;
                        }

                        dst[dx, dy] = src.GetBilinearSample((float)x, (float)y);
                    }
                    if (Amount1 == 1)
                    {
                        x = x - (int)(Math.Log(Math.Max(l * l, 1)) * Amount3);
                        y = y - (int)(Math.Log(Math.Max(k * l, 1)) * Amount3);


                        x = ((x + zero) * 1000) / limit;
                        y = ((y + loadPoint) * 1000) / limit;

                        if (boundry)
                        {
                            while (x < srcRect.Left) x += srcRect.Width;
                            while (x > srcRect.Right - 1) x -= srcRect.Width;
                            while (y < srcRect.Top) y += srcRect.Height;
                            while (y > srcRect.Bottom - 1) y -= srcRect.Height;
                        }

                        dst[dx, dy] = src.GetBilinearSample((float)x, (float)y);
                    }
                }
            }
        }
    }
}
