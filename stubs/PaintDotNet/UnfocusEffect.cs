// Stand-in for the host editor's API: the built-in Unfocus blur (the alpha-weighted mean over a
// disc of the given radius, clipped to the image).
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    public sealed class UnfocusEffect : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Radius
        }

        public UnfocusEffect()
            : base("Unfocus", null, SubmenuNames.Blurs, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            return new PropertyCollection(new List<Property> { new Int32Property(PropertyNames.Radius, 4, 1, 200) });
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            int r = Token.GetProperty<Int32Property>(PropertyNames.Radius).Value;
            Surface src = SrcArgs.Surface;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], src.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        long b = 0, g = 0, red = 0, a = 0, n = 0;
                        for (int dy = -r; dy <= r; ++dy)
                        {
                            for (int dx = -r; dx <= r; ++dx)
                            {
                                if (dx * dx + dy * dy > r * r || !src.Bounds.Contains(x + dx, y + dy)) continue;
                                ColorBgra c = src[x + dx, y + dy];
                                b += c.B * c.A; g += c.G * c.A; red += c.R * c.A; a += c.A; ++n;
                            }
                        }
                        DstArgs.Surface[x, y] = a == 0 ? ColorBgra.TransparentBlack
                            : ColorBgra.FromBgra((byte)((b + a / 2) / a), (byte)((g + a / 2) / a), (byte)((red + a / 2) / a), (byte)((a + n / 2) / n));
                    }
                }
            }
        }
    }
}
