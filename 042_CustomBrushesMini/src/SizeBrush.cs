using System.Drawing;
using System.Drawing.Imaging;

using CustomBrushesMini.Controls;

namespace CustomBrushesMini
{
    /// <summary>
    /// Keeps the brush pre-scaled to fixed sizes so painting can pick the nearest copy instead of
    /// rescaling the original each time.
    /// </summary>
    public class SizeBrush
    {
        
        public Bitmap Brush20;
        public Bitmap Brush80;
        public Bitmap Brush100;
        public Bitmap Brush200;
        public Bitmap Brush300;
        public Bitmap Brush400;
        public Bitmap BrushOrig;

        public SizeBrush(Image ibrush)
        {
            BrushOrig = new Bitmap(ibrush);
            // Each copy is scaled with twice its named size, for example 40 for Brush20 and 800
            // for Brush400.
            Brush20 = new Bitmap(BrushOrig, Canvas.GetSize2d(BrushOrig.Size, 40));
            Brush80 = new Bitmap(BrushOrig, Canvas.GetSize2d(BrushOrig.Size, 160));
            Brush100 = new Bitmap(BrushOrig, Canvas.GetSize2d(BrushOrig.Size, 200));
            Brush200 = new Bitmap(BrushOrig, Canvas.GetSize2d(BrushOrig.Size, 400));
            Brush300 = new Bitmap(BrushOrig, Canvas.GetSize2d(BrushOrig.Size, 600));
            Brush400 = new Bitmap(BrushOrig, Canvas.GetSize2d(BrushOrig.Size, 800));
        }

        /// <summary>
        /// The catch absorbs the null fields left when the constructor threw partway.
        /// </summary>
        ~SizeBrush()
        {
            try
            {
                Brush20.Dispose();
                Brush80.Dispose();
                Brush100.Dispose();
                Brush200.Dispose();
                Brush300.Dispose();
                Brush400.Dispose();
                BrushOrig.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Sizes round up to the next bucket: 50 uses Brush80, 150 uses Brush200, and anything
        /// above 400 gets the unscaled original. The caller owns the returned copy.
        /// </summary>
        public Bitmap GetBrushForSize(int size)
        {
            if (size <= 20)
                return new Bitmap(Brush20);
            else if (size <= 80)
                return new Bitmap(Brush80);
            else if (size <= 100)
                return new Bitmap(Brush100);
            else if (size <= 200)
                return new Bitmap(Brush200);
            else if (size <= 300)
                return new Bitmap(Brush300);
            else if (size <= 400)
                return new Bitmap(Brush400);
            else
                return new Bitmap(BrushOrig);
        }
    }
}
