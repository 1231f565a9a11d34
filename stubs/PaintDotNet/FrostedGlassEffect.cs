// Stand-in for the host editor's API: the built-in Frosted Glass effect (each pixel taken from a
// random spot at most MaximumAmount pixels away, clamped to the image).
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    public sealed class FrostedGlassEffect : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            MaximumAmount
        }

        public FrostedGlassEffect()
            : base("Frosted Glass", null, SubmenuNames.Distort, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            return new PropertyCollection(new List<Property> { new DoubleProperty(PropertyNames.MaximumAmount, 3, 0, 200) });
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            double amount = Token.GetProperty<DoubleProperty>(PropertyNames.MaximumAmount).Value;
            Surface src = SrcArgs.Surface;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], src.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        int sx = (int)Math.Round(x + (PixelHash.Next(x, y, 5) * 2 - 1) * amount);
                        int sy = (int)Math.Round(y + (PixelHash.Next(x, y, 6) * 2 - 1) * amount);
                        DstArgs.Surface[x, y] = src[Utility.Clamp(sx, 0, src.Width - 1), Utility.Clamp(sy, 0, src.Height - 1)];
                    }
                }
            }
        }
    }
}
