/*
 * Reflects the selection's bounding rectangle across its top-right to bottom-left diagonal,
 * writing each destination pixel from the source pixel with swapped and reversed coordinates. When
 * the bounds are not square, a square whose side equals the shorter side is centred in them, and
 * the reflection is taken about that square. Destination pixels whose mirrored source falls
 * outside the bounds become transparent. The constructor gets its menu name, icon and submenu from
 * ResourceHelper.
 */
using System;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class FirstDiagonalMirrorEffect : Effect
    {
        /// <summary>
        /// EffectFlags.None is passed here, and Render never reads its parameters token.
        /// </summary>
        public FirstDiagonalMirrorEffect()
            : base(ResourceHelper.FirstDiagonalName, ResourceHelper.FirstDiagonalIcon, ResourceHelper.SubmenuName, EffectFlags.None)
        { }

        /// <summary>
        /// Mirrors along the diagonal from top-right to bottom-left of a square centred in the
        /// selection, so source and destination swap axes.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            // Only the bounding rectangle of the selection is used, so a non-rectangular selection
            // is reflected about the centre of its bounds.
            PdnRegion selection = this.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            Rectangle selectionRect = selection.GetBoundsInt();

            int selectionWidth = selectionRect.Width;
            int selectionHeight = selectionRect.Height;
            int differenceOfHeightAndWidth = selectionWidth - selectionHeight;

            int selectionLeft = selectionRect.Left;
            // Rectangle.Right and Bottom are exclusive, so one is subtracted to get the last
            // column and row inside the bounds.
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
                // Integer division centres the square; width 7 and height 4 give a difference of
                // 3, so the square spans Left+1 to Left+4.
                squareLeft = selectionLeft + differenceOfHeightAndWidth / 2;
                squareRight = squareLeft + selectionHeight - 1;
            }
            //  Wenn das rechteckige Pixelareal höher als breit ist
            if (differenceOfHeightAndWidth < 0)
            {
                // The difference is negative, so subtracting half of it moves the top down; -3/2
                // truncates to -1 in C#, so the square starts at Top+1.
                squareTop = selectionTop - differenceOfHeightAndWidth / 2;
                squareBottom = squareTop + selectionWidth - 1;
            }

            // Destination (k, j) reads source (offsetX - j, offsetY - k). For a 4x4 selection at
            // the origin both offsets are 3, so (0,0) reads (3,3) and (1,0) reads (3,2).
            int offsetX = squareLeft + squareBottom;
            int offsetY = squareTop + squareRight;

            int x = 0;
            int y = 0;

            // When the bounds are square, every pixel in them maps to a pixel in them, so that
            // branch skips the bounds test.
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
                            dstArgs.Surface[k, j] = srcArgs.Surface[offsetX - j, offsetY - k];
                        }
                    }
                }
                else
                {
                    for (int j = rect.Top; j < rect.Bottom; ++j)
                    {
                        for (int k = rect.Left; k < rect.Right; ++k)
                        {
                            x = offsetX - j;
                            y = offsetY - k;
                            // For a 6x4 selection at the origin both offsets are 4, so destination
                            // (0,0) reads (4,4), which is below the bounds; the strips beside the
                            // centred square therefore turn transparent.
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
