/*
 * A Paint.NET effect that softens the edges of shapes in a layer with transparency. Each render
 * call copies the three dialog amounts into fields. It then walks every pixel of each given
 * rectangle that lies in the selection. A pixel that is fully transparent, or has a fully
 * transparent direct neighbour, gets a colour averaged from its non-transparent neighbours and an
 * alpha that grows with how many of them there are. Other selected pixels are copied unchanged.
 */
using PaintDotNet;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken mpParameters = (ThreeAmountsConfigToken)parameters;

            // The amounts are stored in fields because the per-rectangle Render and
            // getAveragePixel read them from there, not from the token.
            this.Amount1 = mpParameters.Amount1;
            this.Amount2 = mpParameters.Amount2;
            this.Amount3 = mpParameters.Amount3;

            // This call renders only the rois entries from startIndex for length entries, and each
            // rectangle is handled on its own.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog configDialog = new ThreeAmountsConfigDialog();
            configDialog.Text = "Antialias";
            configDialog.Amount1Label = "Amount";
            // Amount sets the sample window: 5 gives a 3×3 window and 50 a 49×49 one (see
            // getAveragePixel).
            configDialog.Amount1Minimum = 5;
            configDialog.Amount1Maximum = 50;
            configDialog.Amount1Default = 5;
            configDialog.Amount2Label = "Strength";
            configDialog.Amount2Minimum = 0;
            configDialog.Amount2Maximum = 1000;
            // Strength enters the alpha formula as (1000 - Strength) / 5, so the default 980 gives
            // a divisor of 4.
            configDialog.Amount2Default = 980;
            configDialog.Amount3Label = "Soft Outline                          None";
            configDialog.Amount3Minimum = 0;
            // Soft Outline is an on/off switch, and 0 turns on the extra count in getAveragePixel.
            configDialog.Amount3Maximum = 1;
            configDialog.Amount3Default = 0;
            return configDialog;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // The region decides which pixels are written, and its integer bounding box limits
            // where neighbours are sampled. Pixels outside the region are left as they are in dst.
            PdnRegion selectionRegion = this.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    if (selectionRegion.IsVisible(x, y))
                    {
                        ColorBgra srcPixel = src[x, y];

                        if (isAtEdge(x, y, src, selection))
                        {
                            srcPixel = getAveragePixel(x, y, src, selection);
                        }

                        dst[x, y] = srcPixel;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the pixel or one of its four direct neighbours has alpha 0. To keep
        /// those neighbours inside the selection box, a pixel on the box border is tested as if it
        /// were one step inside, so at x = Left the columns Left to Left + 2 are read.
        /// </summary>
        private bool isAtEdge(int x, int y, Surface src, Rectangle selection)
        {
            ColorBgra[] test = new ColorBgra[5];

            if (x <= selection.Left)
            {
                x = selection.Left + 1;
            }

            if (y <= selection.Top)
            {
                y = selection.Top + 1;
            }

            if (x >= selection.Right - 1)
            {
                x = selection.Right - 2;
            }

            if (y >= selection.Bottom - 1)
            {
                y = selection.Bottom - 2;
            }

            test[0] = src[x, y - 1];
            test[1] = src[x - 1, y];
            test[2] = src[x + 1, y];
            test[3] = src[x, y + 1];
            test[4] = src[x, y];

            for (int i = 0; i < test.Length; ++i)
            {
                ColorBgra testPixel = test[i];

                if (testPixel.A == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Averages the colour over the square window around the pixel, with the centre left out,
        /// and derives the alpha from how many window samples are not fully transparent.
        /// </summary>
        private ColorBgra getAveragePixel(int x, int y, Surface src, Rectangle selection)
        {
            // Figure out amount of pixels
            int sampleRadius = (Amount1 / 2) - 1;
            // Integer division means Amount 5 gives radius 5 / 2 - 1 = 1, area 3 and 8 samples,
            // while Amount 50 gives radius 24, area 49 and 2400 samples.
            int sampleArea = (sampleRadius * 2) + 1;
            int sampleCount = (sampleArea * sampleArea) - 1;
            int arrayIndex = 0;
            ColorBgra[] test = new ColorBgra[sampleCount];

            for (int i = -sampleRadius; i <= sampleRadius; ++i)
            {
                for (int j = -sampleRadius; j <= sampleRadius; ++j)
                {
                    if (i != 0 || j != 0)
                    {
                        int nx = x + i;
                        int ny = y + j;

                        // Each sample column is held between Left + radius and Right - radius - 2.
                        // Near the box border, several window positions therefore read the same
                        // column instead of leaving the box.
                        if (nx <= selection.Left + (sampleRadius - 1))
                        {
                            nx = selection.Left + sampleRadius;
                        }

                        if (ny <= selection.Top + (sampleRadius - 1))
                        {
                            ny = selection.Top + sampleRadius;
                        }

                        if (nx >= selection.Right - (sampleRadius + 1))
                        {
                            nx = selection.Right - (sampleRadius + 2);
                        }

                        if (ny >= selection.Bottom - (sampleRadius + 1))
                        {
                            ny = selection.Bottom - (sampleRadius + 2);
                        }

                        // A window wider or taller than the selection is cut at its edges.
                        nx = Utility.Clamp(nx, selection.Left, selection.Right - 1);
                        ny = Utility.Clamp(ny, selection.Top, selection.Bottom - 1);

                        test[arrayIndex] = src[nx, ny];
                        arrayIndex++;
                    }
                }
            }

            ColorBgra result = src[x, y];
            float newR = 0;
            float newG = 0;
            float newB = 0;
            float newA = 0;
            // highA keeps the largest alpha seen, and it serves as both the scale and the cap of
            // the new alpha.
            float highA = 0;
            float pixCount = 0;

            for (int i = 0; i < sampleCount; ++i)
            {
                ColorBgra testPixel = test[i];

                // Fully transparent samples are skipped, so the colour is a plain mean of the
                // rest, not weighted by alpha.
                if (testPixel.A > 0)
                {
                    newR += testPixel.R;
                    newG += testPixel.G;
                    newB += testPixel.B;
                    newA += testPixel.A;

                    if (testPixel.A > highA)
                    {
                        highA = testPixel.A;
                    }

                    pixCount++;
                }
            }

            newR /= pixCount;
            newG /= pixCount;
            newB /= pixCount;

            // Add a bonus for using the 'none' setting
            if (Amount3 == 0 && highA == 255f)
            {
                // When Soft Outline is 0 and some sample is fully opaque, the extra count raises
                // the alpha below; the colour is already averaged.
                pixCount++;
            }

            if (pixCount > 1)
            {
                // With the defaults, take 8 samples of which 5 are opaque. The bonus makes
                // pixCount 6, so newA = (6 - 2) / 4 * 255 = 255. Without the bonus it would be 3 /
                // 4 * 255 = 191.25.
                newA = ((pixCount - 2) / ((1000 - Amount2) / 5)) * highA;

                if (newA > highA)
                {
                    newA = highA;
                }
            }
            else
            {
                // With at most one non-transparent sample, the pixel becomes fully transparent.
                newA = 0;
            }

            // Casting to byte drops the fraction, so 191.25 becomes 191. All four channels of the
            // source copy are replaced.
            result.R = (byte)newR;
            result.G = (byte)newG;
            result.B = (byte)newB;
            result.A = (byte)newA;
            return result;
        }
    }
}
