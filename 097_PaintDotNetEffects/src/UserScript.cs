/*
 * Fills each selected pixel with a horizontal rainbow gradient. The host passes a token holding
 * three 0–255 amounts to the public Render, which copies them into fields. The private Render then
 * uses those fields as the starting red, green and blue of every row. CreateConfigDialog supplies
 * the dialog that produces the amounts. Only the color channels are replaced; alpha is kept from
 * the source.
 */
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The fields must be set before the loop because the private Render reads the starting
            // color from them, not from the token.
            ThreeAmountsConfigToken c = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = c.Amount1;
            this.Amount2 = c.Amount2;
            this.Amount3 = c.Amount3;
            // Only the rectangles from startIndex through startIndex+length-1 are drawn, so the
            // host can split rois across several calls.
            for (int i = startIndex; i < startIndex + length; i++)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        
        // Methods
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Rainbow";
            dialog.Amount1Label = "Red";
            dialog.Amount1Minimum = 0;
            dialog.Amount1Maximum = 255;
            // Defaults of 255, 0, 0 start each row at pure red, which is where phase 1 begins its
            // sweep.
            dialog.Amount1Default = 255;
            dialog.Amount2Label = "Green";
            dialog.Amount2Minimum = 0;
            dialog.Amount2Maximum = 255;
            dialog.Amount2Default = 0;
            dialog.Amount3Label = "Blue";
            dialog.Amount3Minimum = 0;
            dialog.Amount3Maximum = 255;
            dialog.Amount3Default = 0;
            return dialog;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Initialize variables
            PdnRegion selectedRegion = base.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selectionRoi = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int xHalf = ((selectionRoi.Right - selectionRoi.Left) / 2);
            int xOrigin = selectionRoi.Left;
            int yHalf = ((selectionRoi.Bottom - selectionRoi.Top) / 2);
            int yOrigin = selectionRoi.Top;
            ColorBgra primaryColor = base.EnvironmentParameters.PrimaryColor;
            ColorBgra secondaryColor = base.EnvironmentParameters.SecondaryColor;
            int brushWidth = base.EnvironmentParameters.BrushWidth;
            int phase = 1;
            // 1530 is six ramps of 255, so one full cycle spans roughly rect.Right pixels. For a
            // Right of 510 the step is 3, and each phase covers 85 pixels. Integer division gives
            // a step of 0 once Right exceeds 1530, which leaves the start color unchanged.
            int step = 1530/rect.Right;
            int r = this.Amount1;
            int g = this.Amount2;
            int b = this.Amount3;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    if (selectedRegion.IsVisible(x, y))
                    {
                        ColorBgra pixel = src[x, y];

                        // Reset per-row triplet
                        if (x == rect.Left)
                        {
                            // Resetting makes every row start from the chosen color. The reset
                            // sits inside the selection test, so it fires only when the row's
                            // leftmost pixel is selected.
                            phase = 1;
                            r = this.Amount1;
                            g = this.Amount2;
                            b = this.Amount3;
                        }

                        // Rainbow Algorithm
                        switch (phase)
                        {
                            // The phases raise green, lower red, raise blue, lower green, raise
                            // red and lower blue, then wrap back to 1. Each phase clamps its
                            // channel to 0–255 when it crosses a limit, so the byte casts below
                            // never wrap.
                            case 1:
                                g += step;
                                if (g > 255) { g = 255; phase = 2; }
                                break;
                            case 2:
                                r -= step;
                                if (r < 0) { r = 0; phase = 3; }
                                break;
                            case 3:
                                b += step;
                                if (b > 255) { b = 255; phase = 4; }
                                break;
                            case 4:
                                g -= step;
                                if (g < 0) { g = 0; phase = 5; }
                                break;
                            case 5:
                                r += step;
                                if (r > 255) { r = 255; phase = 6; }
                                break;
                            case 6:
                                b -= step;
                                if (b < 0) { b = 0; phase = 1; }
                                break;
                        }
                        // Alpha is left as copied from the source pixel.
                        pixel.R = (byte)r;
                        pixel.G = (byte)g;
                        pixel.B = (byte)b;
                        dst[x, y] = pixel;
                    }
                }
            }
        }
    }
}
