using IxriVia.ImageProcessing.Filters;
using IxriVia.ImageProcessing;
using PaintDotNet;

namespace IxriVia.ImageProcessing.Operations
{
    public class IIRSharpenOperation : BitmapOperation
    {
        public float FilterStrength = 1f;
        public float FilterSize = 1f;

        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            // The result is the source plus its scaled highpass. dstPlane holds the highpass until
            // the source is added back.
            dstPlane.Assign(srcPlane);
            var HighpassOp = new IIRHighpassOperation();
            HighpassOp.Scale = FilterStrength;
            HighpassOp.FilterSize = this.FilterSize;
            HighpassOp.Apply(dstPlane);
            dstPlane.Add(srcPlane);
        }
    }
}
