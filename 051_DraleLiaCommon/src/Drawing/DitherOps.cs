/*
 * Reduces the colours inside a rectangle of a Paint.NET surface to a palette, writing the result
 * into a destination surface using one of four dithering schemes, or copying the pixels unchanged.
 * The two public Render overloads differ only in how the ColorMatcher is built, from an explicit
 * palette or from a bit count; each then passes dst, src and rect to one private renderer. The
 * error-diffusion renderers first copy src into dst and then work in place on dst, so error pushed
 * forward is read back when later pixels are matched. The threshold and Bayer renderers read only
 * src. All colour arithmetic goes through per-channel helpers that clamp to 0..255, and
 * GetColorPalette with GetChannelValues builds evenly spaced palettes from a bit count.
 */
using PaintDotNet;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace DraleLia.Common.Drawing
{
    public static class DitherOps
    {
        #region Static Public Methods

        /// <summary>
        /// Renders a dither of the source surface
        /// </summary>
        /// <param name="dst">The destination surface; render into here</param>
        /// <param name="src">The source; used for all calculations</param>
        /// <param name="rect">The rectangle bounds the dithering algorithm must run in</param>
        /// <param name="colors">The color palette; used when requesting the closest color of a pixel</param>
        /// <param name="method">The dithering method used</param>
        /// <remarks>Does not support alpha blending</remarks>
        public static void Render(Surface dst, Surface src, Rectangle rect, ColorBgra[] colors, DitherMethod method)
        {
            // A new ColorMatcher is built on every call, so palette setup is paid once per Render
            // rather than per pixel. Any enum value without a case falls to the default and is
            // copied without quantizing.
            switch (method)
            {
                case DitherMethod.Threshold:

                    RenderThreshold(dst, src, rect, new ColorMatcher(colors));
                    break;
                
                case DitherMethod.FloydSteinberg:

                    RenderFloydSteinberg(dst, src, rect, new ColorMatcher(colors));
                    break;
                
                case DitherMethod.Bayer:

                    RenderBayer(dst, src, rect, new ColorMatcher(colors));
                    break;

                case DitherMethod.Atkinson:

                    RenderAtkinson(dst, src, rect, new ColorMatcher(colors));
                    break;

                default:

                    // Pixels of dst outside rect are never touched here or by any renderer, so the
                    // caller keeps whatever was already there.
                    CopySurface(dst, src, rect);
                    break;
            }
        }

        /// <summary>
        /// Renders a dither of the source surface
        /// </summary>
        /// <param name="dst">The destination surface; render into here</param>
        /// <param name="src">The source; used for all calculations</param>
        /// <param name="rect">The rectangle bounds the dithering algorithm must run in</param>
        /// <param name="bitsPerPixel">The color palette is reduced to give the specified number of bits per pixel; used when requesting the closest color of a pixel</param>
        /// <param name="method">The dithering method used</param>
        /// <remarks>Does not support alpha blending</remarks>
        public static void Render(Surface dst, Surface src, Rectangle rect, int bitsPerPixel, DitherMethod method)
        {
            // Mirrors the palette overload case for case; only the ColorMatcher constructor
            // argument differs, so a new method must be added to both switches.
            switch (method)
            {
                case DitherMethod.Threshold:

                    RenderThreshold(dst, src, rect, new ColorMatcher(bitsPerPixel));
                    break;

                case DitherMethod.FloydSteinberg:

                    RenderFloydSteinberg(dst, src, rect, new ColorMatcher(bitsPerPixel));
                    break;

                case DitherMethod.Bayer:

                    RenderBayer(dst, src, rect, new ColorMatcher(bitsPerPixel));
                    break;

                case DitherMethod.Atkinson:

                    RenderAtkinson(dst, src, rect, new ColorMatcher(bitsPerPixel));
                    break;

                default:

                    CopySurface(dst, src, rect);
                    break;
            }
        }
        #endregion

        #region Static Private Methods
        /// <summary>
        /// Uses the unchecked accessors with no bounds test of its own, so rect must lie inside
        /// both surfaces; the same precondition holds for every renderer below.
        /// </summary>
        private static unsafe void CopySurface(Surface dst, Surface src, Rectangle rect)
        {
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    *dst.GetPointAddressUnchecked(x, y) = src.GetPointUnchecked(x, y);
                }
            }
        }

        /// <summary>
        /// Each pixel is matched on its own with no error carried, so flat areas between palette
        /// colours turn into solid bands.
        /// </summary>
        private static unsafe void RenderThreshold(Surface dst, Surface src, Rectangle rect, ColorMatcher matcher)
        {
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    *dst.GetPointAddressUnchecked(x, y) = matcher.GetClosestColor(src.GetPointUnchecked(x, y));
                }
            }
        }

        /// <summary>
        /// Copying first is what lets the second pass add error to pixels it has not reached yet;
        /// without it, pushed error would land on stale dst content instead of the source values.
        /// </summary>
        private static unsafe void RenderFloydSteinberg(Surface dst, Surface src, Rectangle rect, ColorMatcher matcher)
        {
            //make a copy of src into dst
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    *dst.GetPointAddressUnchecked(x, y) = src.GetPointUnchecked(x, y);
                }
            }

            ColorBgra accColor, oldColor, closestColor, diff, negDiff;
            Point current;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // Reads dst, not src: by now this pixel may already hold error added while
                    // earlier pixels in this row or the row above were processed.
                    oldColor = dst.GetPointUnchecked(x, y);
                    closestColor = matcher.GetClosestColor(oldColor);

                    *dst.GetPointAddressUnchecked(x, y) = closestColor;

                    //http://en.wikipedia.org/wiki/Floyd%E2%80%93Steinberg_dithering

                    //Floyd-Steinberg dithering diffuses the error of 1 color onto 4 neighbouring colors  
                    //     X   7 / 16
                    //3 / 16  5 / 16  1 / 16
                    diff = Subtract(oldColor, closestColor);
                    // Because channels are bytes, the signed error is split into two non-negative
                    // colours. Example red: old 100, closest 128 gives diff 0 and negDiff 28; old
                    // 140, closest 128 gives diff 12 and negDiff 0.
                    negDiff = Subtract(closestColor, oldColor);

                    //right pixel
                    current = new Point(x + 1, y);
                    // Rectangle.Contains excludes Right and Bottom, so on the last column or row
                    // this share of the error is dropped rather than wrapped. All four targets
                    // come later in scan order, so no pixel that is already quantized is changed
                    // again.
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        // Adds the positive part and removes the negative part, clamping after
                        // each step. Example: neighbour red 100 with negDiff 28 becomes 100 + 0 -
                        // round(28 × 7/16 = 12.25) = 88.
                        accColor = Subtract(Add(accColor, Multiply(diff, 7.0 / 16.0)), Multiply(negDiff, 7.0 / 16.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //pixel beneath, left
                    current = new Point(x - 1, y + 1);
                    // On the first column x - 1 falls left of rect, so this share is lost there.
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 3.0 / 16.0)), Multiply(negDiff, 3.0 / 16.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //pixel beneath
                    current = new Point(x, y + 1);
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 5.0 / 16.0)), Multiply(negDiff, 5.0 / 16.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //pixel beneath, right
                    current = new Point(x + 1, y + 1);
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 16.0)), Multiply(negDiff, 1.0 / 16.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }
                }
            }
        }

        /// <summary>
        /// Touches no neighbours, so it reads straight from src and needs no initial copy.
        /// </summary>
        private static unsafe void RenderBayer(Surface dst, Surface src, Rectangle rect, ColorMatcher matcher)
        {
            ColorBgra color;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // The next line scales each channel, alpha included, by 0.5 + t, where t is a
                    // table entry between 1/65 and 64/65 that averages 0.5, so the mean level is
                    // kept. Example: channel 200, t = 1/65 gives 100 + 3 = 103; t = 64/65 gives
                    // 100 + 197 = 297, which is clamped to 255. The table is indexed by x % 8
                    // first and y % 8 second, so the pattern tiles from the surface origin, not
                    // from rect.
                    color = src.GetPointUnchecked(x, y);

                    //subtract median to get rid of bright colors being white and dark colors being black
                    color = Add(Subtract(color, Multiply(color, 0.5)), Multiply(color, bayer8x8[x % 8, y % 8]));

                    *dst.GetPointAddressUnchecked(x, y) = matcher.GetClosestColor(color);
                }
            }
        }

        /// <summary>
        /// Same two-pass, in-place scheme as Floyd-Steinberg, but with six targets each taking 1/8.
        /// Only 6/8 of each error is passed on, and the rest is discarded.
        /// </summary>
        private static unsafe void RenderAtkinson(Surface dst, Surface src, Rectangle rect, ColorMatcher matcher)
        {
            //make a copy of src into dst
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    *dst.GetPointAddressUnchecked(x, y) = src.GetPointUnchecked(x, y);
                }
            }

            ColorBgra accColor, oldColor, closestColor, diff, negDiff;
            Point current;

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // As with Floyd-Steinberg, this value already includes error passed forward
                    // from up to two pixels to the left and two rows above.
                    oldColor = dst.GetPointUnchecked(x, y);
                    closestColor = matcher.GetClosestColor(oldColor);

                    *dst.GetPointAddressUnchecked(x, y) = closestColor;

                    //http://en.wikipedia.org/wiki/Atkinson_dithering

                    //Atkinson dithering diffuses the error of 1 color onto 6 neighbouring colors  
                    //     X   1 / 8   1 / 8
                    // 1 / 8   1 / 8   1 / 8
                    //     1 / 8
                    diff = Subtract(oldColor, closestColor);
                    // Same split into non-negative halves as in Floyd-Steinberg, because byte
                    // channels cannot hold a signed error.
                    negDiff = Subtract(closestColor, oldColor);
                    
                    //1st pixel
                    current = new Point(x + 1, y);
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 8.0)), Multiply(negDiff, 1.0 / 8.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //2nd pixel
                    current = new Point(x + 2, y);
                    // Two columns to the right, so both the last and the second-to-last column of
                    // rect lose this share.
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 8.0)), Multiply(negDiff, 1.0 / 8.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //3rd pixel
                    current = new Point(x - 1, y + 1);
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 8.0)), Multiply(negDiff, 1.0 / 8.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //4th pixel
                    current = new Point(x, y + 1);
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 8.0)), Multiply(negDiff, 1.0 / 8.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //5th pixel
                    current = new Point(x + 1, y + 1);
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 8.0)), Multiply(negDiff, 1.0 / 8.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }

                    //6th pixel
                    current = new Point(x, y + 2);
                    // Reaches two rows down; on the last two rows of rect this share is dropped.
                    if (rect.Contains(current))
                    {
                        accColor = dst.GetPointUnchecked(current);
                        accColor = Subtract(Add(accColor, Multiply(diff, 1.0 / 8.0)), Multiply(negDiff, 1.0 / 8.0));
                        *dst.GetPointAddressUnchecked(current) = accColor;
                    }
                }
            }
        }

        /// <summary>
        /// Works on each channel separately, alpha included; a sum over 255 saturates to 255, e.g.
        /// 200 + 100 gives 300, which clamps to 255.
        /// </summary>
        private static ColorBgra Add(ColorBgra color1, ColorBgra color2)
        {
            byte blue = ClampToByte(color1.B + color2.B);
            byte green = ClampToByte(color1.G + color2.G);
            byte red = ClampToByte(color1.R + color2.R);
            byte alpha = ClampToByte(color1.A + color2.A);

            return ColorBgra.FromBgra(blue, green, red, alpha);
        }

        /// <summary>
        /// Clamping here means a channel where color2 exceeds color1 gives 0, not a negative value;
        /// error diffusion therefore carries the negative part of the error as its own colour.
        /// </summary>
        private static ColorBgra Subtract(ColorBgra color1, ColorBgra color2)
        {
            // Example: blue 30 minus blue 50 gives -20, which clamps to 0, while red 50 minus 30
            // gives 20.
            byte blue = ClampToByte(color1.B - color2.B);
            byte green = ClampToByte(color1.G - color2.G);
            byte red = ClampToByte(color1.R - color2.R);
            byte alpha = ClampToByte(color1.A - color2.A);

            return ColorBgra.FromBgra(blue, green, red, alpha);
        }

        /// <summary>
        /// The scale factor also applies to alpha, and each product is rounded by ClampToByte, so
        /// 28 × 7/16 = 12.25 becomes 12.
        /// </summary>
        private static ColorBgra Multiply(ColorBgra color, double amount)
        {
            byte blue = ClampToByte(color.B * amount);
            byte green = ClampToByte(color.G * amount);
            byte red = ClampToByte(color.R * amount);
            byte alpha = ClampToByte(color.A * amount);

            return ColorBgra.FromBgra(blue, green, red, alpha);
        }

        /// <summary>
        /// Math.Round here uses the default round-half-to-even, so 2.5 becomes 2 and 3.5 becomes 4;
        /// values are clamped before rounding, so the cast never overflows.
        /// </summary>
        private static byte ClampToByte(double d)
        {
            if (d < 0)
            {
                return 0;
            }
            else if (d > 255)
            {
                return 255;
            }

            return (byte)Math.Round(d);
        }

        /// <summary>
        /// Get best 16-level gray ordered by intensity.
        /// </summary>
        static double[,] bayer2x2 = new double[,]
		{
            { 2.0 / 10.0, 6.0 / 10.0},
            { 8.0 / 10.0, 4.0 / 10.0}
		};

        /// <summary>
        /// Get best 64-level gray ordered by intensity.
        /// </summary>
        static double[,] bayer3x3 = new double[,]
		{
            { 3.0 / 10.0, 7.0 / 10.0, 4.0 / 10.0 },
            { 6.0 / 10.0, 1.0 / 10.0, 9.0 / 10.0 },
            { 2.0 / 10.0, 8.0 / 10.0, 5.0 / 10.0 }
        };

        /// <summary>
        /// Get best 256-level gray ordered by intensity.
        /// </summary>
        static double[,] bayer4x4 = new double[,]
		{
			{  1.0 / 17.0,  9.0 / 17.0,  3.0 / 17.0, 11.0 / 17.0 },
			{ 13.0 / 17.0,  5.0 / 17.0, 15.0 / 17.0,  7.0 / 17.0 },
			{  4.0 / 17.0, 12.0 / 17.0,  2.0 / 17.0, 10.0 / 17.0 },
			{ 16.0 / 17.0,  8.0 / 17.0, 14.0 / 17.0,  6.0 / 17.0 }
        };

        /// <summary>
        /// Get best 4096-level gray ordered by intensity.
        /// </summary>
        static double[,] bayer8x8 = new double[,]
		{
			{  1.0 / 65.0, 49.0 / 65.0, 13.0 / 65.0, 61.0 / 65.0,  4.0 / 65.0, 52.0 / 65.0, 16.0 / 65.0, 64.0 / 65.0 },
			{ 33.0 / 65.0, 17.0 / 65.0, 45.0 / 65.0, 29.0 / 65.0, 36.0 / 65.0, 20.0 / 65.0, 48.0 / 65.0, 32.0 / 65.0 },
			{  9.0 / 65.0, 57.0 / 65.0,  5.0 / 65.0, 53.0 / 65.0, 12.0 / 65.0, 60.0 / 65.0,  8.0 / 65.0, 56.0 / 65.0 },
			{ 41.0 / 65.0, 25.0 / 65.0, 37.0 / 65.0, 21.0 / 65.0, 44.0 / 65.0, 28.0 / 65.0, 40.0 / 65.0, 24.0 / 65.0 },
			{  3.0 / 65.0, 51.0 / 65.0, 15.0 / 65.0, 63.0 / 65.0,  2.0 / 65.0, 50.0 / 65.0, 14.0 / 65.0, 62.0 / 65.0 },
			{ 35.0 / 65.0, 19.0 / 65.0, 47.0 / 65.0, 31.0 / 65.0, 34.0 / 65.0, 18.0 / 65.0, 46.0 / 65.0, 30.0 / 65.0 },
			{ 11.0 / 65.0, 59.0 / 65.0,  7.0 / 65.0, 55.0 / 65.0, 10.0 / 65.0, 58.0 / 65.0,  6.0 / 65.0, 54.0 / 65.0 },
			{ 43.0 / 65.0, 27.0 / 65.0, 39.0 / 65.0, 23.0 / 65.0, 42.0 / 65.0, 26.0 / 65.0, 38.0 / 65.0, 22.0 / 65.0 }
		};

        /// <summary>
        /// Builds an evenly spaced palette, grey for 1 or 2 bits and an RGB cube for 3 or more,
        /// with the same number of entries as 2 to the power of bitsPerPixel.
        /// </summary>
        public static ColorBgra[] GetColorPalette(int bitsPerPixel)
        {
            // Only the upper bound is checked; 0 or a negative value matches neither branch below
            // and returns an empty array.
            if (bitsPerPixel > 24)
            {
                throw new ArgumentException("The value for bits must be in the range [1, 24]");
            }

            //http://www.compuphase.com/graphic/bayer.htm

            List<ColorBgra> palette = new List<ColorBgra>();

            // Gives 2 greys {0, 255} for 1 bit and 4 greys {0, 85, 170, 255} for 2 bits.
            if (bitsPerPixel == 1 || bitsPerPixel == 2)
            {
                int greyLevels = (int)Math.Pow(2, bitsPerPixel);

                byte[] values = GetChannelValues(greyLevels);

                foreach (byte b in values)
                {
                    palette.Add(ColorBgra.FromBgr(b, b, b));
                }
            }
            else if (bitsPerPixel >= 3)
            {
                //not every possible color
                //r * 2 ^ (bits / 3), g * 2 ^ (bits / 3), b * 2 ^ (bits / 3)
                //http://en.wikipedia.org/wiki/List_of_8-bit_computer_hardware_palettes#Robert_Hamey.27s_uniform_RGB_dithered_palettes

                int redCount = bitsPerPixel / 3;
                int greenCount = bitsPerPixel / 3;
                int blueCount = bitsPerPixel / 3;

                // The first spare bit goes to green and the second to red. Example: 8 bits gives 2
                // each with remainder 2, so red 3, green 3, blue 2.
                int remainder = bitsPerPixel % 3;

                if (remainder == 1)
                {
                    greenCount++;
                }
                else if (remainder == 2)
                {
                    greenCount++;
                    redCount++;
                }

                // For 8 bits this is 8 × 8 × 4 = 256 colours; at 24 bits it is 256 levels per
                // channel, or 16,777,216 entries, all held in the list.
                int redLevels = (int)Math.Pow(2, redCount);
                int greenLevels = (int)Math.Pow(2, greenCount);
                int blueLevels = (int)Math.Pow(2, blueCount);

                byte[] redValues = GetChannelValues(redLevels);
                byte[] greenValues = GetChannelValues(greenLevels);
                byte[] blueValues = GetChannelValues(blueLevels);

                // Red is the outer loop and blue the inner one, so blue changes fastest: the
                // palette starts black, then the next blue level, with pure white last.
                foreach (byte red in redValues)
                {
                    foreach (byte green in greenValues)
                    {
                        foreach (byte blue in blueValues)
                        {
                            palette.Add(ColorBgra.FromBgr(blue, green, red));
                        }
                    }
                }
            }

            return palette.ToArray();
        }

        /// <summary>
        /// Calculate a range of 8 bit values based on number of levels of that color.
        /// </summary>
        public static byte[] GetChannelValues(int levels)
        {
            // Needs levels of 2 or more; 0 returns an empty array, and 1 makes the divisor zero.
            byte[] values = new byte[levels];

            int i = 0;

            // Each slot gets its share of 255 in whole numbers, so the first is 0 and the last
            // 255 for any count.
            while (i < levels)
            {
                // Multiplying before the integer division keeps precision, and the product stays
                // small (at most 255 × 255 for 256 levels). Example with 8 levels: 0, 36, 72, 109,
                // 145, 182, 218, 255, each value rounded down.
                values[i] = (byte)(255 * i / (levels - 1));
                i++;
            }

            return values;
        }
        #endregion
    }
}
