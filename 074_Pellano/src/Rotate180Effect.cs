/*
 * Rotates the selection's bounding rectangle by half a turn, reading each destination pixel from
 * the point mirrored through the rectangle's centre. No centred square is needed, because the
 * rectangle maps onto itself.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;

namespace Pellano
{
    [EffectCategory(EffectCategory.Effect)]
    public class Rotate180Effect : Effect
    {
        public Rotate180Effect() 
            : base(ResourceHelper.Rotate180Name, ResourceHelper.Rotate180Icon, ResourceHelper.SubmenuName, EffectFlags.None) 
        { }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length)
        {
            PdnRegion selection = this.EnvironmentParameters.GetSelection(srcArgs.Surface.Bounds);
            Rectangle selectionRect = selection.GetBoundsInt();
            // These are the sums of the first and last column and of the first and last row. For
            // Left 0, Right 4, Top 0 and Bottom 3 they are 3 and 2, so (0,0) reads (3,2) and (3,2)
            // reads (0,0).
            int left = selectionRect.Left + selectionRect.Right - 1;
            int top = selectionRect.Top + selectionRect.Bottom - 1;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        dstArgs.Surface[x, y] = srcArgs.Surface[left - x, top - y];
                    }
                }
            }
        }
    }
}
