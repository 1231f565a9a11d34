using System;

namespace IxriVia.ImageProcessing.Operations
{
    public partial class ResizeBilinearOperation
    {
        /// <summary>
        /// Resizes the srcWidth x srcHeight area at the source's top-left to NewWidth x NewHeight,
        /// pixel centres mapped onto pixel centres.
        /// </summary>
        protected void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane, int srcWidth, int srcHeight)
        {
            var result = new BitmapPlane();
            result.New(NewWidth, NewHeight);
            float xScale = (float)srcWidth / NewWidth;
            float yScale = (float)srcHeight / NewHeight;
            for (int y = 0; y < NewHeight; y++)
            {
                float ySrc = Math.Max(0, Math.Min(srcHeight - 1, (y + 0.5f) * yScale - 0.5f));
                int y0 = (int)ySrc;
                int y1 = Math.Min(y0 + 1, srcHeight - 1);
                float fy = ySrc - y0;
                for (int x = 0; x < NewWidth; x++)
                {
                    float xSrc = Math.Max(0, Math.Min(srcWidth - 1, (x + 0.5f) * xScale - 0.5f));
                    int x0 = (int)xSrc;
                    int x1 = Math.Min(x0 + 1, srcWidth - 1);
                    float fx = xSrc - x0;
                    result[x, y] = (1 - fy) * ((1 - fx) * srcPlane[x0, y0] + fx * srcPlane[x1, y0])
                                 + fy * ((1 - fx) * srcPlane[x0, y1] + fx * srcPlane[x1, y1]);
                }
            }
            dstPlane.TakeOver(result);
        }
    }

    partial class ResizeHalfOperation
    {
        /// <summary>
        /// Each destination pixel is the mean of a 2x2 block; an odd last row or column is dropped.
        /// </summary>
        public void Apply(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            var result = new BitmapPlane();
            result.New(srcPlane.Width / 2, srcPlane.Height / 2);
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    result[x, y] = (srcPlane[2 * x, 2 * y] + srcPlane[2 * x + 1, 2 * y]
                                  + srcPlane[2 * x, 2 * y + 1] + srcPlane[2 * x + 1, 2 * y + 1]) / 4;
                }
            }
            dstPlane.TakeOver(result);
        }
    }
}
