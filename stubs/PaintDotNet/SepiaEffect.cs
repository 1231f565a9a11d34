// Stand-in for the host editor's API: the built-in Sepia effect (a plain brown-tone matrix).
using System;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public sealed class SepiaEffect : Effect
    {
        public SepiaEffect()
            : base("Sepia", null, SubmenuNames.Photo, EffectFlags.None)
        {
        }

        /// <summary>
        /// Paint.NET's Sepia desaturates, then applies per-channel gamma levels, not this matrix.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = Rectangle.Intersect(rois[i], srcArgs.Bounds);
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        ColorBgra c = srcArgs.Surface[x, y];
                        dstArgs.Surface[x, y] = ColorBgra.FromBgra(
                            Utility.ClampToByte(0.272 * c.R + 0.534 * c.G + 0.131 * c.B),
                            Utility.ClampToByte(0.349 * c.R + 0.686 * c.G + 0.168 * c.B),
                            Utility.ClampToByte(0.393 * c.R + 0.769 * c.G + 0.189 * c.B),
                            c.A);
                    }
                }
            }
        }
    }
}
