// Stand-in for the host editor's API: the built-in Add Noise effect (grey grain whose spread grows
// with Intensity, coloured by ColorSaturation percent, on Coverage percent of the pixels).
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    public sealed class AddNoiseEffect : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Intensity,
            ColorSaturation,
            Coverage
        }

        public AddNoiseEffect()
            : base("Add Noise", null, SubmenuNames.Noise, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            return new PropertyCollection(new List<Property>
            {
                new Int32Property(PropertyNames.Intensity, 64, 0, 100),
                new Int32Property(PropertyNames.ColorSaturation, 100, 0, 400),
                new Int32Property(PropertyNames.Coverage, 100, 0, 100)
            });
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            double spread = Token.GetProperty<Int32Property>(PropertyNames.Intensity).Value / 2.0;
            double colour = Token.GetProperty<Int32Property>(PropertyNames.ColorSaturation).Value / 100.0;
            double coverage = Token.GetProperty<Int32Property>(PropertyNames.Coverage).Value / 100.0;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], SrcArgs.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        ColorBgra c = SrcArgs.Surface[x, y];
                        if (PixelHash.Next(x, y, 0) < coverage)
                        {
                            double grey = PixelHash.Gaussian(x, y, 1) * spread;
                            c = ColorBgra.FromBgra(
                                Utility.ClampToByte(c.B + grey + PixelHash.Gaussian(x, y, 2) * spread * colour),
                                Utility.ClampToByte(c.G + grey + PixelHash.Gaussian(x, y, 3) * spread * colour),
                                Utility.ClampToByte(c.R + grey + PixelHash.Gaussian(x, y, 4) * spread * colour),
                                c.A);
                        }
                        DstArgs.Surface[x, y] = c;
                    }
                }
            }
        }
    }
}
