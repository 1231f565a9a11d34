/*
 * Draws a grid of cell outlines in the primary color over a copy of the source image, within the
 * current selection. The public Render stores the three dialog amounts and then passes each
 * requested rectangle to the private Render. The private Render copies the source pixels into that
 * rectangle and then outlines every cell whose four corner points lie in the selection. Every
 * pixel write goes through SetIfInside, so each call changes only pixels of its own rectangle.
 * CreateConfigDialog sets the ranges of the amounts: cell width and height from 2 to 255, and a
 * corner style from 0 to 2.
 */
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The amounts are stored before the loop because the private Render reads them, not
            // the token.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;
            Amount1 = token.Amount1;
            Amount2 = token.Amount2;
            Amount3 = token.Amount3;
            // Handles rois[startIndex] through rois[startIndex + length - 1], one rectangle per
            // call.
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "CellMaker";
            dialog.Amount1Label = "Internal Cell Width";
            dialog.Amount1Minimum = 2;
            dialog.Amount1Maximum = 255;
            dialog.Amount1Default = 12;
            dialog.Amount2Label = "Internal Cell Height";
            dialog.Amount2Minimum = 2;
            dialog.Amount2Maximum = 255;
            dialog.Amount2Default = 12;
            // Amount3 picks the corner style in the private Render: 0 hard, 1 soft, 2 rounded. The
            // switch there draws nothing for any other value.
            dialog.Amount3Label = "Corners: Hard, Soft, Rounded";
            dialog.Amount3Minimum = 0;
            dialog.Amount3Maximum = 2;
            dialog.Amount3Default = 0;
            return dialog;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            PdnRegion selection = base.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selectionBounds = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            ColorBgra internalColor = base.EnvironmentParameters.PrimaryColor;
            int maxCellsHorizontal, maxCellsVertical, firstY, lastY, firstX, lastX;
            // One is added so that a cell spans the chosen interior plus one border line, which it
            // shares with its neighbour. With Amount1 = 12, cellWidth is 13, so cell 0 runs from
            // selection left + 0 to + 13, and cell 1 begins at + 13.
            int cellWidth = Amount1 + 1;
            int cellHeight = Amount2 + 1;
            // The cell counts come from the whole surface size, but cells start at the selection's
            // top-left corner.
            maxCellsHorizontal = dst.Width / cellWidth;
            maxCellsVertical = dst.Height / cellHeight;
            // Init destination with source data.
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    dst[x, y] = src[x, y];
                }
            }
            // Render cells.
            for (int v = 0; v < maxCellsVertical; v++)
            {
                firstY = selectionBounds.Top + (v * cellHeight);
                lastY = firstY + cellHeight;
                for (int u = 0; u < maxCellsHorizontal; u++)
                {
                    firstX = selectionBounds.Left + (u * cellWidth);
                    lastX = firstX + cellWidth;
                    // Continue if any corner is outside the selection no render.
                    if (!selection.IsVisible(firstX, firstY) || !selection.IsVisible(lastX, firstY) || !selection.IsVisible(firstX, lastY) || !selection.IsVisible(lastX, lastY))
                        continue;
                    // Render the internal pattern.
                    int t0 = firstX + Amount3, t1 = lastX - Amount3;
                    // Each end of every edge loses Amount3 pixels. With 0 the corner pixels are
                    // kept, with 1 the corners are left empty, and with 2 a two-pixel gap is left
                    // that case 2 bridges with one diagonal pixel.
                    int s0 = firstY + Amount3, s1 = lastY - Amount3;
                    // Case 0 has no body and falls through to case 1, because both draw the same
                    // trimmed edges.
                    switch (Amount3)
                    {
                        // Hard corners 
                        case 0:
                        // Soft corners 
                        case 1:
                            // Top
                            for (int x = t0; x <= t1; x++)
                                SetIfInside(dst, rect, x, firstY, internalColor);
                            // Side
                            for (int y = s0; y <= s1; y++)
                            {
                                SetIfInside(dst, rect, firstX, y, internalColor);
                                SetIfInside(dst, rect, lastX, y, internalColor);
                            }
                            // Bottom
                            for (int x = t0; x <= t1; x++)
                                SetIfInside(dst, rect, x, lastY, internalColor);
                            break;
                        // Round corners
                        case 2:
                            // Top
                            for (int x = t0; x <= t1; x++)
                                SetIfInside(dst, rect, x, firstY, internalColor);
                            // Side
                            for (int y = s0; y <= s1; y++)
                            {
                                SetIfInside(dst, rect, firstX, y, internalColor);
                                SetIfInside(dst, rect, lastX, y, internalColor);
                            }
                            // Bottom
                            for (int x = t0; x <= t1; x++)
                                SetIfInside(dst, rect, x, lastY, internalColor);
                            // Rounded corners
                            firstX++; lastX--;
                            firstY++; lastY--;
                            // The bounds were moved in by one, so each corner pixel sits
                            // diagonally inside the gap. For a cell from x 0 to 13 with Amount3 =
                            // 2, the edges run from 2 to 11 and the corner pixels go at 1 and 12.
                            SetIfInside(dst, rect, firstX, firstY, internalColor);
                            SetIfInside(dst, rect, lastX, firstY, internalColor);
                            SetIfInside(dst, rect, firstX, lastY, internalColor);
                            SetIfInside(dst, rect, lastX, lastY, internalColor);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Limits every write to the rectangle of the current call, so a cell that crosses several
        /// rectangles is drawn in pieces, each piece by the call that owns it.
        /// </summary>
        private static void SetIfInside(Surface dst, Rectangle rect, int x, int y, ColorBgra color)
        {
            if (rect.Contains(x, y))
                dst[x, y] = color;
        }
    }
}
