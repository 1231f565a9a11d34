// Stand-in for the host editor's API: pixel operations that change one colour at a time.
using System;

namespace PaintDotNet
{
    public abstract class UnaryPixelOp
    {
        public abstract ColorBgra Apply(ColorBgra color);
    }

    public static class UnaryPixelOps
    {
        /// <summary>Grey of the colour's intensity, alpha kept.</summary>
        public class Desaturate : UnaryPixelOp
        {
            public override ColorBgra Apply(ColorBgra color)
            {
                byte i = color.GetIntensityByte();
                return ColorBgra.FromBgra(i, i, i, color.A);
            }
        }

        /// <summary>
        /// Turns the hue by hueDelta degrees, scales each channel's distance from the colour's
        /// intensity by saturation percent (100 keeps it, 0 gives grey), then moves the channels
        /// lightness percent of the way to white (above 0) or to black (below 0). Alpha is kept.
        /// </summary>
        public class HueSaturationLightness : UnaryPixelOp
        {
            private readonly int hueDelta;
            private readonly int satFactor;
            private readonly int lightness;

            public HueSaturationLightness(int hueDelta, int satDelta, int lightness)
            {
                this.hueDelta = hueDelta;
                this.satFactor = satDelta;
                this.lightness = lightness;
            }

            public override ColorBgra Apply(ColorBgra color)
            {
                int r = color.R, g = color.G, b = color.B;
                if (hueDelta % 360 != 0)
                {
                    RotateHue(ref r, ref g, ref b, hueDelta);
                }
                int i = ColorBgra.FromBgra((byte)b, (byte)g, (byte)r, 255).GetIntensityByte();
                r = Channel(i + (r - i) * satFactor / 100);
                g = Channel(i + (g - i) * satFactor / 100);
                b = Channel(i + (b - i) * satFactor / 100);
                return ColorBgra.FromBgra((byte)b, (byte)g, (byte)r, color.A);
            }

            private int Channel(int c)
            {
                c = Utility.Clamp(c, 0, 255);
                return lightness >= 0 ? c + (255 - c) * lightness / 100 : c * (100 + lightness) / 100;
            }

            // The hue of the HSV colour turned by the given degrees; value and saturation stay.
            private static void RotateHue(ref int r, ref int g, ref int b, int degrees)
            {
                int max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
                if (max == min)
                {
                    return;
                }
                double d = max - min;
                double h = max == r ? (g - b) / d : (max == g ? 2 + (b - r) / d : 4 + (r - g) / d);
                h = ((h * 60 + degrees) % 360 + 360) % 360 / 60;
                double f = h - Math.Floor(h);
                int p = min, q = (int)Math.Round(max - d * f), t = (int)Math.Round(min + d * f);
                switch ((int)h)
                {
                    case 0: r = max; g = t; b = p; break;
                    case 1: r = q; g = max; b = p; break;
                    case 2: r = p; g = max; b = t; break;
                    case 3: r = p; g = q; b = max; break;
                    case 4: r = t; g = p; b = max; break;
                    default: r = max; g = p; b = q; break;
                }
            }
        }
    }
}
