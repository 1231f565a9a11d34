namespace IxriVia.ImageProcessing.Operations
{
    public partial class AdaptiveMedianFilterOperation
    {
        /// <summary>
        /// dst = weight * src + (1 - weight) * median, pixel by pixel.
        /// </summary>
        private static void WeightedAverage(BitmapPlane src, BitmapPlane median, BitmapPlane weight, BitmapPlane dst)
        {
            // dst gets fresh pixels; weight and median must be the size of src. A weight of 1
            // keeps src, 0 the median.
            dst.New(src.Width, src.Height);
            for (int i = 0; i < dst.Pixels.Length; i++)
            {
                dst.Pixels[i] = weight.Pixels[i] * src.Pixels[i] + (1 - weight.Pixels[i]) * median.Pixels[i];
            }
        }
    }
}
