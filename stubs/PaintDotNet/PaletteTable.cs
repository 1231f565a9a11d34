// Stand-in for the host editor's API: finds the palette entry nearest a colour.
using System.Drawing;

namespace PaintDotNet.Data.Quantize
{
    public sealed class PaletteTable
    {
        private readonly Color[] palette;

        public PaletteTable(Color[] palette)
        {
            this.palette = (Color[])palette.Clone();
        }

        /// <summary>The index of the entry nearest in red, green and blue; the lowest index on a tie.</summary>
        public int FindClosestPaletteIndex(Color pixel)
        {
            int best = 0;
            int bestDistance = int.MaxValue;
            for (int i = 0; i < palette.Length; ++i)
            {
                int dr = palette[i].R - pixel.R, dg = palette[i].G - pixel.G, db = palette[i].B - pixel.B;
                int distance = dr * dr + dg * dg + db * db;
                if (distance < bestDistance)
                {
                    best = i;
                    bestDistance = distance;
                }
            }
            return best;
        }
    }
}
