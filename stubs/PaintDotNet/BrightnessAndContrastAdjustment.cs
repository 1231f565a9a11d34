// Stand-in for the host editor's API: the built-in Brightness / Contrast adjustment, in the older
// form that takes a TwoAmountsConfigToken (Amount1 brightness, Amount2 contrast, both -100..100):
// each colour channel v becomes (v - 128)·(100 + contrast)/100 + 128 + brightness·255/100, clamped.
using System.Drawing;

namespace PaintDotNet.Effects
{
    public sealed class BrightnessAndContrastAdjustment : Effect
    {
        public BrightnessAndContrastAdjustment()
            : base("Brightness / Contrast", null, null, true)
        {
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            TwoAmountsConfigToken token = (TwoAmountsConfigToken)parameters;
            byte[] curve = new byte[256];
            for (int v = 0; v < 256; ++v)
            {
                curve[v] = Utility.ClampToByte((v - 128) * (100 + token.Amount2) / 100 + 128 + token.Amount1 * 255 / 100);
            }
            Surface src = srcArgs.Surface;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], src.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        ColorBgra c = src[x, y];
                        dstArgs.Surface[x, y] = ColorBgra.FromBgra(curve[c.B], curve[c.G], curve[c.R], c.A);
                    }
                }
            }
        }
    }
}
