/*
 * A Paint.NET effect that rotates each pixel's hue by an amount taken from its own red, green and
 * blue values, each scaled by a user multiplier. The host calls the public Render with a config
 * token. That Render copies the three amounts into fields and then walks the requested rectangles.
 * The private Render converts each pixel to HSV, adds the shift, converts back and keeps alpha.
 * Gray and black pixels get a -999 hue sentinel and zero saturation, so they come back gray.
 */
using System;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript: PaintDotNet.Effects.Effect
    {

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The amounts are copied into fields before the loop because the private Render reads
            // them per pixel instead of taking them as arguments.
            var token = (ThreeAmountsConfigToken)parameters;
            Amount1 = token.Amount1;
            Amount2 = token.Amount2;
            Amount3 = token.Amount3;

            // Only the slice of rois from startIndex up to startIndex+length-1 is rendered, so the
            // host can split the work across calls.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        /// <summary>
        /// Each multiplier ranges from 0 to 50 with a default of 10, so the hue shift built from
        /// them is never negative.
        /// </summary>
        public override EffectConfigDialog CreateConfigDialog()
        {
            var dialog = new ThreeAmountsConfigDialog();

            dialog.Text = "Hue Channeling multiply";
            dialog.Amount1Label = "By red multiplier";
            dialog.Amount1Minimum = 0;
            dialog.Amount1Maximum = 50;
            dialog.Amount1Default = 10;
            dialog.Amount2Label = "By green multiplier";
            dialog.Amount2Minimum = 0;
            dialog.Amount2Maximum = 50;
            dialog.Amount2Default = 10;
            dialog.Amount3Label = "By blue multiplier";
            dialog.Amount3Minimum = 0;
            dialog.Amount3Maximum = 50;
            dialog.Amount3Default = 10;

            
            return dialog;
        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            var roi = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            byte inR, inG, inB, A;
            double H=0, S=0, V=0;

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    //Convert starting RGB to HSV
                    inR = src[x, y].R;
                    inG = src[x, y].G;
                    inB = src[x, y].B;
                    A = src[x, y].A;
                    // After conversion, the hue is raised by each channel divided by 10, times its
                    // multiplier. The division is integer division, so each quotient is 0 to 25.
                    // For example, R=200 with multiplier 10 adds 200 degrees. The sum can pass
                    // 360, which ObnozoHSVtoRGB wraps.
                    ObnozoRGBtoHSV(inR, inG, inB, ref H, ref S, ref V);

                    //Shifts hue by each channel's tenths times its multiplier
                    H +=
                        inR / 10 * Amount1 +
                        inG / 10 * Amount2 +
                        inB / 10 * Amount3;


                    //Convert new hue to RGB
                    ObnozoHSVtoRGB(H, S, V, ref inR, ref inG, ref inB);

                    // FromBgra takes blue first, and alpha is copied from the source pixel
                    // unchanged.
                    ColorBgra cOut = ColorBgra.FromBgra(inB, inG, inR, A);
                    dst[x, y] = cOut;
                }
            }
        }

        //Convert HSV to RGB
        public void ObnozoHSVtoRGB(Double H, Double S, Double V, ref byte bR, ref byte bG, ref byte bB)
        {
            // By the time gray input reaches this test, its -999 sentinel has already been
            // shifted, so the zero saturation from ObnozoRGBtoHSV is what keeps such pixels gray.
            if (S == 0 || H == -999)
            {

                int iV = (int)(V * 255);
                byte x = (byte)iV;
                bR = x;
                bG = x;
                bB = x;
                return;
            }

            if (H >= 360.0)
                H = AngleConstrain(H);
            Double outR = V, outG = V, outB = V;
            // Example: H=90, S=1, V=1 gives sextant 1, remainder 0.5, p=0, q=0.5 and t=0.5. That
            // yields R=0.5, G=1, B=0, which becomes 127, 255, 0 after the cast below.
            Double f = global::System.Math.Floor(H / 60.0);
            Int32 IntKind = (Int32)f;
            Double remainder = (H / 60.0) - f;         // fractional part of h
            Double p = V * (1.0 - S);
            Double q = V * (1.0 - remainder * S);
            Double t = V * (1.0 - (1.0 - remainder) * S);

            if (IntKind == 0)
            {
                outR = V;
                outG = t;
                outB = p;
            }
            else if (IntKind == 1)
            {
                outR = q;
                outG = V;
                outB = p;
            }
            else if (IntKind == 2)
            {
                outR = p;
                outG = V;
                outB = t;
            }
            else if (IntKind == 3)
            {
                outR = p;
                outG = q;
                outB = V;
            }
            else if (IntKind == 4)
            {
                outR = t;
                outG = p;
                outB = V;
            }
            else if (IntKind == 5)
            {
                outR = V;
                outG = p;
                outB = q;
            }

            // Multiplying by 255 and casting truncates toward zero rather than rounding.
            int iR = (int)(outR * 255.0);
            int iG = (int)(outG * 255.0);
            int iB = (int)(outB * 255.0);
            bR = (byte)iR;
            bG = (byte)iG;
            bB = (byte)iB;
        }
        public void ObnozoRGBtoHSV(int R, int G, int B, ref Double outH, ref Double outS, ref Double outV)
        {

            // Channels are normalized to 0..1, so V is the largest channel and S is the spread
            // relative to it.
            Double r = R / 255.0;
            Double g = G / 255.0;
            Double b = B / 255.0;

            Double rgb_min = ObnozoMin3(r, g, b);
            Double rgb_max = ObnozoMax3(r, g, b);
            Double rgb_delta = rgb_max - rgb_min;

            outV = rgb_max;

            // A black pixel has no defined hue or saturation, so it gets the sentinel and zero
            // saturation, and the code returns before dividing by rgb_max.
            if (rgb_max == 0)
            {
                outH = -999;
                outS = 0;
                return;
            }

            outS = (rgb_delta) / rgb_max;

            // Equal channels mean gray: the delta is zero, so the hue formulas would divide by
            // zero.
            if (rgb_max == rgb_min)
            {
                outH = -999;
                return;
            }
            else if (r == rgb_max) outH = (g - b) / rgb_delta * 60;
            else if (g == rgb_max) outH = (2.0 + (b - r) / rgb_delta) * 60;
            else outH = (4.0 + (r - g) / rgb_delta) * 60;

            // The red-dominant formula can go negative. For example, r=1, g=0, b=0.5 gives
            // (0-0.5)/1*60 = -30, which is wrapped here to 330.
            if (outH < 0) outH = outH + 360.0;

        }

        //replacement for Math.Max command for 3 values and output largest value
        public double ObnozoMax3(double x, double y, double z)
        {
            // On a tie between x and y, the y-versus-z comparison decides the result.
            if (x > y)
            {
                if (x > z)
                {
                    return x;
                }
                else
                {
                    return z;
                }
            }
            else if (y > z)
            {

                return y;
            }
            return z;
        }

        //replacement for Math.Min command for 3 values and output Smallest value
        public double ObnozoMin3(double x, double y, double z)
        {
            if (x < y)
            {
                if (x < z)
                {
                    return x;
                }
                else
                {
                    return z;
                }
            }
            else if (y < z)
            {

                return y;
            }
            return z;
        }

        //Wraps a hue angle into the range 0 to 360 degrees
        public Double AngleConstrain(Double MyAngle)
        {
            if (MyAngle >= 360.0)
            {
                // Example: 725 becomes 725 - 2*360 = 5.
                MyAngle = MyAngle - (global::System.Math.Floor(MyAngle / 360) * 360.0);
            }
            // One 360 is added, so inputs from -360 up to 0 land in 0..360.
            if (MyAngle < 0.0)
            {
                MyAngle += 360.0;
            }
            return MyAngle;
        }
    }
}
