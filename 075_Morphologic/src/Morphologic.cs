/*
 * Implements a Paint.NET effect that dilates or erodes an image channel by channel. The host
 * builds the Radius and Mode controls from OnCreatePropertyCollection, then calls OnSetRenderInfo,
 * which copies the chosen values into the radius and morphMode fields. OnRender reads those fields
 * and passes each rectangle to morph. morph sets each destination pixel to the maximum (dilate) or
 * minimum (erode) of R, G and B over a square window of source pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;

namespace Morphologic
{
    public sealed class Morphologic : PropertyBasedEffect
    {
        public static string StaticName
        {
            get
            {
                return "Morphologic";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(typeof(Morphologic), "EffectPluginIcon.png");
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Stylize;
            }
        }

        public Morphologic()
            : base(Morphologic.StaticName, Morphologic.StaticIcon, Morphologic.StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public enum PropertyNames
        {
            Radius,
            Mode
        }

        public enum ChoiceList
        {
            Dilate,
            Erode
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Radius starts at 2 and is held between 1 and 10, so the window morph scans ranges
            // from 3x3 to 21x21 pixels.
            props.Add(new Int32Property(PropertyNames.Radius, 2, 1, 10));
            // The enum's member order matters: Dilate is listed first, so it maps to 0, which is
            // the value OnRender tests for.
            props.Add(StaticListChoiceProperty.CreateForEnum<ChoiceList>(PropertyNames.Mode, ChoiceList.Dilate, false));

            return new PropertyCollection(props);
        }

        // cache these 2 values
        int radius;
        int morphMode;

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // copy repeated token values to private/local variables to remove get_Value cost
            radius = newToken.GetProperty<Int32Property>(PropertyNames.Radius).Value;
            morphMode = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Mode).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// The window spans offsets from -radius to radius on both axes. For radius 2, each output
        /// pixel reads 25 source samples, so the cost grows with the square of the radius.
        /// </summary>
        private void morph(Surface dst, Surface src, Rectangle rect, bool dilate, int radius)
        {
            int w = rect.Right;
            int h = rect.Bottom;

            int x, y, xx, yy, hmax, vmax;
            int startY = rect.Top;

            int minY = -radius;
            int maxY = radius;

            int minX = -radius;
            int maxX = radius;

            byte rxx, gxx, bxx;
            ColorBgra pixel;

            vmax = dst.Height - 1;
            hmax = dst.Width - 1;

            for (y = startY; y < h; y++)
            {
                for (x = rect.Left; x < w; x++)
                {

                    // Each channel starts at the value that loses every comparison, 0 for a
                    // maximum and 255 for a minimum, so the first sample always replaces it.
                    if (dilate)
                    {
                        rxx = 0;
                        gxx = 0;
                        bxx = 0;
                    }
                    else
                    {
                        rxx = 255;
                        gxx = 255;
                        bxx = 255;
                    }

                    for (yy = minY; yy <= maxY; yy++)
                    {
                        // Rows outside the image are clamped to the nearest edge, so border pixels
                        // are sampled repeatedly rather than skipped. With radius 2 at y = 0, rows
                        // -2 and -1 both read row 0.
                        vmax = y + yy;
                        if (vmax < 0) vmax = 0;
                        else if (vmax > (dst.Height - 1))
                            vmax = dst.Height - 1;

                        for (xx = minX; xx <= maxX; xx++)
                        {
                            // Columns are clamped to the edges in the same way. The bounds come
                            // from the destination's size, so the source is indexed as if it had
                            // the same dimensions.
                            hmax = x + xx;
                            if (hmax < 0) hmax = 0;
                            else if (hmax > (dst.Width - 1))
                                hmax = dst.Width - 1;
                            {
                                pixel = src[hmax, vmax];

                                if (dilate)
                                {
                                    rxx = Math.Max(pixel.R, rxx);
                                    gxx = Math.Max(pixel.G, gxx);
                                    bxx = Math.Max(pixel.B, bxx);
                                }
                                else
                                {
                                    rxx = Math.Min(pixel.R, rxx);
                                    gxx = Math.Min(pixel.G, gxx);
                                    bxx = Math.Min(pixel.B, bxx);
                                }
                            }
                        }
                    }

                    // Only B, G and R are passed in, so the source pixel's alpha is never read
                    // into the result.
                    dst[x, y] = ColorBgra.FromBgr(bxx, gxx, rxx);
                }
            }
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {

            Surface src = SrcArgs.Surface;
            Surface dst = DstArgs.Surface;

            // Compares against 0, the value of ChoiceList.Dilate; any other choice erodes.
            bool dilate = morphMode == 0;

            // This loop iterates through each 'roi'.
            // Each roi is a rectangle that needs to be rendered.
            // Multi-threading is done for us automatically by the host.
            for (int ri = startIndex; ri < startIndex + length; ++ri)
            {
                Rectangle roi = rois[ri];

                morph(dst, src, roi, dilate, radius);

            }
        }
    }
}
