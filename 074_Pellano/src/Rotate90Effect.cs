/*
 * Turns the selection's bounding rectangle a quarter turn clockwise about a square whose side
 * equals the shorter side, centred in the bounds. Each destination (k, j) reads source (offsetX +
 * j, offsetY - k), so pixels outside that square are never read. Destination pixels whose source
 * falls outside the bounds become transparent, and square bounds take a branch without that test.
 */
using System;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class Rotate90Effect : Effect
    {
        public Rotate90Effect()
            : base(ResourceHelper.Rotate90Name, ResourceHelper.Rotate90Icon, ResourceHelper.SubmenuName, EffectFlags.None)
        { }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = this.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            // Only the bounding rectangle is used, so a non-rectangular selection turns about the
            // centre of its bounds.
            Rectangle selectionRect = selection.GetBoundsInt();

            int selectionWidth = selectionRect.Width;
            int selectionHeight = selectionRect.Height;
            int differenceOfHeightAndWidth = selectionWidth - selectionHeight;

            int selectionLeft = selectionRect.Left;
            int selectionRight = selectionRect.Right - 1;
            int selectionTop = selectionRect.Top;
            int selectionBottom = selectionRect.Bottom - 1;

            int squareLeft = selectionLeft;
            int squareRight = selectionRight;
            int squareTop = selectionTop;
            int squareBottom = selectionBottom;

            //  Wenn das rechteckige Pixelareal breiter als hoch ist
            if (differenceOfHeightAndWidth > 0)
            {
                // Integer division centres the square; width 7 and height 4 give 3/2 = 1, so the
                // square covers Left+1 to Left+4 and two columns remain on the right.
                squareLeft = selectionLeft + differenceOfHeightAndWidth / 2;
                squareRight = squareLeft + selectionHeight - 1;
            }
            //  Wenn das rechteckige Pixelareal höher als breit ist
            if (differenceOfHeightAndWidth < 0)
            {
                // Subtracting the negative difference moves the top down; -3/2 truncates to -1, so
                // height 7 and width 4 place the square at Top+1 to Top+4.
                squareTop = selectionTop - differenceOfHeightAndWidth / 2;
                squareBottom = squareTop + selectionWidth - 1;
            }

            // For a square of side N at (L, T) these are L-T and T+L+N-1. At the origin with N = 4
            // they are 0 and 3, so destination (0,0) reads the bottom-left source corner (0,3),
            // and (3,0) reads (0,0).
            int offsetX = squareRight - squareBottom;
            int offsetY = squareTop + squareRight;

            int x = 0;
            int y = 0;

            bool isSquareArea = differenceOfHeightAndWidth == 0;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];

                if (isSquareArea)
                {
                    for (int j = rect.Top; j < rect.Bottom; ++j)
                    {
                        for (int k = rect.Left; k < rect.Right; ++k)
                        {
                            dstArgs.Surface[k, j] = srcArgs.Surface[offsetX + j, offsetY - k];
                        }
                    }
                }
                else
                {
                    for (int j = rect.Top; j < rect.Bottom; ++j)
                    {
                        for (int k = rect.Left; k < rect.Right; ++k)
                        {
                            x = offsetX + j;
                            y = offsetY - k;
                            // For a 6x4 selection at the origin the offsets are 1 and 4, so
                            // destination (0,0) reads (1,4), one row below the bounds, and becomes
                            // transparent; only columns 1 to 4 receive the turned square.
                            if (selectionRect.Contains(x, y))
                            {
                                dstArgs.Surface[k, j] = srcArgs.Surface[x, y];
                            }
                            else
                            {
                                dstArgs.Surface[k, j] = ColorBgra.Transparent;
                            }
                        }
                    }
                }
            }
        }
    }
}
