/*
 * Draws a border in the primary color along the edges of the selection's bounding rectangle, as a
 * Paint.NET effect. CreateConfigDialog offers a thickness and a style from 0 to 3. The public
 * Render copies both values into Amount1 and Amount2, then runs the private Render on each
 * rectangle of its slice. For each selected pixel, the private Render uses the pixel's distance to
 * the bounding edges and the chosen style to decide whether to paint it; otherwise it copies the
 * source pixel.
 */
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : PaintDotNet.Effects.Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The cast assumes the token came from the dialog below. Amount1 and Amount2 are
            // stored here because the private Render takes no token and reads them instead.
            TwoAmountsConfigToken parms = (TwoAmountsConfigToken)parameters;
            Amount1 = parms.Amount1;
            Amount2 = parms.Amount2;

            // Only rois[startIndex] through rois[startIndex + length - 1] are drawn, so several
            // calls can split the rectangles between them.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            TwoAmountsConfigDialog configDialog = new PaintDotNet.Effects.TwoAmountsConfigDialog();
            configDialog.Text = "Border";
            configDialog.Amount1Label = "Thickness";
            configDialog.Amount1Minimum = 1;
            configDialog.Amount1Maximum = 200;
            configDialog.Amount1Default = 5;
            // The spaced label lines up with slider positions 0 to 3, which the private Render
            // reads as solid, broken, dotted and dashed.
            configDialog.Amount2Label = "Line      Broken      Dotted      Dashed";
            configDialog.Amount2Minimum = 0;
            configDialog.Amount2Maximum = 3;
            configDialog.Amount2Default = 0;
            return configDialog;
        }

        void Render(Surface dst, Surface src, Rectangle rect)
        {
            int Thickness = Amount1;

            bool type_solid = (Amount2 == 0);
            bool type_broken = (Amount2 == 1);
            bool type_dotted = (Amount2 == 2);
            bool type_dashed = (Amount2 == 3);

            // The selection region decides which pixels are written at all. Its bounding rectangle
            // gives the edges the bands are measured from, so a non-rectangular selection gets its
            // border from that box, not from its outline.
            PdnRegion ROI1 = this.EnvironmentParameters.GetSelection(src.Bounds);

            Rectangle bounds = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            ColorBgra curr_pixel;
            ColorBgra sclclr = this.EnvironmentParameters.PrimaryColor;
            ColorBgra sclclr2 = this.EnvironmentParameters.SecondaryColor;
            bool pixelIsBorder = false;

            if (type_dotted || type_dashed || type_broken)
            {
                // Broken and dotted take a coordinate modulo Thickness - 1, which is zero for a
                // thickness of 1. Dashed would get a diff of 0 and draw no side bands.
                if (Thickness == 1) { Thickness = 2; }
            }

            // diff is the band width: half the thickness for dotted and dashed, the full thickness
            // for solid and broken. A thickness of 5 gives a diff of 2 or 5.
            int diff = Thickness / 2;
            if (type_broken || type_solid) { diff = Thickness; }

            for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // Pixels outside the selection are neither read nor written.
                        if (ROI1.IsVisible(x, y))
                        {
                            curr_pixel = src[x, y];
                            pixelIsBorder = false;

                                // The left and right bands are tested first, so corner pixels take
                                // the pattern that steps along y.
                                if ((x < bounds.Left + diff) || (x >= bounds.Right - diff))
                                {
                                    if (type_dashed)
                                    {
                                        pixelIsBorder = true;

                                        // Dashes alternate every Thickness rows, counted from y =
                                        // diff. With thickness 5 and diff 2, rows 2 to 6 are
                                        // painted and rows 7 to 11 are left.
                                        int iDashedMeasure = (y - diff) / Thickness;
                                        bool bStatement = false;
                                        if (iDashedMeasure % 2 == 0)
                                        {
                                            bStatement = true;
                                        }
                                        if (!bStatement)
                                        {
                                            pixelIsBorder = false;
                                        }
                                    }
                                    else if ((type_broken) || (type_dotted))
                                    {
                                        pixelIsBorder = false;

                                        // The expression reduces to y, so the pattern starts at
                                        // image row 0 with a period of Thickness - 1. With
                                        // thickness 5, a remainder of 0 or 1 is painted and 2 or 3
                                        // is left. Broken and dotted differ only in band width.
                                        int iHoleTop = (bounds.Bottom - (bounds.Bottom - y)) % (Thickness - 1);
                                        if ((iHoleTop == 0) || (iHoleTop < (Thickness / 2)))
                                        {
                                            pixelIsBorder = true;
                                        }
                                    }
                                    else
                                    {
                                        pixelIsBorder = true;
                                    }
                                }
                                else if ((y <= bounds.Top + diff) || (y >= bounds.Bottom - diff))
                                {
                                    // The top and bottom bands repeat the same three patterns,
                                    // stepping along x instead of y.
                                    if (type_dashed)
                                    {
                                        pixelIsBorder = true;

                                        int iDashedMeasure = (x - diff) / Thickness;
                                        bool bStatement = false;
                                        if (iDashedMeasure % 2 == 0)
                                        {
                                            bStatement = true;
                                        }
                                        if (!bStatement)
                                        {
                                            pixelIsBorder = false;
                                        }
                                    }
                                    else if ((type_broken) || (type_dotted))
                                    {
                                        pixelIsBorder = false;

                                        // This reduces to x, so the period is again Thickness - 1,
                                        // counted from image column 0.
                                        int iHoleTop = (bounds.Right - (bounds.Right - x)) % (Thickness - 1);
                                        if ((iHoleTop == 0) || (iHoleTop < (Thickness / 2)))
                                        {
                                            pixelIsBorder = true;
                                        }
                                    }
                                    else
                                    {
                                        pixelIsBorder = true;
                                    }
                                }

                                if (pixelIsBorder)
                                {
                                    // All four channels, alpha included, come from the primary
                                    // color, so a translucent primary color gives translucent
                                    // border pixels rather than a blend.
                                    curr_pixel.R = sclclr.R;
                                    curr_pixel.G = sclclr.G;
                                    curr_pixel.B = sclclr.B;
                                    curr_pixel.A = sclclr.A;
                                }

                            // Pixels outside the border bands are copied unchanged from the
                            // source.
                            dst[x, y] = curr_pixel;
                        }
                    }
                }
            }
        }
}
