using System;

namespace IxriVia.ImageProcessing.Operations
{
    public abstract class MirrorOperation : BitmapOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            Apply(srcPlane, dstPlane);
        }

        /// <summary>
        /// Reverses each row, e.g. for width 4, x 0 goes to 3 and x 3 goes to 0. dstPlane is
        /// reallocated to the source size.
        /// </summary>
        public static void Apply(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            dstPlane.New(srcPlane.Width, srcPlane.Height);
            int xDst;
            for (int yDst = 0; yDst < srcPlane.Height; yDst++)
            {
                for (int xSrc = 0; xSrc < srcPlane.Width; xSrc++)
                {
                    xDst = (srcPlane.Width - 1) - xSrc;
                    dstPlane[xDst, yDst] = srcPlane[xSrc, yDst];
                }
            }
        }
    }

    public abstract class FlipOperation : BitmapOperation
    {
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            Apply(srcPlane, dstPlane);
        }

        /// <summary>
        /// Copies whole rows in reverse order. Array.Copy relies on Pixels being row-major with a
        /// stride equal to Width.
        /// </summary>
        public static void Apply(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            dstPlane.New(srcPlane.Width, srcPlane.Height);
            for (int ySrc = 0; ySrc < srcPlane.Height; ySrc++)
            {
                Array.Copy(srcPlane.Pixels, ySrc * srcPlane.Width, dstPlane.Pixels, (srcPlane.Height - 1 - ySrc) * srcPlane.Width, srcPlane.Width);
            }
        }
    }
}
