/*
 * Fills each requested rectangle with a grey pattern computed only from pixel coordinates, so
 * source pixels are never read. The public Render copies the three amounts from the config token
 * into fields before drawing, and the private Render reads those fields. For each pixel, perTwo
 * tests an XOR sum of the coordinates to choose which coordinate is negated before the grey level
 * is computed.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript
        : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,
                                   Rectangle[] rois, int startIndex, int length)
        {
            // The amounts must be stored first, because the private Render reads these fields
            // rather than taking arguments.
            ThreeAmountsConfigToken parms = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = parms.Amount1;
            this.Amount2 = parms.Amount2;
            this.Amount3 = parms.Amount3;
            for (int i = startIndex; i < startIndex + length; ++i) 
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Render-Quadro inverto";
            dialog.Amount1Label = "First value";
            dialog.Amount1Minimum = 0;
            dialog.Amount1Maximum = 255;
            dialog.Amount1Default = 8;
            dialog.Amount2Label = "Second value";
            dialog.Amount2Minimum = 0;
            dialog.Amount2Maximum = 255;
            dialog.Amount2Default = 8;
            dialog.Amount3Label = "Third value";
            dialog.Amount3Minimum = 0;
            // With a third value of 128 or more, mod never wraps a byte value, so the test reduces
            // to value <= Amount3.
            dialog.Amount3Maximum = 180;
            dialog.Amount3Default = 128;

            return dialog;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    byte t;
                    // With x=3, y=5 and the first two values at 8, the sum is 11+13=24, and 24 <=
                    // 128 makes perTwo true. The else branch then yields -11+13=2.
                    if (perTwo((byte)((x ^ Amount1) + (y ^ Amount2)), Amount3) != true)
                    {
                        t = (byte)((x ^ Amount1) + ((-y) ^ Amount2));
                    }
                    else
                    {
                        t = (byte)(((-x) ^ Amount1) + (y ^ Amount2));
                    }

                    dst[x, y] = ColorBgra.FromBgr(t, t, t);
                }
            }
        }

        private int mod(double number1, double number2)
        {
            // The quotient minus its truncation leaves the fraction, and that times number2 is the
            // remainder. For example, mod(300,256) gives 0.171875*256=44.
            int d1 = (int)(number1 / number2);
            double d = number1 / number2;

            return (int)System.Math.Round((d - d1) * number2);
        }

        private bool perTwo(int value, int dividier)
        {
            int val = mod(value, dividier * 2);
            // Values in the lower half of each period of twice dividier, boundary included, count
            // as true.
            if (val <= dividier)
            {
                return true;
            }
            return false;
        }
    }
}
