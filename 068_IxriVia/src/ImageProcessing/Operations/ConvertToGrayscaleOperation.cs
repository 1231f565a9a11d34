namespace IxriVia.ImageProcessing.Operations
{
    public partial class ConvertToGrayscaleOperation
    {
        /// <summary>
        /// Luma of planes 0, 1, 2 (red, green, blue) with weights 0.299, 0.587, 0.114. A single
        /// plane is already gray and is copied.
        /// </summary>
        public static BitmapPlane ConvertToGrayscale(PlanarBitmap bitmap)
        {
            BitmapPlane result = new BitmapPlane(bitmap.Planes[0]);
            if (bitmap.PlaneCount >= 3)
            {
                float[] r = bitmap.Planes[0].Pixels, g = bitmap.Planes[1].Pixels, b = bitmap.Planes[2].Pixels;
                for (int i = 0; i < result.Pixels.Length; i++)
                {
                    result.Pixels[i] = 0.299f * r[i] + 0.587f * g[i] + 0.114f * b[i];
                }
            }
            return result;
        }
    }
}
