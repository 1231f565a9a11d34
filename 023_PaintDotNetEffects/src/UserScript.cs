/*
 * Recolors each pixel as a blend of the primary and secondary palette colors, weighted by how far
 * the pixel lies from each. The public Render copies the three dialog amounts into
 * Amount1..Amount3, which the per-rectangle Render reads, so they must be set first.
 */
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects {
    public partial class UserScript : Effect {

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length) {
            ThreeAmountsConfigToken etoken = (ThreeAmountsConfigToken)parameters;

            Amount1 = etoken.Amount1;
            Amount2 = etoken.Amount2;
            Amount3 = etoken.Amount3;

            // Renders only the rectangles from startIndex through startIndex + length - 1, so each
            // call covers its own slice of rois.
            for (int i = startIndex; i < (startIndex + length); ++i) {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog() {
            ThreeAmountsConfigDialog etd = new ThreeAmountsConfigDialog();

            etd.Text = "PS Mega";

            etd.Amount1Label = "Primary color multiplier";
            etd.Amount1Minimum = 0;
            etd.Amount1Maximum = 500;
            etd.Amount1Default = 100;

            etd.Amount2Label = "Secondary color multiplier";
            etd.Amount2Minimum = 0;
            etd.Amount2Maximum = 500;
            etd.Amount2Default = 10;

            etd.Amount3Label = "Dividier";
            etd.Amount3Minimum = 0;
            etd.Amount3Maximum = 500;
            etd.Amount3Default = 50;

            return etd;
        }


        void Render(Surface dst, Surface src, Rectangle rect) {
            byte r, g, b, a, rn1, gn1, bn1, an1, rn2, gn2, bn2, an2;
            int d1, d2;
            double m1, m2;
            bool ur, ug, ub, ua;

            // Only alpha is switched off, so every output pixel keeps the alpha of 255 set on rnew
            // below.
            ur = ug = ub = true;
            ua = false;

            ColorBgra primcolor = EnvironmentParameters.PrimaryColor;
            ColorBgra seccolor = EnvironmentParameters.SecondaryColor;

            rn1 = primcolor.R;
            gn1 = primcolor.G;
            bn1 = primcolor.B;
            an1 = primcolor.A;

            rn2 = seccolor.R;
            gn2 = seccolor.G;
            bn2 = seccolor.B;
            an2 = seccolor.A;

            ColorBgra rnew = ColorBgra.FromBgra(0, 0, 0, 255);

            for (int y = rect.Top; y < rect.Bottom; ++y) {
            	for (int x = rect.Left; x < rect.Right; ++x) {
                    r = src[x, y].R;
                    g = src[x, y].G;
                    b = src[x, y].B;
                    a = src[x, y].A;
                    // Each distance is the sum of the absolute channel differences. The order of
                    // bn1 - b is reversed from the other terms, but NoLess makes that irrelevant.
                    d1 = NoLess(r - rn1) + NoLess(g - gn1) + NoLess(bn1 - b) + NoLess(a - an1);
                    d2 = NoLess(r - rn2) + NoLess(g - gn2) + NoLess(b - bn2) + NoLess(a - an2);
                    // A pixel matching both colors would divide by zero, so it gets equal weights.
                    if (d1 + d2 == 0)
                        d1 = d2 = 1;
                    // The weights grow with distance. For a pixel equal to the primary, d1 is 0,
                    // so m1 is 0 and m2 equals Amount2. With the defaults (10 and 50), a secondary
                    // red of 200 becomes 10 * 200 / 50 = 40.
                    m1 = Amount1 * d1 / (d1 + d2);
                    m2 = Amount2 * d2 / (d1 + d2);

                    if (ur)
                        rnew.R = Utility.ClampToByte((m1 * rn1 + m2 * rn2)/Amount3);
                    if (ug)
                        rnew.G = Utility.ClampToByte((m1 * gn1 + m2 * gn2)/Amount3);
                    if (ub)
                        rnew.B = Utility.ClampToByte((m1 * bn1 + m2 * bn2)/Amount3);
                    if (ua)
                        rnew.A = Utility.ClampToByte((m1 * an1 + m2 * an2)/Amount3);
                    
                    dst[x, y] = rnew;
                }
            }
        }

        /// <summary>
        /// Returns the absolute value of v.
        /// </summary>
        int NoLess(int v) {
        	if (v < 0)
            	v = -v;

            return v;
        }
    }
}
