/*
 * Flips the selection's bounding rectangle left to right, so each destination column reads the
 * column mirrored about the rectangle's vertical centre line.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class VerticalMirrorEffect : Effect
    {
        public VerticalMirrorEffect() 
            : base(ResourceHelper.VerticalName, ResourceHelper.VerticalIcon, ResourceHelper.SubmenuName, EffectFlags.None) 
        { }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = this.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            Rectangle selectionRect = selection.GetBoundsInt();

            // This is the first column plus the last column. For Left 0 and Right 5 it is 4, so
            // columns 0 and 4 swap, 1 and 3 swap, and 2 reads itself. A non-rectangular selection
            // flips about the centre of its bounding box.
            int left = selectionRect.Left + selectionRect.Right - 1;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        dstArgs.Surface[x, y] = srcArgs.Surface[left - x, y];
                    }
                }
            }
        }
    }
}
