/*
 * Integer helpers for snapping to multiples of a step, rounding floats to int and clamping.
 */
using System;

namespace IxriVia.Mathematics
{
    public static class IntMath
    {
        /// <summary>
        /// For positive values this rounds up to a multiple of stepSize: 10 with step 4 leaves
        /// remainder 2 and becomes 12, and exact multiples stay unchanged. A zero step throws
        /// DivideByZeroException.
        /// </summary>
        public static int CeilInt(int value, int stepSize)
        {
            int mod = value % stepSize;
            if (mod != 0)
            {
                value += stepSize - mod;
            }
            return value;
        }

        /// <summary>
        /// Removes the remainder, so 10 with step 4 gives 8.
        /// </summary>
        public static int FloorInt(int value, int stepSize)
        {
            return value - (value % stepSize);
        }

        /// <summary>
        /// Math.Round sends halves to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int Round(float value)
        {
            return (int) Math.Round(value);
        }

        public static int Round(double value)
        {
            return (int) Math.Round(value);
        }

        public static int EnsureRange(int value, int min, int max)
        {
            if (value <= min)
            {
                return min;
            }
            else if (value >= max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }
    }
}
