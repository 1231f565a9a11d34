/*
 * Runs each pixel's red, green and blue through a sine wave, dividing each channel by its own
 * user-set amount, and leaves alpha unchanged. Paint.NET calls the public Render with the dialog's
 * token. That method copies the three amounts into fields, then runs the private Render over each
 * assigned rectangle, reading the source surface and writing the destination.
 */
namespace PaintDotNet.Effects {
    using System;
    using System.Drawing;
    using PaintDotNet;
    using PaintDotNet.Effects;
    
    public partial class UserScript : PaintDotNet.Effects.Effect {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The amounts must be stored before the loop, because the private Render reads them
            // from fields, not from the token.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = token.Amount1;
            this.Amount2 = token.Amount2;
            this.Amount3 = token.Amount3;
            // Handles only rois[startIndex] through rois[startIndex + length - 1].
            for (int i = startIndex; (i < (startIndex + length)); i = (i + 1)) {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        public override EffectConfigDialog CreateConfigDialog() {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Multiplo uniqua";
            dialog.Amount1Label = "Red multiplier";
            // A minimum of 1 keeps each divisor used in Render from being zero.
            dialog.Amount1Minimum = 1;
            dialog.Amount1Maximum = 128;
            dialog.Amount1Default = 32;
            dialog.Amount2Label = "Green multiplier";
            dialog.Amount2Minimum = 1;
            dialog.Amount2Maximum = 128;
            dialog.Amount2Default = 32;
            dialog.Amount3Label = "Blue multiplier";
            dialog.Amount3Minimum = 1;
            dialog.Amount3Maximum = 128;
            dialog.Amount3Default = 32;
            return dialog;
        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            for (int i = rect.Top; (i < rect.Bottom); i = (i + 1)) {
                // Surface indexers take x (j) first, then y (i).
                for (int j = rect.Left; (j < rect.Right); j = (j + 1)) {
                    byte r = src[j, i].R;
                    byte g = src[j, i].G;
                    byte b = src[j, i].B;
                    byte a = src[j, i].A;
                    double red = r;
                    double green = g;
                    double blue = b;
                    double alpha = a;
                    // The cast applies to the quotient, after the division. Negative sine values
                    // become negative results, which ClampToByte turns into 0.
                    red = Math.Sin((double)(r / this.Amount1))*255;
                    green = Math.Sin((double)(g / this.Amount2))*255;
                    blue = Math.Sin((double)(b / this.Amount3))*255;
                    r = PaintDotNet.Utility.ClampToByte(red);
                    g = PaintDotNet.Utility.ClampToByte(green);
                    b = PaintDotNet.Utility.ClampToByte(blue);
                    // Clamping a byte-range value leaves alpha unchanged.
                    a = PaintDotNet.Utility.ClampToByte(alpha);
                    // FromBgra takes blue first, so the channel arguments run in reverse RGB
                    // order.
                    dst[j, i] = ColorBgra.FromBgra(b, g, r, a);
                }
            }
        }
    }
}
