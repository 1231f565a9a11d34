using System;

namespace IxriVia.ImageProcessing.Filters
{
    /// <summary>
    /// First-order recursive filters run forward and backward along rows, then along columns.
    /// The filter size is the decay length in pixels. Smooth averages; Min and Max follow the
    /// values down (or up) at once and let go of them with the same decay, giving envelopes.
    /// </summary>
    public static class IIRFilters
    {
        public static void Smooth(BitmapPlane plane, float filterSize)
        {
            Run(plane, filterSize, 0);
        }

        public static void Min(BitmapPlane plane, float filterSize)
        {
            Run(plane, filterSize, -1);
        }

        public static void Max(BitmapPlane plane, float filterSize)
        {
            Run(plane, filterSize, 1);
        }

        /// <summary>
        /// envelope: 0 smooths, -1 keeps the lower and 1 the higher of value and filtered value.
        /// </summary>
        private static void Run(BitmapPlane plane, float filterSize, int envelope)
        {
            float a = (float)Math.Exp(-1 / Math.Max(filterSize, 1e-3f));
            float[] p = plane.Pixels;
            int w = plane.Width;
            int h = plane.Height;
            for (int y = 0; y < h; y++)
            {
                Pass(p, y * w, 1, w, a, envelope);
                Pass(p, y * w + w - 1, -1, w, a, envelope);
            }
            for (int x = 0; x < w; x++)
            {
                Pass(p, x, w, h, a, envelope);
                Pass(p, x + (h - 1) * w, -w, h, a, envelope);
            }
        }

        private static void Pass(float[] p, int start, int step, int count, float a, int envelope)
        {
            float state = p[start];
            for (int i = 0, k = start; i < count; i++, k += step)
            {
                float filtered = a * state + (1 - a) * p[k];
                state = envelope < 0 ? Math.Min(p[k], filtered) : envelope > 0 ? Math.Max(p[k], filtered) : filtered;
                p[k] = state;
            }
        }
    }
}
