using System.Drawing;

namespace PaintDotNet.Effects
{
    public class PsychedelicEffect : Effect
    {
        public PsychedelicEffect()
            : base("Psychedelic", Pribero.PsychedelicResource.icon, SubmenuNames.Artistic, true)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new PsychedelicConfigDialog();
        }

        /// <summary>
        /// Runs the Psychedelic filter over each rectangle once the token says to render; until
        /// then (the dialog still open) the source is copied through.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            PsychedelicConfigToken token = (PsychedelicConfigToken)parameters;
            // Each call builds its own filter from the token, so calls running at once share no
            // filter state.
            Pribero.Psychedelic filter = new Pribero.Psychedelic();
            filter.Amount = token.amount1;
            filter.Frequency = token.amount2;
            Surface dst = dstArgs.Surface;
            Surface src = srcArgs.Surface;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                // Clipped to the source bounds so the aliased bitmap and both copies stay inside
                // the surface.
                Rectangle rect = Rectangle.Intersect(rois[i], src.Bounds);
                if (!token.render)
                {
                    dst.CopySurface(src, rect);
                    continue;
                }
                using (Bitmap part = src.CreateAliasedBitmap(rect))
                using (Bitmap done = filter.Apply(part))
                using (Surface result = Surface.CopyFromBitmap(done))
                {
                    // Apply returns an image of the rectangle's size with its corner at 0,0, hence
                    // the copy back at rect.Location.
                    dst.CopySurface(result, rect.Location);
                }
            }
        }
    }
}
