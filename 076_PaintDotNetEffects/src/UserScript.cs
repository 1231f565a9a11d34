/*
 * Scales the red, green and blue channels of each selected pixel by three whole-number factors,
 * clamped at 255, and writes the result to the destination. CreateConfigDialog offers those
 * factors in the range 0 to 10. The public Render copies them from the token into Amount1 to
 * Amount3, then calls the private Render once for each rectangle in its slice.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken ra_parameters = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = ra_parameters.Amount1;
            this.Amount2 = ra_parameters.Amount2;
            this.Amount3 = ra_parameters.Amount3;
            // Only rois from startIndex up to startIndex + length are processed, so each call
            // handles just its own share of rectangles.
            for (int i = startIndex; i < startIndex + length; i++)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        public UserScript() : base("FlySwatter", null, "Adjustment", true) { }
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog ThreeAmountsConfigDialog = new ThreeAmountsConfigDialog();
            ThreeAmountsConfigDialog.Text = "FlySwatter";
            ThreeAmountsConfigDialog.Amount1Label = "Red Intensity";
            ThreeAmountsConfigDialog.Amount1Minimum = 0;
            ThreeAmountsConfigDialog.Amount1Maximum = 10;
            ThreeAmountsConfigDialog.Amount1Default = 2;
            ThreeAmountsConfigDialog.Amount2Label = "Green Intensity";
            ThreeAmountsConfigDialog.Amount2Minimum = 0;
            ThreeAmountsConfigDialog.Amount2Maximum = 10;
            ThreeAmountsConfigDialog.Amount2Default = 0;
            ThreeAmountsConfigDialog.Amount3Label = "Blue Intensity";
            ThreeAmountsConfigDialog.Amount3Minimum = 0;
            ThreeAmountsConfigDialog.Amount3Maximum = 10;
            ThreeAmountsConfigDialog.Amount3Default = 0;
            return ThreeAmountsConfigDialog;

        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // The selection is fetched once per rectangle. Pixels outside it are skipped, so dst
            // keeps whatever it already held there.
            PdnRegion dx = base.EnvironmentParameters.GetSelection(src.Bounds);
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    if (dx.IsVisible((float)x, (float)y))
                    {
                        ColorBgra pixel = src[x, y];
                        // The product is computed as an int before clamping. For example, R 100 ×
                        // 2 gives 200, R 200 × 2 gives 400 and is clamped to 255, and a factor of
                        // 0 zeroes the channel.
                        pixel.R = (byte)System.Math.Min(255, pixel.R * (byte)Amount1);
                        pixel.G = (byte)System.Math.Min(255, pixel.G * (byte)Amount2);
                        pixel.B = (byte)System.Math.Min(255, pixel.B * (byte)Amount3);
                        // Alpha is copied from src unchanged.
                        dst[x, y] = pixel;
                    }
                }
            }
        }
    }
}
