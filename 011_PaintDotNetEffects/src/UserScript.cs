/*
 * Changes only each pixel's alpha and copies red, green and blue unchanged. The public Render
 * stores the three slider values from the token in fields, then runs the private Render over its
 * slice of regions. Alpha is offset, scaled and then given contrast, clamped between steps.
 * CreateConfigDialog sets each slider's range and default.
 */
using PaintDotNet.Effects;
using PaintDotNet;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects

{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,
                                    Rectangle[] rois, int startIndex, int length)
        {
            // The cast throws InvalidCastException if the token is of another type.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            Amount1 = token.Amount1;
            Amount2 = token.Amount2;
            Amount3 = token.Amount3;

            // Handles only the rois entries from startIndex through startIndex + length - 1.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog Settings = new ThreeAmountsConfigDialog();
            Settings.Text = "Alpha works";

            Settings.Amount1Label = "Substract/Add";
            Settings.Amount1Minimum = -255;
            Settings.Amount1Maximum = 255;
            Settings.Amount1Default = 0;

            Settings.Amount2Label = "Percentage";
            Settings.Amount2Minimum = 0;
            Settings.Amount2Maximum = 200;
            Settings.Amount2Default = 100;

            Settings.Amount3Label = "Contrast";
            Settings.Amount3Minimum = -100;
            Settings.Amount3Maximum = 400;
            Settings.Amount3Default = 0;

            return (EffectConfigDialog)Settings;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    byte sr = src[x, y].R;
                    byte sg = src[x, y].G;
                    byte sb = src[x, y].B;
                    byte sa = src[x, y].A;
                    int dummy;
                    dummy = sa;
                    // Clamping here keeps the offset result within 0 to 255 before scaling.
                    dummy += Amount1; // add
                    if (dummy > 255) dummy = 255;
                    if (dummy < 0) dummy = 0;
                    // Integer percent scaling: alpha 200 at 150 gives 300, clamped to 255.
                    dummy = (dummy * Amount2) / 100; // multiply
                    if (dummy > 255) dummy = 255;
                    // Pushes alpha away from 128, or toward it when Amount3 is negative: alpha 200
                    // at 50 gives (72 * 50) / 100 = 36, so 236.
                    int cont = ((dummy - 128) * Amount3 / 100);
                    dummy += cont;
                    if (dummy > 255) dummy = 255;
                    if (dummy < 0) dummy = 0;
                    sa = (byte)dummy;
                    // FromBgra takes blue, green, red, then alpha.
                    dst[x, y] = ColorBgra.FromBgra(sb, sg, sr, sa);
                }
            }
        }
    }
}
