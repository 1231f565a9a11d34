/*
 * Flips the selection's bounding rectangle upside down, so each destination row reads the row
 * mirrored about the rectangle's horizontal centre line.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class HorizontalMirrorEffect : Effect
    {
        public HorizontalMirrorEffect()
            : base(ResourceHelper.HorizontalName, ResourceHelper.HorizontalIcon, ResourceHelper.SubmenuName, EffectFlags.None)
        { }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = this.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            Rectangle selectionRect = selection.GetBoundsInt();

            // This is the first row plus the last row. For Top 2 and Bottom 6 it is 7, so row 2
            // reads row 5 and row 5 reads row 2. Only the bounds are used, so a non-rectangular
            // selection flips about the centre of its bounding box.
            int top = selectionRect.Top + selectionRect.Bottom - 1;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        dstArgs.Surface[x, y] = srcArgs.Surface[x, top - y];
                    }
                }
            }
        }
    }
}
