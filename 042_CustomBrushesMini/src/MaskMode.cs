using System;
using System.Drawing;
using PaintDotNet;

namespace CustomBrushesMini
{
    
    /// <summary>
    /// Keeps each pixel's alpha but replaces its colour with the primary colour, which tints the
    /// brush shape.
    /// </summary>
    public class MaskMode: BrushMode
    {
        public override String GetName()
        {
            return "Mask";
        }

        public override SizeBrush RenderBrush(Image brush)
        {
            ColorBgra colour = ColorBgra.FromColor(PrimaryColour);

            Surface nb = Surface.CopyFromBitmap(new Bitmap(brush));

            for (int y = 0; y < nb.Height; y++)
            {
                for (int x = 0; x < nb.Width; x++)
                {
                    byte tempAlpha = nb[x, y].A;
                    ColorBgra c;
                    c = colour;
                    c.A = tempAlpha;
                    nb[x, y] = c;
                }
            }

            // The aliased bitmap shares nb's pixels. SizeBrush copies it in its constructor, so nb
            // can be disposed afterwards.
            SizeBrush sb = new SizeBrush(nb.CreateAliasedBitmap());
            nb.Dispose();

            return sb;
        }

        public override void DrawBrush(PaintDotNet.Surface scratch, Image brush, System.Drawing.Size size, System.Drawing.Point brushLoc)
        {
            // Scales the brush to the requested size and copies it onto the scratch surface.
            using (Bitmap scaled = new Bitmap(brush, size))
            using (PaintDotNet.Surface stamp = PaintDotNet.Surface.CopyFromBitmap(scaled))
            {
                scratch.CopySurface(stamp);
            }
        }
    }
}
