/*
 * Blends each colour plane with a median-filtered copy of itself, weighted per pixel by a value
 * derived from a highpass response, and caches the median and weight planes between runs. Apply
 * tags the three source planes with the names "0" to "2" and allocates any missing cache bitmap
 * before the base class drives ApplyToPlane, which parses the name back into a plane index.
 * Changing a filter setting drops only the cache bitmap it affects, so a later Apply recomputes
 * just that part.
 */
using System;

namespace IxriVia.ImageProcessing.Operations
{
    public partial class AdaptiveMedianFilterOperation : BitmapOperation
    {
        /// <summary>
        /// Changing the size discards only the median cache; the weight cache stays valid.
        /// </summary>
        public int MedianFilterSize
        {
            get { return _medianFilter.FilterSize; }
            set
            {
                if (value != _medianFilter.FilterSize)
                {
                    _medianBitmap = null;
                    _medianFilter.FilterSize = value;
                }
            }
        }

        /// <summary>
        /// This and FilterStrength both feed the highpass filter, so either change discards the
        /// weight cache only.
        /// </summary>
        public float HighpassFilterSize
        {
            get { return _highpassFilter.FilterSize; }
            set
            {
                if (value != _highpassFilter.FilterSize)
                {
                    _weightBitmap = null;
                    _highpassFilter.FilterSize = value;
                }
            }
        }

        public float FilterStrength
        {
            get { return _highpassFilter.Scale; }
            set
            {
                if (value != _highpassFilter.Scale)
                {
                    _weightBitmap = null;
                    _highpassFilter.Scale = value;
                }
            }
        }
    
        private MedianFilterOperation _medianFilter = new MedianFilterOperation();
        private IIRHighpassOperation _highpassFilter = new IIRHighpassOperation();

        private PlanarBitmap _medianBitmap = null;
        private PlanarBitmap _weightBitmap = null;

        /// <summary>
        /// Needs Apply to have run first, since the plane names and the cache bitmaps are set up
        /// there.
        /// </summary>
        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            int planeIndex = Int32.Parse(srcPlane.Name);

            // A cache plane whose Pixels are still null has not been computed since its bitmap was
            // recreated, so it is filled now and reused on later calls.
            if (_medianBitmap.Planes[planeIndex].Pixels == null)
            {
                _medianFilter.Apply(srcPlane, _medianBitmap.Planes[planeIndex]);
            }
            if (_weightBitmap.Planes[planeIndex].Pixels == null)
            {
                // The weight plane becomes the ElementInvert of |highpass| + 1: a highpass value
                // of -3 gives the ElementInvert of 4, and a flat area with 0 gives the
                // ElementInvert of 1.
                _weightBitmap.Planes[planeIndex].Assign(srcPlane);
                _highpassFilter.Apply(_weightBitmap.Planes[planeIndex]);
                _weightBitmap.Planes[planeIndex].Abs();
                _weightBitmap.Planes[planeIndex].Add(1);
                _weightBitmap.Planes[planeIndex].ElementInvert();
            }

            WeightedAverage(srcPlane, _medianBitmap.Planes[planeIndex], _weightBitmap.Planes[planeIndex], dstPlane);
        }

        public override void Apply()
        {
            this.GetSource().Planes[0].Name = "0";
            this.GetSource().Planes[1].Name = "1";
            this.GetSource().Planes[2].Name = "2";

            if (_medianBitmap == null)
            {
                _medianBitmap = new PlanarBitmap(3, 1.0);
            }
            if (_weightBitmap == null)
            {
                _weightBitmap = new PlanarBitmap(3, 1.0);
            }

            base.Apply();
        }
    }
}
