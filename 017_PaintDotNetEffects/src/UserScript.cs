/*
 * Remaps each pixel's chosen color channels, and optionally alpha, onto a blend of the primary and
 * secondary colors. The public Render copies the dialog's three amounts from the token and then
 * calls the private Render once for each rectangle in its slice of rois. The private Render turns
 * Amount2 and Amount3 into channel flags, then blends each selected channel separately. Pixels
 * outside the given rectangles are not touched.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript
        : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The cast throws unless parameters is a ThreeAmountsConfigToken. The amounts must be
            // copied before the loop, because the per-rectangle Render reads them rather than the
            // token.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            Amount1 = token.Amount1;
            Amount2 = token.Amount2;
            Amount3 = token.Amount3;

            // Invoke the 'Render' method which does the actual work, for each render rectangle.
            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// The dialog keeps Amount1 at 1 or more, so the later divisions by Amount1 stay defined.
        /// Amount2 works as an on/off switch, and Amount3 as an index into the channel list in its
        /// label.
        /// </summary>
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog configDialog = new ThreeAmountsConfigDialog();
            configDialog.Text = "From P to S";
            configDialog.Amount1Label = "Number of steps";              // 'Amount1' configuration settings.
            configDialog.Amount1Minimum = 1;
            configDialog.Amount1Maximum = 255;
            configDialog.Amount1Default = 255;
            configDialog.Amount2Label = "Affect alpha?";                // 'Amount2' configuration settings.
            configDialog.Amount2Minimum = 0;
            configDialog.Amount2Maximum = 1;
            configDialog.Amount2Default = 0;
            configDialog.Amount3Label = "Channel None/R/G/B/R+G/R+B/G+B/R+G+B";            // 'Amount3' configuration settings.
            configDialog.Amount3Minimum = 0;
            configDialog.Amount3Maximum = 7;
            configDialog.Amount3Default = 7;
            return configDialog;
        }

        void Render(Surface dst, Surface src, Rectangle rect)
        {
            bool halpha;
            bool hr;
            bool hg;
            bool hb;
            // Alpha is recomputed only when Amount2 is exactly 1.
            if (Amount2 == 1)
            { halpha = true; }
            else { halpha = false; }

            // The Amount3 values follow the order of the dialog label: 0 none, 1 to 3 a single
            // channel, 4 to 6 pairs.
            if (Amount3 == 0)
            {
                hr = false;
                hg = false;
                hb = false;
            }
            else if (Amount3 == 1)
            {
                hr = true;
                hg = false;
                hb = false;
            }
            else if (Amount3 == 2)
            {
                hr = false;
                hg = true;
                hb = false;
            }
            else if (Amount3 == 3)
            {
                hr = false;
                hg = false;
                hb = true;
            }
            else if (Amount3 == 4)
            {
                hr = true;
                hg = true;
                hb = false;
            }
            else if (Amount3 == 5)
            {
                hr = true;
                hg = false;
                hb = true;
            }
            else if (Amount3 == 6)
            {
                hr = false;
                hg = true;
                hb = true;
            }
            else
            {
                // Any value outside 0 to 6, including the default 7, selects all three channels.
                hr = true;
                hg = true;
                hb = true;
            }

            // The primary color gives the low end of the blend (the min values) and the secondary
            // color gives the high end (the max values).
            ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;
            ColorBgra SecondaryColor = EnvironmentParameters.SecondaryColor;
            ColorBgra CurrentPixel = ColorBgra.FromBgra(0, 0, 0, 255);
            byte srcr;
            byte srcg;
            byte srcb;
            byte srca;
            byte minr = PrimaryColor.R;
            byte ming = PrimaryColor.G;
            byte minb = PrimaryColor.B;
            byte mina = PrimaryColor.A;
            byte maxr = SecondaryColor.R;
            byte maxg = SecondaryColor.G;
            byte maxb = SecondaryColor.B;
            byte maxa = SecondaryColor.A;

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    srcr = src[x, y].R;
                    srcg = src[x, y].G;
                    srcb = src[x, y].B;
                    srca = src[x, y].A;
                    // Starting from a copy of the source pixel lets channels that are not selected
                    // pass through unchanged.
                    CurrentPixel = ColorBgra.FromBgra(srcb, srcg, srcr, srca);
                    // Each pair of weights is the channel's distance to the opposite endpoint,
                    // scaled to Amount1 steps over the summed distances. Example: primary 0,
                    // secondary 255, source 100, Amount1 255 gives mdr = 255*154/257 = 152 and mds
                    // = 255*101/257 = 100.
                    int mdr = Amount1 * NoLess(srcr - maxr + 1) / (NoLess(srcr - minr) + NoLess(srcr - maxr) + 2);
                    int mdg = Amount1 * NoLess(srcg - maxg + 1) / (NoLess(srcg - ming) + NoLess(srcg - maxg) + 2);
                    int mdb = Amount1 * NoLess(srcb - maxb + 1) / (NoLess(srcb - minb) + NoLess(srcb - maxb) + 2);
                    int mda = Amount1 * NoLess(srca - maxa + 1) / (NoLess(srca - mina) + NoLess(srca - maxa) + 2);
                    int mds = Amount1 * NoLess(srcr - minr + 1) / (NoLess(srcr - minr) + NoLess(srcr - maxr) + 2);
                    int mdg2 = Amount1 * NoLess(srcg - ming + 1) / (NoLess(srcg - ming) + NoLess(srcg - maxg) + 2);
                    int mdb2 = Amount1 * NoLess(srcb - minb + 1) / (NoLess(srcb - minb) + NoLess(srcb - maxb) + 2);
                    int mda2 = Amount1 * NoLess(srca - mina + 1) / (NoLess(srca - mina) + NoLess(srca - maxa) + 2);
                    // Continuing the example: (152*0 + 100*255)/255 = 100. Integer division
                    // quantizes the result. With Amount1 = 2, the weights become 1 and 0, so R
                    // falls to 0.
                    if (hr) { CurrentPixel.R = Utility.ClampToByte((mdr * minr + mds * maxr) / Amount1); }
                    if (hg) { CurrentPixel.G = Utility.ClampToByte((mdg * ming + mdg2 * maxg) / Amount1); }
                    if (hb) { CurrentPixel.B = Utility.ClampToByte((mdb * minb + mdb2 * maxb) / Amount1); }
                    if (halpha) { CurrentPixel.A = Utility.ClampToByte((mda * mina + mda2 * maxa) / Amount1); }
                    dst[x, y] = CurrentPixel;
                }
            }
        }
        /// <summary>
        /// Returns the absolute value. The weight formulas use it as the distance between a channel
        /// and an endpoint.
        /// </summary>
        int NoLess(int v)
        {
            if (v < 0)
            {
                v = -v;
            }
            return v;
        }
    }
}
