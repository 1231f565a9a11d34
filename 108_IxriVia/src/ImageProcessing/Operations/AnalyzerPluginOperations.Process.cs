namespace IxriVia.ImageProcessing.Operations
{
    public partial class AnalyzerPluginOperations
    {
        /// <summary>
        /// Hands the pinned source pixels to the library; its result arrives through the
        /// cmdCreateImageWindow callback into dstPlane.
        /// </summary>
        protected override unsafe void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            lock (_sync)
            {
                _dstPlane = dstPlane;
                _gotNewImage = false;
                fixed (float* pixels = srcPlane.Pixels)
                {
                    var container = new AnalyzerPluginWrapper.ImageContainer();
                    container.SetImage(srcPlane, (System.IntPtr)pixels);
                    Library.ProcessImage(OperationTag, ref container);
                }
                if (!_gotNewImage)
                {
                    throw new System.Exception("The plugin returned no image");
                }
            }
        }
    }

    public partial class AnalyzerPluginWrapper
    {
        public partial struct ImageContainer
        {
            /// <summary>
            /// Copies a f32bitFloat image from Map into the plane.
            /// </summary>
            public unsafe void GetImage(BitmapPlane plane)
            {
                plane.New(Width, Height);
                for (int y = 0; y < Height; y++)
                {
                    float* row = (float*)((byte*)Map + y * BytesPerLine);
                    for (int x = 0; x < Width; x++)
                    {
                        plane[x, y] = row[x];
                    }
                }
            }
        }
    }
}
