using System;
using System.Drawing;
using PaintDotNet;

namespace CustomBrushesMini
{
    /// <summary>
    /// Every member throws NotSupportedException, so a mode must override each member it is used
    /// through.
    /// </summary>
    public class BrushMode
    {
        public Color PrimaryColour;

        public virtual String GetName()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Renders the brush image, if it needs it. (Only needed for things like recolouring.)
        /// </summary>
        public virtual SizeBrush RenderBrush(Image brush)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Draws the brush image into the scratch surface.
        /// </summary>
        public virtual void DrawBrush(Surface scratch, Image brush, Size size, Point brushLoc)
        {
            throw new NotSupportedException();
        }
    }
#region Brush Rendering Features
    /// <summary>
    /// For Images with transparent backgrounds and only uses one colour.
    /// </summary>
    public class ColourMode : BrushMode
    {
        /// <summary>
        /// Must match the "Colour" key used as the default BrushType.
        /// </summary>
        public override String GetName()
        {
            return "Colour";
        }

        public override SizeBrush RenderBrush(Image brush)
        {
            return new SizeBrush(brush);
        }

        /// <summary>
        /// Rescales the brush to size and ignores brushLoc. PrimaryColour is not used here.
        /// </summary>
        public override void DrawBrush(Surface scratch, Image brush, Size size, Point brushLoc)
        {
            using (Bitmap scaled = new Bitmap(brush, size))
            using (Surface scaledSurface = Surface.CopyFromBitmap(scaled))
            {
                scratch.CopySurface(scaledSurface);
            }
        }
    }
#endregion
}
