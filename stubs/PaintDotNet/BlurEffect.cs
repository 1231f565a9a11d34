// Stand-in for the host editor's API: the built-in Gaussian blur, in the older form that takes an
// AmountEffectConfigToken whose Amount is the radius. Alpha-weighted, clipped to the image.
using System;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public sealed class BlurEffect : Effect
    {
        public BlurEffect()
            : base("Gaussian Blur", null, SubmenuNames.Blurs, true)
        {
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            int r = Math.Max(0, ((AmountEffectConfigToken)parameters).Amount);
            Surface src = srcArgs.Surface;
            // Weights of a Gaussian with sigma r/3 at offsets -r..r.
            double[] w = new double[2 * r + 1];
            for (int k = -r; k <= r; ++k)
            {
                w[k + r] = r == 0 ? 1 : Math.Exp(-9.0 * k * k / (2.0 * r * r));
            }
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], src.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        double b = 0, g = 0, red = 0, a = 0, n = 0;
                        for (int dy = -r; dy <= r; ++dy)
                        {
                            if (y + dy < 0 || y + dy >= src.Height) continue;
                            for (int dx = -r; dx <= r; ++dx)
                            {
                                if (x + dx < 0 || x + dx >= src.Width) continue;
                                ColorBgra c = src[x + dx, y + dy];
                                double wt = w[dx + r] * w[dy + r];
                                b += wt * c.B * c.A; g += wt * c.G * c.A; red += wt * c.R * c.A; a += wt * c.A; n += wt;
                            }
                        }
                        dstArgs.Surface[x, y] = a == 0 ? ColorBgra.FromBgra(0, 0, 0, 0)
                            : ColorBgra.FromBgra(Utility.ClampToByte(b / a), Utility.ClampToByte(g / a), Utility.ClampToByte(red / a), Utility.ClampToByte(a / n));
                    }
                }
            }
        }
    }
}
