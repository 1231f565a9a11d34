/*
 * Pulls each pixel toward the palette's primary or secondary color, whichever it is nearer, on the
 * channels the user picks. The host calls the public Render with a config token. That Render
 * copies the three amounts into fields, so it must run before the private Render reads them. The
 * private Render measures each source pixel's distance to both palette colors and writes a
 * weighted blend into the destination.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect // Required Effect Interface
    {
        public override void Render(EffectConfigToken parameters, // Parameter block
            RenderArgs dstArgs, RenderArgs srcArgs, // Source and destination surfaces
            Rectangle[] rois, int startIndex, int length)
        {
            // The cast throws if the host passes a token of any other type.
            ThreeAmountsConfigToken woParams = (ThreeAmountsConfigToken)parameters;

            // Assign the effect parameters:
            Amount1 = woParams.Amount1;
            Amount2 = woParams.Amount2;
            Amount3 = woParams.Amount3;

            // Only the rectangles from startIndex through startIndex + length - 1 are processed,
            // so each call handles just its own slice of rois.
            for (int i = startIndex; i < startIndex + length; ++i)
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]); // Apply effect to each roi
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            // The ranges set here bound what Render sees: Steps from 0 to 256, the alpha flag 0 or
            // 1, and the channel choice 0 to 7.
            ThreeAmountsConfigDialog soForm = new ThreeAmountsConfigDialog ();
            // Caption - Temporary fills:
            soForm.Text = "From P to S simple";
            // Amount1 label
            soForm.Amount1Label = "Steps";
            // Amount1 minimum
            soForm.Amount1Minimum = 0;
            // Amount1 maximum
            soForm.Amount1Maximum = 256;
            // Amount1 default
            soForm.Amount1Default = 256;
            // Amount2 slider label
            soForm.Amount2Label = "Affect alpha?";
            // Amount2 minimum
            soForm.Amount2Minimum = 0;
            // Amount2 maximum
            soForm.Amount2Maximum = 1;
            // Amount2 default
            soForm.Amount2Default = 0;
            // Amount3 slider label
            soForm.Amount3Label = "Channel None/R/G/B/R+G/R+B/G+B/R+G+B" ;
            // Amount3 minimum
            soForm.Amount3Minimum = 0;
            // Amount3 maximum
            soForm.Amount3Maximum = 7;
            // Amount3 default
            soForm.Amount3Default = 7;

            return soForm;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            byte cR, cG, cB, cA;
            int di, ds;
            double primaryWeight, secondaryWeight;
            bool affectRedBool, affectGreenBool, affectBlueBool, affectAlphaBool;

            // Only the value 1 turns on alpha blending.
            if (Amount2 == 1) { affectAlphaBool = true; } else { affectAlphaBool= false;}

            // Each Amount3 value maps to the channel set in the dialog label's order, and any
            // value above 6 falls through to all three channels.
            if (Amount3 == 0) { affectRedBool = false ; affectGreenBool = false; affectBlueBool = false; }
            else if (Amount3 == 1) { affectRedBool = true ; affectGreenBool = false; affectBlueBool = false; }
            else if (Amount3 == 2) { affectRedBool = false ; affectGreenBool = true; affectBlueBool = false; }
            else if (Amount3 == 3) { affectRedBool = false ; affectGreenBool = false; affectBlueBool = true; }
            else if (Amount3 == 4) { affectRedBool = true ; affectGreenBool = true; affectBlueBool = false; }
            else if (Amount3 == 5) { affectRedBool = true ; affectGreenBool = false; affectBlueBool = true; }
            else if (Amount3 == 6) { affectRedBool = false ; affectGreenBool = true; affectBlueBool = true; }
            else { affectRedBool = true ; affectGreenBool = true; affectBlueBool = true; }

            // From P to S simple
            // For unpremultiplied surface, so alpha doesn't consider the extreme cases.

            var pR = base.EnvironmentParameters.PrimaryColor;
            var sR = base.EnvironmentParameters.SecondaryColor;

            byte pr, pg, pb, pa, sr, sg, sb, sa;
            pr = pR.R;
            pg = pR.G;
            pb = pR.B;
            pa = pR.A;

            sr = sR.R;
            sg = sR.G;
            sb = sR.B;
            sa = sR.A;

            ColorBgra cNew = ColorBgra.FromBgra(0, 0, 0, 255);

            for (int Y = rect.Top; Y < rect.Bottom; ++Y)

            {
                for (int X = rect.Left; X < rect.Right; ++X)
                {
                    cR = src[X, Y].R;
                    cG = src[X, Y].G;
                    cB = src[X, Y].B;
                    cA = src[X, Y].A;

                    // Starting from the source pixel means channels not selected below keep their
                    // source values.
                    cNew = ColorBgra.FromBgra(cB, cG, cR, cA);

                    // di and ds are sums of per-channel distances over R, G, B and A to the
                    // primary and secondary colors. NoLess makes each term non-negative, so the
                    // order of subtraction does not matter.
                    di = NoLess(cR - pr) + NoLess(cG - pg) + NoLess(pb - cB) + NoLess(cA - pa);
                    ds = NoLess(cR - sr) + NoLess(cG - sg) + NoLess(sb - cB) + NoLess(cA - sa);
                    // Each weight grows with the distance to the other color, so the nearer color
                    // gets more weight, and the +1 keeps the divisor above zero when the pixel
                    // matches both colors. Example: Amount1 256, di 0 and ds 100 give a
                    // primaryWeight of about 253 and a secondaryWeight of 0, so the channel lands
                    // near the primary value.
                    primaryWeight = Amount1 * ds / (di + ds + 1);
                    secondaryWeight = Amount1 * di / (di + ds + 1);
                    // With zero steps the source pixel is copied unchanged, and the divisions by
                    // Amount1 below never run.
                    if (Amount1 == 0) { dst[X, Y] = cNew; continue; }
                    // Dividing by Amount1 scales the weights back to fractions, and ClampToByte
                    // keeps the result within 0 to 255.
                    if (affectRedBool) { cNew.R = Utility.ClampToByte((primaryWeight * pr + secondaryWeight * sr) / Amount1); }
                    if (affectGreenBool) { cNew.G = Utility.ClampToByte((primaryWeight * pg + secondaryWeight * sg) / Amount1); }
                    if (affectBlueBool) { cNew.B = Utility.ClampToByte((primaryWeight * pb + secondaryWeight * sb) / Amount1); }
                    if (affectAlphaBool) { cNew.A = Utility.ClampToByte((primaryWeight * pa + secondaryWeight * sa) / Amount1); }
                    dst[X, Y] = cNew; // Change current pixel to cNew

                }
            }

        }

        /// <summary>
        /// Returns the absolute value. Callers pass differences of two bytes, so v stays within
        /// -255 to 255 and negating it cannot overflow.
        /// </summary>
        int NoLess(int v)
        {
            if (v < 0) { v = -v; }
            return v;
        }
    }
}
