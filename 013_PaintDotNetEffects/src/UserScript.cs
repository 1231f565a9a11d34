/*
 * Moves one colour channel, or all four, of each pixel by an X and Y offset, wrapping around
 * inside the selection's bounding rectangle. The dialog collects the channel choice and two
 * offsets. The public Render copies them from the token into the Amount fields, then passes each
 * assigned rectangle to the private Render, which reads those fields for every pixel.
 */
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.Rendering;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken args = (ThreeAmountsConfigToken)parameters;

            Amount1 = args.Amount1;
            Amount2 = args.Amount2;
            Amount3 = args.Amount3;

            // Only rois[startIndex] through rois[startIndex + length - 1] are drawn in this call.
            for (int i = startIndex; i < startIndex + length; i++)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }

        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog d = new ThreeAmountsConfigDialog();

            d.Text = "Channel Shift";
            d.Amount1Label = "Channel (R/G/B/A/All)";
            d.Amount1Minimum = 1;
            d.Amount1Maximum = 5;
            d.Amount1Default = 5;

            d.Amount2Label = "X Shift";
            d.Amount2Minimum = -4096;
            d.Amount2Maximum = 4096;
            d.Amount2Default = 0;

            d.Amount3Label = "Y Shift";
            d.Amount3Minimum = -4096;
            d.Amount3Maximum = 4096;
            d.Amount3Default = 0;

            return d;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            byte r, g, b, a;
            int x, y;

            // The wrap region is the selection's bounding box, not its exact shape.
            Rectangle sel = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            for (int j = rect.Top; j < rect.Bottom; j++)
            {
                for (int i = rect.Left; i < rect.Right; i++)
                {

                    // Reading from the pixel minus the shift moves content by (+Amount2,
                    // +Amount3), and the loops below wrap it. For example, if sel spans columns 0
                    // to 99, i=10 and Amount2=30, then x=-30, i+x=-20, and adding 100 gives column
                    // 80.
                    x = -Amount2; y = -Amount3;

                    // Channels that are not chosen keep this pixel's own source values.
                    r = src[i, j].R;
                    g = src[i, j].G;
                    b = src[i, j].B;
                    a = src[i, j].A;

                    while (i + x > sel.Right - 1) x = x - sel.Width;
                    while (j + y > sel.Bottom - 1) y = y - sel.Height;
                    while (i + x < sel.Left) x = x + sel.Width;
                    while (j + y < sel.Top) y = y + sel.Height;

                    // Both sides of the XOR cannot be true together, so each test passes when
                    // Amount1 names that channel or is 5, meaning all channels.
                    if (Amount1 == 1 ^ Amount1 == 5)
                        r = src.GetBilinearSample((float)(i + x),(float)(j + y)).R;

                    if (Amount1 == 2 ^ Amount1 == 5)
                        g = src.GetBilinearSample((float)(i + x), (float)(j + y)).G;

                    if (Amount1 == 3 ^ Amount1 == 5)
                        b = src.GetBilinearSample((float)(i + x), (float)(j + y)).B;

                    if (Amount1 == 4 ^ Amount1 == 5)
                        a = src.GetBilinearSample((float)(i + x), (float)(j + y)).A;

                    dst[i, j] = ColorBgra.FromBgra(b, g, r, a);

                }
            }
        }
    }
}
