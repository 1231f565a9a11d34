using System;
using PaintDotNet;
using PaintDotNet.Effects;

namespace DraleLia.Common.Drawing
{
    /// <summary>
    /// Maps a color either to the nearest entry of a fixed list or to evenly spaced levels for a
    /// bit depth. The list constructor sets list mode, and the bit-depth constructor sets level
    /// mode.
    /// </summary>
    public class ColorMatcher
    {
        private ColorBgra[] colors;
        private int bitsPerPixel;
        private bool useList;

        public ColorMatcher(ColorBgra[] colors)
        {
            this.colors = colors;
            this.useList = true;
        }

        public ColorMatcher(int bitsPerPixel)
        {
            // Values above 24 throw. No other bound is checked here.
            if (bitsPerPixel > 24)
            {
                throw new ArgumentException("The value for bits must be in the range [1, 24]");
            }

            this.bitsPerPixel = bitsPerPixel;
            this.useList = false;
        }

        public unsafe ColorBgra GetClosestColor(ColorBgra color)
        {
            if (this.useList)
            {
                // An empty list returns the input color unchanged.
                if (colors.Length == 0)
                {
                    return color;
                }

                int cB = color.B;
                int cG = color.G;
                int cR = color.R;
                int cA = color.A;
                int minimum = Int32.MaxValue;
                // The search starts from the first entry, so a list whose entries are all
                // transparent returns colors[0].
                ColorBgra actualColor = colors[0];

                foreach (ColorBgra tempColor in colors)
                {
                    // Entries with zero alpha never take part in the match.
                    if (tempColor.A != 0)
                    {
                        int diffB = Math.Abs(cB - tempColor.B);
                        int diffG = Math.Abs(cG - tempColor.G);
                        int diffR = Math.Abs(cR - tempColor.R);
                        int diffA = Math.Abs(cA - tempColor.A);
                        // The distance is the sum of absolute channel differences, alpha included.
                        // An exact match ends the search early, and on a tie the earlier entry
                        // wins because the test is strictly less-than.
                        int diffTotal = diffB + diffG + diffR + diffA;

                        if (diffTotal == 0)
                        {
                            actualColor = tempColor;
                            break;
                        }                    

                        // if this diff is the new minimum
                        if (diffTotal < minimum)
                        {
                            // set the new minimum
                            minimum = diffTotal;
                            actualColor = tempColor;                            
                        }
                    }
                }
                return actualColor;
            }
            else
            {
                // One or two bits give gray levels. With 2 bits there are 4 levels and the step is
                // round(255/3) = 85, giving 0, 85, 170 and 255.
                if (this.bitsPerPixel == 1 || this.bitsPerPixel == 2)
                {
                    int availableColors = (int)Math.Pow(2d, this.bitsPerPixel);
                    int jumpAmount = (int)Math.Round((255f / ((float)availableColors - 1)), 0);
                    int col = Clamp((color.B + color.G + color.R) / 3, jumpAmount, 0, 255);
                    return ColorBgra.FromBgra((byte)col, (byte)col, (byte)col, 255);
                }
                else
                {
                    // The bits are split evenly across channels, and a leftover bit goes to green
                    // first, then red. For 8 bits that gives R3 G3 B2, with steps 36, 36 and 85.
                    int redBits = (this.bitsPerPixel / 3);
                    int greenBits = (this.bitsPerPixel / 3);
                    int blueBits = (this.bitsPerPixel / 3);
                    int extra = this.bitsPerPixel % 3;

                    if (extra == 1)
                    {
                        greenBits += 1;
                    }
                    else if (extra == 2)
                    {
                        greenBits += 1;
                        redBits += 1;
                    }

                    int redAvailableColors = 1 << redBits;
                    int greenAvailableColors = 1 << greenBits;
                    int blueAvailableColors = 1 << blueBits;

                    int redjumpAmount = (int)Math.Round(((255f / ((float)redAvailableColors - 1))), 0);
                    int greenjumpAmount = (int)Math.Round(((255f / ((float)greenAvailableColors - 1))), 0);
                    int bluejumpAmount = (int)Math.Round(((255f / ((float)blueAvailableColors - 1))), 0);

                    int r = Clamp(color.R, redjumpAmount, 0, 255);
                    int g = Clamp(color.G, greenjumpAmount, 0, 255);
                    int b = Clamp(color.B, bluejumpAmount, 0, 255);

                    // The result is always opaque.
                    return ColorBgra.FromBgra((byte)b, (byte)g, (byte)r, 255);
                }
            }
        }

        /// <summary>
        /// Rounds i to the nearest multiple of multipleOf, rounding a half down, then limits it to
        /// [min, max]. The limit matters: with step 8, 255 rounds to 256 and is held at 255.
        /// </summary>
        private int Clamp(int i, int multipleOf, int min, int max)
        {
            int remainder = i % multipleOf;
            if (remainder <= multipleOf / 2)
            {
                i -= remainder;
            }
            else
            {
                i += (multipleOf - remainder);
            }
            if (i < min)
            {
                i = min;
            }
            if (i > max)
            {
                i = max;
            }
            return i;
        }

        public int ColorCount
        {
            get
            {
                // In list mode this counts every entry, transparent ones included.
                if (this.useList)
                {
                    return this.colors.Length;
                }
                else
                {
                    return (int)Math.Pow(2d, this.bitsPerPixel);
                }
            }
        }
    }
}
