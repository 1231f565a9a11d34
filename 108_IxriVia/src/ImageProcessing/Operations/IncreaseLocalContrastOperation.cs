using System;
using System.Linq;
using IxriVia.ImageProcessing;
using IxriVia.ImageProcessing.Filters;

namespace IxriVia.ImageProcessing.Operations
{
    public partial class IncreaseLocalContrastOperation : BitmapOperation
    {
        public enum OperationType
        {
            IncreaseLocalContrast,
            Min,
            Max,
        }

        private BitmapPlane _grayPlane;
        private BitmapPlane _minPlane;
        private BitmapPlane _maxPlane;
        private BitmapPlane _midPlane;
        private float _filterSize = 100f;
        private float _maxContrast = 1f;
        private bool _useTempSource;
        private bool _updateMinMax;
        public OperationType Operation;

        public float FilterSize
        {
            get
            {
                return _filterSize;
            }
            set
            {
                // Changing either value marks the min and max planes stale, so the next Apply
                // rebuilds them. Setting the same value keeps the cached planes.
                if (value != _filterSize)
                {
                    _filterSize = value;
                    _updateMinMax = true;
                }
            }
        }

        public float MaxContrast
        {
            get
            {
                return _maxContrast;
            }
            set
            {
                if (value != _maxContrast)
                {
                    _maxContrast = value;
                    _updateMinMax = true;
                }
            }
        }

        public override void SourceChanged()
        {
            // A new source invalidates the cached grayscale plane as well as every plane derived
            // from it.
            _grayPlane = null;
            _updateMinMax = true;
        }

        protected override void ApplyToPlane(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            switch (Operation)
            {
                case OperationType.Min:
                    // _useTempSource is set when Apply found no SrcBitmap. The filter then runs on
                    // dstPlane as it stands, without copying.
                    if (!_useTempSource)
                    {
                        dstPlane.Assign(srcPlane);
                    }
                    IIRMinFilter(dstPlane);
                    break;
                case OperationType.Max:
                    if (!_useTempSource)
                    {
                        dstPlane.Assign(srcPlane);
                    }
                    IIRMaxFilter(dstPlane);
                    break;
                default:
                    // IncreaseLocalContrast is handled in Apply itself, so only Min and Max come
                    // through this per-plane path.
                    throw new NotSupportedException();
            }
        }

        public override void Apply()
        {
            // With no source the operation works in place. The input is moved out of DstBitmap
            // into a temporary source, which the finally block drops again.
            _useTempSource = SrcBitmap == null;
            if (Operation == OperationType.IncreaseLocalContrast)
            {
                if (_useTempSource)
                {
                    SrcBitmap = new PlanarBitmap();
                    SrcBitmap.TakeOver(DstBitmap);
                }
                try
                {
                    // The grayscale, min, max and mid planes are rebuilt only after the source,
                    // FilterSize or MaxContrast changed. Otherwise the cached planes are reused
                    // across calls.
                    if (_updateMinMax)
                    {
                        if (_grayPlane == null)
                        {
                            _grayPlane = SrcBitmap.ToGrayscalePlane();
                        }
                        _updateMinMax = false;
                        _minPlane = new BitmapPlane(_grayPlane);
                        IIRMinFilter(_minPlane);
                        _maxPlane = new BitmapPlane(_grayPlane);
                        IIRMaxFilter(_maxPlane);
                        // The smoothed mid plane, at twice the filter size, is only built when
                        // contrast gain is capped below 1.
                        if ((MaxContrast < 1f) && (Operation == OperationType.IncreaseLocalContrast))
                        {
                            _midPlane = new BitmapPlane(_grayPlane);
                            IIRFilterExtensions.IIRSmooth(_midPlane, FilterSize * 2);
                            EnsureMinimumDifference();
                        }
                        DstBitmap.New(SrcBitmap.Width, SrcBitmap.Height, SrcBitmap.PlaneCount, SrcBitmap.Gamma);
                    }
                    else
                    {
                        DstBitmap.New(SrcBitmap.Width, SrcBitmap.Height, SrcBitmap.PlaneCount, SrcBitmap.Gamma);
                    }
                    // Every plane is stretched against the same grayscale-derived min and max
                    // planes.
                    for (int i = 0; i < SrcBitmap.Planes.Count(); i++)
                    {
                        LocalHistogramStretch(SrcBitmap.Planes[i], DstBitmap.Planes[i]);
                    }
                }
                finally
                {
                    if (_useTempSource)
                    {
                        SrcBitmap = null;
                    }
                }
            }
            else
            {
                base.Apply();
            }
        }
    }
}
