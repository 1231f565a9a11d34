namespace IxriVia.ImageProcessing.Operations
{
    /// <summary>
    /// The default texture: raised tiles one pixel apart, so a tiled texture shows a grid.
    /// </summary>
    public static class TextureGenerator
    {
        /// <summary>
        /// 1 inside the tile, 0 on its last row and column.
        /// </summary>
        public static BitmapPlane CreatePixelTexture(int width, int height)
        {
            var plane = new BitmapPlane();
            plane.New(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    plane[x, y] = (x == width - 1 || y == height - 1) ? 0f : 1f;
                }
            }
            return plane;
        }

        /// <summary>
        /// A one-plane bitmap at gamma 1 holding the plane.
        /// </summary>
        public static PlanarBitmap TextureBitmap(BitmapPlane plane)
        {
            var bitmap = new PlanarBitmap(1, 1.0);
            bitmap.Planes[0] = plane;
            return bitmap;
        }
    }
}
