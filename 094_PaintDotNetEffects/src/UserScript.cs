using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // Handles only rois[startIndex] through rois[startIndex+length-1].
            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public UserScript() : base(("Primary Color Difference"), new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("PrimColOnly.png")), ("Adjustment"), false)
        {
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            PdnRegion regionSelected = this.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle roiBounds = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            ColorBgra primary = this.EnvironmentParameters.PrimaryColor;
            ColorBgra pixel;
            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    // Pixels outside the selection are never written to dst.
                    if (regionSelected.IsVisible((float)x, (float)y))
                    {
                        pixel = src[x, y];
                        dr = pixel.R - primary.R;
                        dg = pixel.G - primary.G;
                        db = pixel.B - primary.B;

                        if (dr < 0) { dr = -dr; }
                        if (dg < 0) { dg = -dg; }
                        if (db < 0) { db = -db; }

                        // Alpha is 255 minus the mean absolute RGB difference, so it stays within
                        // 0..255 and the source alpha is discarded. Example: pixel (100,50,200)
                        // against primary (110,50,180) gives (10+0+20)/3 = 10, so alpha is 245.
                        pixel.A = (byte)(255 - (dr + dg + db) / 3);

                        dst[x, y] = pixel;
                    }
                }
            }

        }
    }
}
