using IxriVia.ImageProcessing.Filters;

namespace IxriVia.ImageProcessing.Operations
{
    public partial class IncreaseLocalContrastOperation
    {
        private void IIRMinFilter(BitmapPlane plane)
        {
            IIRFilters.Min(plane, FilterSize);
        }

        private void IIRMaxFilter(BitmapPlane plane)
        {
            IIRFilters.Max(plane, FilterSize);
        }

        /// <summary>
        /// Widens max - min to at least 1 - MaxContrast around the mid plane, which caps the gain
        /// of the stretch at 1 / (1 - MaxContrast).
        /// </summary>
        private void EnsureMinimumDifference()
        {
            float minimum = 1f - MaxContrast;
            for (int i = 0; i < _minPlane.Pixels.Length; i++)
            {
                if (_maxPlane.Pixels[i] - _minPlane.Pixels[i] < minimum)
                {
                    float mid = _midPlane.Pixels[i];
                    _minPlane.Pixels[i] = System.Math.Min(_minPlane.Pixels[i], mid - minimum / 2);
                    _maxPlane.Pixels[i] = System.Math.Max(_maxPlane.Pixels[i], mid + minimum / 2);
                }
            }
        }

        /// <summary>
        /// Maps the local min to 0 and the local max to 1; where they meet the value is kept.
        /// </summary>
        private void LocalHistogramStretch(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            for (int i = 0; i < srcPlane.Pixels.Length; i++)
            {
                float range = _maxPlane.Pixels[i] - _minPlane.Pixels[i];
                dstPlane.Pixels[i] = range > 0 ? (srcPlane.Pixels[i] - _minPlane.Pixels[i]) / range : srcPlane.Pixels[i];
            }
        }
    }
}
