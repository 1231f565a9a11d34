// Stand-in for the host editor's API: repeatable per-pixel random numbers for the built-in noise
// and frosted glass effects (the same pixel gets the same number whatever the rendering order).
namespace PaintDotNet.Effects
{
    internal static class PixelHash
    {
        /// <summary>A number in [0, 1) for pixel x, y and stream n.</summary>
        public static double Next(int x, int y, int n)
        {
            unchecked
            {
                uint h = (uint)x * 0x8da6b343u ^ (uint)y * 0xd8163841u ^ (uint)n * 0xcb1ab31fu;
                h ^= h >> 16;
                h *= 0x7feb352du;
                h ^= h >> 15;
                h *= 0x846ca68bu;
                h ^= h >> 16;
                return h / 4294967296.0;
            }
        }

        /// <summary>A roughly normal number (mean 0, deviation 1) from four uniform ones.</summary>
        public static double Gaussian(int x, int y, int n)
        {
            double sum = 0;
            for (int i = 0; i < 4; ++i)
            {
                sum += Next(x, y, n * 4 + i);
            }
            return (sum - 2) * 1.7320508;
        }
    }
}
