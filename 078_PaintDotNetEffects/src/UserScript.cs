/*
 * Generates a colour pattern from pixel positions and three user amounts. The public Render copies
 * the amounts from the dialog's token and then renders each requested rectangle. For each pixel,
 * the private Render turns a scaled, offset position into a polar radius and angle, and Func maps
 * those to a colour through phase-shifted sines.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public unsafe override void Render(EffectConfigToken parameters,
                                           RenderArgs dstArgs,
                                           RenderArgs srcArgs,
                                           Rectangle[] rois,
                                           int startIndex,
                                           int length)
        {
            // The amounts must be set before the loop, because the private Render and Func read
            // them rather than the token.
            ThreeAmountsConfigToken configToken = (ThreeAmountsConfigToken)parameters;
            Amount1 = configToken.Amount1;
            Amount2 = configToken.Amount2;
            Amount3 = configToken.Amount3;

            // Handles only rois[startIndex] through rois[startIndex + length - 1].
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public unsafe override EffectConfigDialog CreateConfigDialog()
        {
            var dlg = new ThreeAmountsConfigDialog
            {
                Text = "Nebulous",
                Amount1Label = "X factor",
                Amount1Minimum = -200,
                Amount1Maximum = 200,
                Amount1Default = 20,
                Amount2Label = "Y factor",
                Amount2Minimum = -200,
                Amount2Maximum = 200,
                Amount2Default = 20,
                Amount3Label = "Ray Factor",
                Amount3Minimum = -200,
                Amount3Maximum = 200,
                Amount3Default = 0
            };
            return dlg;
        }

        unsafe void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Slider values are tenths, so 20 gives a factor of 2.0.
            double xFactor = Amount1 / 10.0;
            double yFactor = Amount2 / 10.0;

            int width = dst.Width;
            int height = dst.Height;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                ColorBgra* dstPtr = dst.GetPointAddress(rect.Left, y);

                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // With a factor of 2, x = 100 and width 400, dx = 200 - 400 = -200; the int
                    // cast truncates toward zero.
                    int dx = (int)(xFactor * (x) - width);
                    int dy = (int)(yFactor * (y) - height);

                    *dstPtr = Func(System.Math.Sqrt((double)dx*dx+(double)dy*dy),System.Math.Atan2(dy,dx));

                    dstPtr++;
                }
            }
        }
        ColorBgra Func(double r, double t)
        {
            r/=100;
            // The angle is bent by the radius, and Amount3 adds Amount3/100 to the pi multiplier.
            t = (System.Math.Sin(t)*System.Math.Cos(r)*(System.Math.PI+Amount3/100.0));

            // FromBgr takes blue, green, red in that order, so the channels use phases 0, pi/2 and
            // pi; 128 ± 127 keeps each value within 1..255 before clamping.
            return ColorBgra.FromBgr(Utility.ClampToByte(128 + 127 * System.Math.Sin(r + t)), Utility.ClampToByte(128 + 127 * System.Math.Sin(System.Math.PI / 2 + r + t)), Utility.ClampToByte(128 + 127 * System.Math.Sin(2 * System.Math.PI / 2 + r + t)));
        }
    }
}
