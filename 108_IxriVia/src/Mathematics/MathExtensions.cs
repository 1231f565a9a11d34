using System;

namespace IxriVia.Mathematics
{
    public static class IntMath
    {
        /// <summary>
        /// Rounds up to a multiple of stepSize, e.g. CeilInt(10, 4) = 12. A stepSize of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public static int CeilInt(int value, int stepSize)
        {
            var val = value % stepSize;
            if (val != 0)
                value += (stepSize - val);
            return value;
        }

        public static int FloorInt(int value, int stepSize)
        {
            // Because % keeps the sign, negative values move toward zero, e.g. FloorInt(10, 4) = 8
            // and FloorInt(-10, 4) = -8.
            return value - value % stepSize;
        }

        public static int Round(float value)
        {
            // Math.Round rounds halves to even, so Round(2.5f) is 2 and Round(3.5f) is 4.
            return (int)Math.Round(value);
        }

        public static int Round(double value)
        {
            return (int)Math.Round(value);
        }

        public static int EnsureRange(int value, int min, int max)
        {
            if (value <= min)
                return min;
            if (value >= max)
                return max;
            return value;
        }
    }

    public static class FloatMath
    {
        public static float EnsureRange(float value, float min, float max)
        {
            if (value <= min)
                return min;
            if (value >= max)
                return max;
            return value;
        }

        public static bool InRange(double value, double min, double max)
        {
            return (value >= min && value <= max);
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
