/*
 * Picks the value of a given rank out of a float buffer in place, narrowing a range by repeated
 * Hoare-style partitions that move larger values to the left, so the buffer is reordered as a side
 * effect.
 */
namespace IxriVia.Data.Sorting
{
    public static class SortUtils
    {
        /// <summary>
        /// max is the last index of the range, not a count, and wanted is a 1-based rank counted
        /// from the largest value: wanted 1 yields the maximum.
        /// </summary>
        public static unsafe float QuickSelect(float* list, int max, int wanted)
        {
            int start = 0;
            while (start < max)
            {
                float tmp, pivot = list[start];
                int iLeft = start, iRight = max;
                while (true)
                {
                    while (list[iLeft] > pivot)
                        iLeft++;
                    while (list[iRight] < pivot)
                        iRight--;
                    if (iLeft >= iRight)
                        break;
                    tmp = list[iLeft];
                    list[iLeft] = list[iRight];
                    list[iRight] = tmp;
                    iLeft++;
                    iRight--;
                }
                // Indices start..bin now hold values at least as large as the pivot; with num of
                // them, a rank beyond num lies in the right part and is renumbered, e.g. rank 5
                // with num 3 becomes rank 2 there.
                int bin = iRight;
                int num = bin - start + 1;
                if (wanted <= num)
                    max = bin;
                else
                {
                    start = bin + 1;
                    wanted -= num;
                }
            }
            return list[start];
        }
    }

}
