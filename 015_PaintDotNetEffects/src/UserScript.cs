/*
 * Scales the red, green and blue channels of the source by separate percentages and writes the
 * result to the destination, keeping alpha. The public Render copies the three amounts from the
 * configuration token into instance fields, and the private Render reads those fields for each
 * rectangle, so the copy must come first. A negative amount scales by its magnitude and then
 * inverts that channel.
 */
using System.Drawing;
using PaintDotNet;
namespace PaintDotNet.Effects
{
    public partial class UserScript:Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = token.Amount1;
            this.Amount2 = token.Amount2;
            this.Amount3 = token.Amount3;
            // Renders only the rectangles rois[startIndex] through rois[startIndex + length - 1].
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Color Percentage+";
            dialog.Amount1Label = "Red";
            // Each channel accepts -200 to 300 percent and defaults to 100, which leaves the
            // channel unchanged because x * 100 / 100 equals x.
            dialog.Amount1Minimum = -200;
            dialog.Amount1Maximum = 300;
            dialog.Amount1Default = 100;
            dialog.Amount2Label = "Green";
            dialog.Amount2Minimum = -200;
            dialog.Amount2Maximum = 300;
            dialog.Amount2Default = 100;
            dialog.Amount3Label = "Blue";
            dialog.Amount3Minimum = -200;
            dialog.Amount3Maximum = 300;
            dialog.Amount3Default = 100;
            return dialog;
        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // The magnitudes are computed once per rectangle, and the sign is applied per pixel
            // below.
            int Amount1Absolute;
            int Amount2Absolute;
            int Amount3Absolute;
            if (this.Amount1 < 0)
            {
                Amount1Absolute = 0-this.Amount1;
            }
            else
            {
                Amount1Absolute = this.Amount1;
            }
            if (this.Amount2 < 0)
            {
                Amount2Absolute = 0-this.Amount2;
            }
            else
            {
                Amount2Absolute = this.Amount2;
            }
            if (this.Amount3 < 0)
            {
                Amount3Absolute = 0-this.Amount3;
            }
            else
            {
                Amount3Absolute = this.Amount3;
            }
            for (int i = rect.Top; i < rect.Bottom; i++)
            {
                for (int j = rect.Left; j < rect.Right; j++)
                {
                    byte r = 0, g = 0, b = 0, alpha;
                    r = g = b = 255;
                    alpha = src[j,i].A;
                    // Integer division truncates, and ClampToByte caps overflow. With amount 300,
                    // a red of 100 gives 300, which is stored as 255.
                    r = Utility.ClampToByte(src[j,i].R * Amount1Absolute / 100);
                    g = Utility.ClampToByte(src[j,i].G * Amount2Absolute / 100);
                    b = Utility.ClampToByte(src[j,i].B * Amount3Absolute / 100);
                    // Inversion happens after scaling. Red 200 with amount -50 gives 200 * 50 /
                    // 100 = 100, then 255 - 100 = 155.
                    if (this.Amount1 < 0)
                    {
                        r = (byte)(255 - r);
                    }
                    if (this.Amount2 < 0)
                    {
                        g = (byte)(255 - g);
                    }
                    if (this.Amount3 < 0)
                    {
                        b = (byte)(255 - b);
                    }
                    // FromBgra takes blue first, so the channels are passed in reverse RGB order.
                    dst[j,i] = ColorBgra.FromBgra(b, g, r, alpha);
                }
            }
        }
    }
}
