using IxriVia.Data.Sorting;

namespace IxriVia.ImageProcessing.Operations
{
    static class FilterExtensions
    {
        /// <summary>
        /// Sets the bitmap as the destination only, with no source plane assigned here, then runs
        /// the operation.
        /// </summary>
        public static void MedianFilter(this PlanarBitmap bitmap, int filterSize)
        {
            MedianFilterOperation operation = new MedianFilterOperation();
            operation.DstBitmap = bitmap;
            operation.FilterSize = filterSize;
            operation.Apply();
        }
    }

    public class MedianFilterOperation : BitmapOperation
    {
        /// <summary>
        /// Side length of the square window; the default of 3 gives a 3x3 neighborhood.
        /// </summary>
        public int FilterSize = 3;

        /// <summary>
        /// The caller's neighborhood buffer must hold at least FilterSize * FilterSize floats. At
        /// edges the window is clamped, so fewer values are gathered; with size 3 at (0,0), only
        /// 2x2 values are gathered.
        /// </summary>
        public unsafe float LocalMedian(BitmapPlane SrcPlane, int x, int y, float* neighborhood)
        {
            int halfFilterSize = FilterSize / 2;
            // For odd sizes both halves match; for size 4, half is 2 and this is 1, so the window
            // spans x-2 to x+1.
            int filterSizeMinus1Half = (FilterSize - 1) / 2;
            
            int minX = x - halfFilterSize;
            if (minX < 0) { minX = 0; }
            int maxX = x + filterSizeMinus1Half;
            if (maxX >= SrcPlane.Width) { maxX = SrcPlane.Width - 1; }
            int minY = y - halfFilterSize;
            if (minY < 0) { minY = 0; }
            int maxY = y + filterSizeMinus1Half;
            if (maxY >= SrcPlane.Height) { maxY = SrcPlane.Height - 1; }
            int count = 0;
            for (int _y = minY; _y <= maxY; _y++)
            {
                for (int _x = minX; _x <= maxX; _x++, count++)
                {
                    neighborhood[count] = SrcPlane[_x, _y];
                }
            }
            // Passes count - 1 because QuickSelect takes an inclusive last index. Rank
            // (count + 1) / 2, counted from 1, is the middle element, or the upper middle for an
            // even count.
            return SortUtils.QuickSelect(neighborhood, (count - 1), (count + 1) / 2);
        }

        /// <summary>
        /// Takes explicit planes, unlike the parameterless Apply that MedianFilter calls.
        /// </summary>
        public void Apply(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            ApplyToPlane(srcPlane, dstPlane);
        }
    }
}
