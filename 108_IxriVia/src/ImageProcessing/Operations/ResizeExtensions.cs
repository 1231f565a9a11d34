using IxriVia.ImageProcessing;

namespace IxriVia.ImageProcessing.Operations
{
    public static class ResizeExtensions
    {
        /// <summary>
        /// The canvas is resized in place, with the image anchored at the top-left corner.
        /// </summary>
        public static void ResizeCanvas(this BitmapPlane plane, int newWidth, int newHeight)
        {
            var resizedPlane = new BitmapPlane();
            var rcOp = new ResizeCanvasOperation();
            rcOp.NewWidth = newWidth;
            rcOp.NewHeight = newHeight;
            rcOp.Apply(plane, resizedPlane);
            plane.TakeOver(resizedPlane);
        }

        public static void ResizeBilinear(this PlanarBitmap bitmap, int newWidth, int newHeight)
        {
            var operation = new ResizeBilinearOperation();
            operation.NewWidth = newWidth;
            operation.NewHeight = newHeight;
            // Only DstBitmap is set, so the bitmap itself receives the resized planes.
            operation.DstBitmap = bitmap;
            operation.Apply();
        }
    }
}
