/*
 * Paint.NET effect that sets each pixel's red, green and blue to its x, y and x+y coordinates
 * modulo three user amounts, keeping the source alpha. The public Render copies the amounts from
 * the config token into fields, then passes each requested rectangle to the private Render, which
 * reads those fields.
 */
namespace PaintDotNet.Effects
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The fields must be set before the loop, because the per-rectangle Render reads them,
            // not the token.
            var cfgToken = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = cfgToken.Amount1;
            this.Amount2 = cfgToken.Amount2;
            this.Amount3 = cfgToken.Amount3;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            var dlg = new ThreeAmountsConfigDialog();

            dlg.Text = "ColorModulo";

            dlg.Amount1Label = "Red  (1,256,dft=128)";
            // A minimum of 1 avoids modulo by zero, and a maximum of 256 keeps every remainder at
            // or below 255, so the byte casts never wrap.
            dlg.Amount1Minimum = 1;
            dlg.Amount1Maximum = 256;
            dlg.Amount1Default = 256;

            dlg.Amount2Label = "Green(1,256,dft=128)";
            dlg.Amount2Minimum = 1;
            dlg.Amount2Maximum = 256;
            dlg.Amount2Default = 256;

            dlg.Amount3Label = "Blue (1,256,dft=128)";
            dlg.Amount3Minimum = 1;
            dlg.Amount3Maximum = 256;
            dlg.Amount3Default = 256;
            return dlg;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // Starting from the source pixel keeps its alpha.
                    var c = src[x, y];

                    c.R = (byte)(x % this.Amount1);
                    c.G = (byte)(y % this.Amount2);
                    // Example: x=10, y=5, Amount3=8 gives B=15%8=7, and an amount of 1 always
                    // gives 0.
                    c.B = (byte)((x + y) % this.Amount3);
                    dst[x, y] = c;
                }
            }
        }
    }
}
