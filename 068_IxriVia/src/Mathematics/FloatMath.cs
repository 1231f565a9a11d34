/*
 * Small float and double helpers for clamping, inclusive range tests and squaring.
 */
namespace IxriVia.Mathematics
{
    public static class FloatMath
    {
        /// <summary>
        /// Both bounds are inclusive; a NaN value fails both comparisons and is returned unchanged.
        /// </summary>
        public static float EnsureRange(float value, float min, float max)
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

        /// <summary>
        /// Both ends count as inside, so InRange(1, 0, 1) is true.
        /// </summary>
        public static bool InRange(double value, double min, double max)
        {
            return value >= min && value <= max;
        }

        public static double Sqr(double value)
        {
            return value * value;
        }

        public static float Sqr(float value)
        {
            return value * value;
        }
    }

}
