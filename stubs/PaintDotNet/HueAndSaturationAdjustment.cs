// Stand-in for the host editor's API: the built-in Hue / Saturation adjustment (hue turned by
// degrees, saturation scaled by percent, lightness moved towards black or white).
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    [EffectCategory(EffectCategory.Adjustment)]
    public sealed class HueAndSaturationAdjustment : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Hue,
            Saturation,
            Lightness
        }

        public HueAndSaturationAdjustment()
            : base("Hue / Saturation", null, null, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            return new PropertyCollection(new List<Property>
            {
                new Int32Property(PropertyNames.Hue, 0, -180, 180),
                new Int32Property(PropertyNames.Saturation, 100, 0, 200),
                new Int32Property(PropertyNames.Lightness, 0, -100, 100)
            });
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            int hue = Token.GetProperty<Int32Property>(PropertyNames.Hue).Value;
            double saturation = Token.GetProperty<Int32Property>(PropertyNames.Saturation).Value / 100.0;
            double lightness = Token.GetProperty<Int32Property>(PropertyNames.Lightness).Value / 100.0;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], SrcArgs.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        ColorBgra c = SrcArgs.Surface[x, y];
                        Color color = c.ToColor();
                        double h = ((color.GetHue() + hue) % 360 + 360) % 360;
                        double s = Math.Min(1, color.GetSaturation() * saturation);
                        double l = color.GetBrightness();
                        l = lightness < 0 ? l * (1 + lightness) : l + (1 - l) * lightness;
                        DstArgs.Surface[x, y] = FromHsl(h, s, l, c.A);
                    }
                }
            }
        }

        private static ColorBgra FromHsl(double h, double s, double l, byte a)
        {
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            double p = 2 * l - q;
            return ColorBgra.FromBgra(
                Utility.ClampToByte(255 * Channel(p, q, h / 360 - 1.0 / 3)),
                Utility.ClampToByte(255 * Channel(p, q, h / 360)),
                Utility.ClampToByte(255 * Channel(p, q, h / 360 + 1.0 / 3)),
                a);
        }

        private static double Channel(double p, double q, double t)
        {
            t = t < 0 ? t + 1 : t > 1 ? t - 1 : t;
            if (t < 1.0 / 6) return p + (q - p) * 6 * t;
            if (t < 0.5) return q;
            if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
            return p;
        }
    }
}
