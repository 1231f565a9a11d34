/*
 * Transposes the selection's bounding rectangle, so each destination pixel reads the source pixel
 * with x and y swapped relative to a square whose side equals the shorter side, centred in the
 * bounds. Only that square's pixels reach the result. Destination pixels whose source falls
 * outside the bounds become transparent, and square bounds skip that test.
 */
using System;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class SecondDiagonalMirrorEffect : Effect
    {
        public SecondDiagonalMirrorEffect()
            : base(ResourceHelper.SecondDiagonalName, ResourceHelper.SecondDiagonalIcon, ResourceHelper.SubmenuName, EffectFlags.None)
        { }

        /// <summary>
        /// Mirrors along the other diagonal, from top-left to bottom-right of the centred square.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = this.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            // Only the bounding rectangle is used, so a non-rectangular selection is reflected
            // about the centre of its bounds.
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
                // Integer division centres the square; a difference of 3 moves its left edge one
                // column in, leaving two columns on the right.
                squareLeft = selectionLeft + differenceOfHeightAndWidth / 2;
                squareRight = squareLeft + selectionHeight - 1;
            }
            //  Wenn das rechteckige Pixelareal höher als breit ist
            if (differenceOfHeightAndWidth < 0)
            {
                // The difference is negative, so subtracting half of it moves the top down; -3/2
                // truncates to -1, giving Top+1.
                squareTop = selectionTop - differenceOfHeightAndWidth / 2;
                squareBottom = squareTop + selectionWidth - 1;
            }

            // For a square at (L, T) these reduce to L-T and T-L, so destination (k, j) reads
            // (j+L-T, k+T-L). At the origin this is plain (j, k). With L=2 and T=0, (3,1) reads
            // itself and (4,0) reads (2,2).
            int offsetX = squareRight - squareBottom;
            int offsetY = squareBottom - squareRight;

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
                            dstArgs.Surface[k, j] = srcArgs.Surface[offsetX + j, offsetY + k];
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
                            y = offsetY + k;
                            // For a 6x4 selection at the origin the offsets are 1 and -1, so
                            // destination (0,0) reads (1,-1), above the bounds, and becomes
                            // transparent.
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
