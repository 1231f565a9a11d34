namespace PaintDotNet.Effects {
    using System;
    using System.Drawing;
    using PaintDotNet;
    using PaintDotNet.Effects;
    
    public partial class UserScript : PaintDotNet.Effects.Effect {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = token.Amount1;
            this.Amount2 = token.Amount2;
            this.Amount3 = token.Amount3;
            // Only the rectangles from startIndex up to startIndex + length belong to this call.
            for (int i = startIndex; (i < (startIndex + length)); i = (i + 1)) {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        public override EffectConfigDialog CreateConfigDialog() {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Multiplo uniqua";
            dialog.Amount1Label = "Red multiplier";
            // Divisors start at 1, so the division never uses zero.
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
                for (int j = rect.Left; (j < rect.Right); j = (j + 1)) {
                    byte num8 = src[j, i].R;
                    byte num9 = src[j, i].G;
                    byte num10 = src[j, i].B;
                    byte num11 = src[j, i].A;
                    double x = num8;
                    double y = num9;
                    double d = num10;
                    double num15 = num11;
                    // Each channel is divided by its divisor, then passed through sine and scaled
                    // to 255. Example: channel 64 with divisor 32 gives sin(2) ≈ 0.909, about 232.
                    x = Math.Sin((double)(num8 / this.Amount1))*255;
                    y = Math.Sin((double)(num9 / this.Amount2))*255;
                    d = Math.Sin((double)(num10 / this.Amount3))*255;
                    // Sine goes negative for some inputs, and clamping turns those into 0.
                    // Example: 128 / 32 = 4, and sin(4) ≈ -0.757 becomes 0.
                    num8 = PaintDotNet.Utility.ClampToByte(x);
                    num9 = PaintDotNet.Utility.ClampToByte(y);
                    num10 = PaintDotNet.Utility.ClampToByte(d);
                    // Alpha is only clamped, so the source alpha passes through unchanged.
                    num11 = PaintDotNet.Utility.ClampToByte(num15);
                    // FromBgra takes blue, green, red, alpha in that order, so the red result goes
                    // third.
                    dst[j, i] = ColorBgra.FromBgra(num10, num9, num8, num11);
                }
            }
        }
    }
}
