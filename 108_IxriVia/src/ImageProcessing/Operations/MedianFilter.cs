/*
 * Holds a median filter whose LocalMedian reads the square window around one pixel and picks its
 * middle value; the extension sets FilterSize on DstBitmap and applies it.
 */
using IxriVia.Data.Sorting;
using IxriVia.Expressions;

namespace IxriVia.ImageProcessing.Operations
{
    internal static class FilterExtensions
    {
        public static void MedianFilter(this PlanarBitmap bitmap, int filterSize)
        {
            var operation = new MedianFilterOperation();
            operation.DstBitmap = bitmap;
            operation.FilterSize = filterSize;
            operation.Apply();
        }
    }

    public class MedianFilterOperation : BitmapOperation
    {
        public int FilterSize = 3;

        public unsafe float LocalMedian(BitmapPlane SrcPlane, int x, int y, float* neighborhood)
        {
            {
                // The window spans x - FilterSize/2 to x + (FilterSize-1)/2: size 3 gives
                // x-1..x+1, size 4 gives x-2..x+1.
                var halfSize = FilterSize / 2;
                var otherHalf = (FilterSize - 1) / 2;
                var startX = x - halfSize;
                if (startX < 0) startX = 0;
                var endX = x + otherHalf;
                if (endX >= SrcPlane.Width) endX = SrcPlane.Width - 1;
                var startY = y - halfSize;
                if (startY < 0) startY = 0;
                var endY = y + otherHalf;
                if (endY >= SrcPlane.Height) endY = SrcPlane.Height - 1;
                // Edges are clamped, so border pixels gather fewer values. The caller's buffer
                // must hold FilterSize * FilterSize floats.
                var numNeighbors = 0;
                for (var ypos = startY; ypos <= endY; ypos++)
                    for (var xpos = startX; xpos <= endX; xpos++)
                    {
                        neighborhood[numNeighbors] = SrcPlane[xpos, ypos];
                        numNeighbors++;
                    }

                // The call gets the last filled index and position numNeighbors / 2: 4 for a full
                // 3x3 window of 9, 2 for a corner window of 4.
                return SortUtils.QuickSelect(neighborhood, numNeighbors - 1, numNeighbors / 2);
            }
        }
        public void Apply(BitmapPlane srcPlane, BitmapPlane dstPlane)
        {
            ApplyToPlane(srcPlane, dstPlane);
        }
    }
}
