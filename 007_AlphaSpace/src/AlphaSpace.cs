/*
 * Makes a Paint.NET effect that sets each pixel's alpha from how close its red, green and blue
 * channels are to white, or to black when UseBlack is set. AlphaSpaceConfigToken carries the
 * tolerance and the black/white choice, and Render casts the token it is given to that type to
 * read them. Render walks each requested rectangle row by row, reading source pixels and writing
 * copies to the destination in which only alpha has changed.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace AlphaSpace
{
    /// <summary>
    /// An EffectConfigToken is where you store all the parameters for your effect
    /// (the ones that appear in your dialog box)
    /// </summary>
    public class AlphaSpaceConfigToken
        : EffectConfigToken
    {
        /// <summary>
        /// Used as the divisor in Render: a channel whose distance from white or black is below
        /// this value pulls alpha down.
        /// </summary>
        private int tolerance;
        private bool useBlack;

        public int Tolerance
        {
            get
            {
                return this.tolerance;
            }

            set
            {
                this.tolerance = value;
            }
        }

        public bool UseBlack
        {
            get
            {
                return this.useBlack;
            }

            set
            {
                this.useBlack = value;
            }
        }

        /// <summary>
        /// Defaults are a tolerance of 125 and distance measured from white.
        /// </summary>
        public AlphaSpaceConfigToken()
        {
            this.tolerance = 125;
            this.useBlack = false;
        }

        protected AlphaSpaceConfigToken(AlphaSpaceConfigToken copyMe)
            : base(copyMe)
        {
            this.tolerance = copyMe.tolerance;
            this.useBlack = copyMe.useBlack;
        }

        /// <summary>
        /// Goes through the protected copy constructor, so base(copyMe) copies the base state as
        /// well as both fields.
        /// </summary>
        public override object Clone()
        {
            return new AlphaSpaceConfigToken(this);
        }
    }

    public class AlphaSpace
        : PaintDotNet.Effects.Effect
    {
        public static string StaticName
        {
            get
            {
                return "AlphaSpace";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                // A new resource manager is built on every read, and the named resource is cast to
                // Bitmap, so a resource of another type throws InvalidCastException.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaSpace));
                return (Bitmap)resources.GetObject("EffectPluginIcon");
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return null;
            }
        }

        public AlphaSpace()
            : base(StaticName, StaticIcon, StaticSubMenuName, true)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new AlphaSpaceConfigDialog();
        }

        public unsafe override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            AlphaSpaceConfigToken token = (AlphaSpaceConfigToken)parameters;

            // Only rois[startIndex] through rois[startIndex + length - 1] are handled, so the
            // rectangle array can be split across several calls.
            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                Rectangle rect = rois[i];

                // Go through all pixels in the render area/region of interest
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    ColorBgra* src = srcArgs.Surface.GetPointAddress(rect.Left, y);
                    ColorBgra* dst = dstArgs.Surface.GetPointAddress(rect.Left, y);
                    // The row end is taken from dst alone; src moves in step, so both surfaces
                    // must hold rect.Width pixels from rect.Left on this row.
                    ColorBgra* end = dst + rect.Width;

                    while (dst < end)
                    {
                        // Set the RGBint to the current pixel we're on
                        ColorBgra rgbint = *src;

                        // Set the luminace intensity / brightness of the pixel
                        unchecked
                        {
                            int intensity = rgbint.GetIntensityByte();
                        }

                        if (token.UseBlack == false)
                        {
                            // Set R, G, and B
                            int r = 255 - rgbint.R;
                            int g = 255 - rgbint.G;
                            int b = 255 - rgbint.B;

                            // Each channel as a percentage of the tolerance
                            int tol = (int) ((double)r / (double) token.Tolerance * (double) 100);
                            // Example with tolerance 125 and R = 200: r = 55, so tol = (int)44.0 =
                            // 44.
                            int tol1 = (int) ((double) g / (double) token.Tolerance * (double) 100);
                            int tol2 = (int) ((double) b / (double) token.Tolerance * (double) 100);

                            // Starting from the source alpha means a channel at or past the
                            // tolerance (tol of 100 or more) skips its step and keeps the earlier
                            // value; if all three do, alpha is unchanged.
                            byte newa = rgbint.A;

                            if (tol < 100)
                            {
                                // Continuing the example, 2.55 * 44 = 112.2 becomes 112. A pure
                                // white pixel gives 0 at every step and turns fully transparent.
                                newa = (byte)((double)2.55 * (double)(tol));
                            }
                            if (tol1 < 100)
                            {
                                // Averages the running value with green's share, giving (a + g) /
                                // 2 when red was also in range.
                                newa = (byte)((double) ((double)newa + (double) 2.55 * (double) tol1) / 2);
                            }
                            if (tol2 < 100)
                            {
                                // Weights the running value 2 to 1 against blue's share, so with
                                // all three channels in range the result is (r + g + b) / 3 of the
                                // shares, less truncation. Each share is below 255 and the running
                                // value is at most 255, so the byte cast never wraps.
                                newa = (byte)((double)((double)newa * (double)2 + (double)2.55 * (double)tol2) / (double)3);
                            }

                            rgbint.A = (byte) newa;
                        } else
                        {
                            // Set R, G, and B
                            int r = rgbint.R;
                            // Raw channel values measure distance from black, so dark pixels lose
                            // alpha in this branch.
                            int g = rgbint.G;
                            int b = rgbint.B;

                            // Each channel as a percentage of the tolerance
                            int tol = (int)((double) r / (double) token.Tolerance * (double) 100);
                            int tol1 = (int)((double) g / (double) token.Tolerance * (double) 100);
                            int tol2 = (int)((double) b / (double) token.Tolerance * (double) 100);

                            byte newa = rgbint.A;

                            if (tol < 100)
                            {
                                newa = (byte)((double)2.55 * (double)(tol));
                            }
                            if (tol1 < 100)
                            {
                                newa = (byte) ((double) ((double)newa + (double) 2.55 * (double) tol1) / 2);
                            }
                            if (tol2 < 100)
                            {
                                newa = (byte)((double)((double)newa * (double)2 + (double)2.55 * (double)tol2) / (double)3);
                            }

                            rgbint.A = (byte)newa;
                        }

                        // Write to memory
                        *dst = rgbint;
                        
                        // Both pointers advance together, keeping source and destination on the
                        // same pixel.
                        ++dst;
                        ++src;
                    }
                }
            }
        }
    }
}
