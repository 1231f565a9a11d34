using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PaintDotNet.Effects
{
    [EffectCategory(PaintDotNet.Effects.EffectCategory.Adjustment)]
    class CondHSAdjustment
        : PaintDotNet.Effects.Effect
    {
        /// <summary>
        /// Hue marker for black and gray pixels, where hue has no meaning. Check for it before
        /// treating a hue as an angle.
        /// </summary>
        const double HSV_UNDEFINED = -999;

        public CondHSAdjustment()
            : base("Conditional Hue/Saturation",
                MelreRa.Properties.Resources.wheel,
                PaintDotNet.Effects.EffectFlags.Configurable)
        {
        }

        public override PaintDotNet.Effects.EffectConfigDialog CreateConfigDialog()
        {
            return new CondHSConfigDialog(this.EnvironmentParameters.PrimaryColor,
                this.EnvironmentParameters.SecondaryColor);
        }

        public override unsafe void Render(EffectConfigToken parameters, PaintDotNet.RenderArgs dstArgs, PaintDotNet.RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            CondHSConfigToken configToken = (CondHSConfigToken)parameters;
            Surface dst = dstArgs.Surface;
            Surface src = srcArgs.Surface;
            // These are the last pixel indices, so x / w runs from 0 at the left edge to 1 at the
            // right edge.
            double w = (double)(src.Width - 1);
            double h = (double)(src.Height - 1);

            if (!(configToken.HaveAction()))
            {
                foreach (Rectangle rect in rois)
                {
                    for (int y = rect.Top; y < rect.Bottom; ++y)
                    {
                        ColorBgra* dstPtr = dst.GetPointAddress(rect.Left, y);

                        for (int x = rect.Left; x < rect.Right; ++x)
                        {
                            *dstPtr = src.GetPoint(x, y);

                            ++dstPtr;
                        }
                    }
                }
                    return;
            }

            foreach (Rectangle rect in rois)
            {
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    ColorBgra* dstPtr = dst.GetPointAddress(rect.Left, y);

                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        ColorBgra color = src.GetPoint(x, y);

                        double clrH = 0;
                        double clrS = 0;
                        double clrV = 0;
                        byte clrA = color.A;
                        ObnozoRGBtoHSV(color.R, color.G, color.B, ref clrH, ref clrS, ref clrV);

                        // A gray pixel carries hue -999. That is below any band bound in 0-360, so
                        // such a pixel never passes this test in either the plain or the wrapped
                        // form.
                        if (IsInWrapRange(clrH, configToken.LHueRange, configToken.UHueRange, 0, 360) && clrS >= configToken.LSatRange && clrS<=configToken.USatRange)
                        {
                            if (configToken.HueAction == 1)
                            { // Relative
                                if (clrH == HSV_UNDEFINED || clrS == 0)
                                    *dstPtr = color;
                                else
                                {
                                    clrH += configToken.HueParam;
                                    clrH = AngleConstrain(clrH);
                                    // A tiny negative angle plus 360 can round to exactly 360. The
                                    // second pass folds that to 0.
                                    if (clrH >= 360) clrH = AngleConstrain(clrH);
                                    *dstPtr = ObnozoHSVtoRGB(clrH, clrS, clrV, clrA);
                                }
                            }
                            else if (configToken.HueAction == 2)
                            { // Absolute
                                if (clrH == HSV_UNDEFINED || clrS == 0)
                                    *dstPtr = color;
                                else
                                {
                                    clrH = configToken.HueParam;
                                    clrH = AngleConstrain(clrH);
                                    if (clrH >= 360) clrH = AngleConstrain(clrH);
                                    *dstPtr = ObnozoHSVtoRGB(clrH, clrS, clrV, clrA);
                                }
                            }
                            else if (configToken.HueAction == 3)
                            { // Vertical
                                if (clrH == HSV_UNDEFINED || clrS == 0)
                                    *dstPtr = color;
                                else
                                {
                                    // Hue offset ramps from HueParam-180 on the top row to
                                    // HueParam+180 on the bottom row. With HueParam 0, the middle
                                    // row is unchanged.
                                    clrH += (configToken.HueParam + ((((double)y)/h)*360)-180);
                                    clrH = AngleConstrain(clrH);
                                    *dstPtr = ObnozoHSVtoRGB(clrH, clrS, clrV, clrA);
                                }
                            }
                            else if (configToken.HueAction == 4)
                            { // Horizontal
                                if (clrH == HSV_UNDEFINED || clrS == 0)
                                    *dstPtr = color;
                                else
                                {
                                    clrH += (configToken.HueParam + ((((double)x) / w) * 360)-180);
                                    clrH = AngleConstrain(clrH);
                                    *dstPtr = ObnozoHSVtoRGB(clrH, clrS, clrV, clrA);
                                }
                            }

                            if (configToken.SatParam != 100)
                            {
                                // Values above 100 have their excess tripled, so 120 becomes 160.
                                // Values of 100 or less pass through.
                                int sP = configToken.SatParam>100?(configToken.SatParam-100)*3+100:configToken.SatParam;
                                PaintDotNet.UnaryPixelOps.HueSaturationLightness hsl 
                                    = new PaintDotNet.UnaryPixelOps.HueSaturationLightness(0, sP, 0);                 
                                // With no hue action, dstPtr has not been written yet for this
                                // pixel, so the source color is used.
                                if (configToken.HueAction == 0)
                                    *dstPtr = hsl.Apply(color);
                                else
                                    *dstPtr = hsl.Apply(*dstPtr);
                            }

                            if (configToken.LAction == 1)
                            { // Increase
                                // Neither earlier stage wrote dstPtr, so seed it from the source
                                // before adding.
                                if (configToken.HueAction == 0 && configToken.SatParam == 100) *dstPtr = color;
                                int newR = dstPtr->R;
                                int newG = dstPtr->G;
                                int newB = dstPtr->B;
                                byte newA = dstPtr->A;
                                // LParam 0.5 gives (int)127.5 = 127, added to each channel and
                                // then clamped to 0-255. Alpha is kept.
                                int increaseL = (int)(configToken.LParam*255);
                                newR += increaseL;
                                newG += increaseL;
                                newB += increaseL;

                                if (newR < 0) newR = 0;
                                if (newR > 255) newR = 255;
                                if (newG < 0) newG = 0;
                                if (newG > 255) newG = 255;
                                if (newB < 0) newB = 0;
                                if (newB > 255) newB = 255;

                                *dstPtr = ColorBgra.FromBgra((byte)newB, (byte)newG, (byte)newR, (byte)newA);
                            }
                            else if(configToken.LAction == 2) // Absolute
                            {
                                // The pixel is rebuilt from clrH and clrS, so this result does not
                                // depend on the saturation stage. An undefined hue gives a gray of
                                // value V.
                                clrV = configToken.LParam;
                               *dstPtr =  ObnozoHSVtoRGB(clrH, clrS, clrV, clrA);
                            }
                        }
                        else
                        * dstPtr = color;

                        ++dstPtr;
                    }
                }
            }
        }

        /// <summary>
        /// Removes whole turns from angles of 360 or more and adds one turn to negatives: 725
        /// becomes 5, -30 becomes 330. Only one turn is added, so inputs below -360 stay negative.
        /// </summary>
        public static double AngleConstrain(double MyAngle)
        {
            if (MyAngle >= 360)
                MyAngle -= (Math.Floor(MyAngle / 360) * 360);
            if (MyAngle < 0)
                MyAngle += 360;
            return MyAngle;
        }

        public bool IsGrayscale(ColorBgra clr)
        {
            if ((clr.R == clr.G) && (clr.R == clr.B))
                return true;
            else
                return false;
        }

        /// <summary>
        /// When minimum &gt;= maximum, the band wraps past RangeMax back to RangeMin. For example,
        /// 330..30 matches 350 and 10. Equal bounds match the whole range.
        /// </summary>
        public bool IsInWrapRange(double val, double minimum, double maximum, double RangeMin, double RangeMax)
        {
            if (minimum < maximum)
            {
                if (val >= minimum && val <= maximum)
                    return true;
                else
                    return false;
            }
            else
            {
                if ((val >= minimum && val <= RangeMax) || (val >= RangeMin && val <= maximum))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// H is in degrees, S and V are in 0-1. Channels are truncated, not rounded, so V 0.5 gives
        /// 127.
        /// </summary>
        public static ColorBgra ObnozoHSVtoRGB(double H, double S, double V, byte A)
        {
            if (S == 0 || H == HSV_UNDEFINED)
            {
                byte gray = (byte)(V * 255);
                return ColorBgra.FromBgra(gray, gray, gray, A);
            }

            if (H >= 360)
                H = AngleConstrain(H);

            double outR = V;
            double outG = V;
            double outB = V;

            // Sector 0-5, with 60 degrees per sector. f is the position inside the sector.
            double i = Math.Floor(H / 60);
            double f = (H / 60)-i;
            double p = V * (1 - S);
            double q = V * (1 - f * S);
            double t = V * (1 - (1 - f) * S);

            if (i == 0)
            {
                outR = V;
                outG = t;
                outB = p;
            }
            else if (i == 1)
            {
                outR = q;
                outG = V;
                outB = p;
            }
            else if (i == 2)
            {
                outR = p;
                outG = V;
                outB = t;
            }
            else if (i == 3)
            {
                outR = p;
                outG = q;
                outB = V;
            }
            else if (i == 4)
            {
                outR = t;
                outG = p;
                outB = V;
            }
            else if (i == 5)
            {
                outR = V;
                outG = p;
                outB = q;
            }
            int R = (int)(outR * 255);
            int G = (int)(outG * 255);
            int B = (int)(outB * 255);
            return ColorBgra.FromBgra((byte)B, (byte)G, (byte)R, A);
        }

        /// <summary>
        /// V is the largest channel and S is delta / max. H is in degrees [0,360), or HSV_UNDEFINED
        /// for black and for grays.
        /// </summary>
        public static void ObnozoRGBtoHSV(int R, int G, int B, ref double outH, ref double outS, ref double outV)
        {
            double normalizedR = R / 255.0;
            double normalizedG = G / 255.0;
            double normalizedB = B / 255.0;

            double max = ObnozoMax3(normalizedR, normalizedG, normalizedB);
            double min = ObnozoMin3(normalizedR, normalizedG, normalizedB);
            double delta = max - min;

            outV = max;

            // Black returns here with S 0, which avoids dividing by max.
            if (max == 0.0)
            {
                outH = HSV_UNDEFINED;
                outS = 0.0;
                return;
            }

            outS = delta / max;

            if (max == min)
            {
                outH = HSV_UNDEFINED;
            }
            else
            {
                if (normalizedR == max)
                {
                    outH = (normalizedG - normalizedB) / delta * 60.0;
                }
                else if (normalizedG == max)
                {
                    outH = (2 + (normalizedB - normalizedR) / delta) * 60.0;
                }
                else
                {
                    outH = (4 + (normalizedR - normalizedG) / delta) * 60.0;
                }

                // The red-max branch goes negative when B > G. For example, -60 becomes 300.
                if (outH < 0.0)
                {
                    outH = outH + 360.0;
                }
            }
        }

        public static double ObnozoMax3(double x, double y, double z)
        {
            if (x > y)
                if (x > z) return x;
                else return z;
            else
                if (y > z) return y;
                else return z;
        }

        public static double ObnozoMin3(double x, double y, double z)
        {
            if (x < y)
                if (x < z) return x;
                else return z;
            else
                if (y < z) return y;
                else return z;
        }
    }
}
