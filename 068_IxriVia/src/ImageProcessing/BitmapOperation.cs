namespace IxriVia.ImageProcessing
{
    /// <summary>
    /// Base of the operations: each plane of the source goes through ApplyToPlane into the
    /// matching destination plane. Without a SrcBitmap the operation works on DstBitmap in place.
    /// </summary>
    public class BitmapOperation
    {
        public PlanarBitmap SrcBitmap { get; set; }
        public PlanarBitmap DstBitmap { get; set; }

        public PlanarBitmap GetSource()
        {
            return SrcBitmap ?? DstBitmap;
        }

        /// <summary>
        /// Called when the source pixels changed, so cached planes derived from them are dropped.
        /// </summary>
        public virtual void SourceChanged() { }

        public virtual void Apply()
        {
            if (SrcBitmap == null)
            {
                for (int i = 0; i < DstBitmap.PlaneCount; i++)
                {
                    BitmapPlane result = new BitmapPlane();
                    ApplyToPlane(DstBitmap.Planes[i], result, i);
                    DstBitmap.Planes[i].TakeOver(result);
                }
            }
            else
            {
                DstBitmap.New(SrcBitmap.PlaneCount, SrcBitmap.Gamma);
                for (int i = 0; i < SrcBitmap.PlaneCount; i++)
                {
                    ApplyToPlane(SrcBitmap.Planes[i], DstBitmap.Planes[i], i);
                }
            }
        }

        protected virtual void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane, int planeIndex)
        {
            ApplyToPlane(srcPlane, dstPlane);
        }

        /// <summary>
        /// By default the plane is copied unchanged.
        /// </summary>
        protected virtual void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            dstPlane.Assign(srcPlane);
        }
    }
}
