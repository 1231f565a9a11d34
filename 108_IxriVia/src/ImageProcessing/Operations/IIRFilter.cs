/*
 * Each extension method builds an operation, copies its arguments into the operation's fields and
 * calls Apply, which writes back into the given bitmap or plane. InPlaceBitmapOperation makes
 * DstBitmap both source and target. It copies SrcBitmap in first only when one is set. It then
 * passes each plane twice, with its index, to ApplyToPlane. The smoothing and highpass operations
 * also accept a lone BitmapPlane, skipping the bitmap fields.
 */
using System;
using System.Linq;
using IxriVia.ImageProcessing.Filters;
using IxriVia.ImageProcessing;

namespace IxriVia.ImageProcessing.Operations
{
    public static class IIRFilterExtensions
    {
        public static void IIRSmooth(this PlanarBitmap bitmap, float filterSize)
        {
            var operation = new IIRSmoothOperation();
            operation.DstBitmap = bitmap;
            operation.FilterSize = filterSize;
            operation.Apply();
        }
        /// <summary>
        /// No DstBitmap is set here; Apply(plane) filters the plane itself.
        /// </summary>
        public static void IIRSmooth(this BitmapPlane plane, float filterSize)
        {
            var operation = new IIRSmoothOperation();
            operation.FilterSize = filterSize;
            operation.Apply(plane);
        }
        public static void IIRHighpass(this PlanarBitmap bitmap, float filterSize, float scale, float bias)
        {
            var operation = new IIRHighpassOperation();
            operation.DstBitmap = bitmap;
            operation.FilterSize = filterSize;
            operation.Scale = scale;
            operation.Bias = bias;
            operation.Apply();
        }

        public static void IIRSharpen(this PlanarBitmap bitmap, float filterStrength, float filterSize)
        {
            var operation = new IIRSharpenOperation();
            operation.DstBitmap = bitmap;
            operation.FilterStrength = filterStrength;
            operation.FilterSize = filterSize;
            operation.Apply();


        }
    }

    public class InPlaceBitmapOperation : BitmapOperation
    {
        public override void Apply()
        {
            // Without a SrcBitmap the existing contents of DstBitmap are filtered.
            if (SrcBitmap != null)
                DstBitmap.Assign(SrcBitmap);
            for (var i = 0; i < DstBitmap.Planes.Count(); i++)
                ApplyToPlane(DstBitmap.Planes[i], DstBitmap.Planes[i], i);
        }
    }
    public class IIRSmoothOperation : InPlaceBitmapOperation
    {
        public float FilterSize = 10;

        public void Apply(BitmapPlane plane)
        {
            ApplyToPlane(plane, plane);
        }

        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            // Skipping Assign when both are the same plane avoids copying a plane onto itself.
            if (dstPlane != srcPlane)
                dstPlane.Assign(srcPlane);
            IIRFilters.Smooth(dstPlane, FilterSize);
        }
    }

    public class IIRHighpassOperation : InPlaceBitmapOperation
    {

        public float FilterSize = 10;
        public float Scale = 1;
        public float Bias = 0;


        public void Apply(BitmapPlane plane)
        {
            ApplyToPlane(plane, plane);

        }

        /// <summary>
        /// (source - smoothed source) * Scale + Bias.
        /// </summary>
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            // The copy is taken before dstPlane is overwritten, because in place dstPlane and
            // srcPlane are the same object.
            var smooth = new BitmapPlane(srcPlane);
            IIRFilters.Smooth(smooth, FilterSize);
            if (dstPlane != srcPlane)
                dstPlane.Assign(srcPlane);
            for (int i = 0; i < dstPlane.Pixels.Length; i++)
                dstPlane.Pixels[i] = (dstPlane.Pixels[i] - smooth.Pixels[i]) * Scale + Bias;
        }
    }
}
