using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;
using System.Reflection;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Your effect class is instantiated by Paint.NET when your effect's menu item has been clicked
    /// by the user. You (effectively) implement a function that is given two surfaces, the source
    /// and destination, such that you must then set all of the pixels on the destination surface
    /// to the desired values.
    /// </summary>

    public partial class UserScript : PaintDotNet.Effects.Effect

    {
        /// <summary>
        /// Called once per thread when Paint.NET wants you to render your effect.
        /// </summary>
        /// <param name="parameters">This object holds additional parameters that
        /// may be used by your effect.</param>
        /// <param name="dstArgs">The destination RenderArgs that you must fill in.</param>
        /// <param name="srcArgs">The source image that you will use to generate a rendering from.</param>
        /// <param name="rois">An array of rectangles that you will render.</param>
        /// <param name="startIndex">An inclusive index to start at in the rois array that represents the first rectangle to render.</param>
        /// <param name="length">An exclusive index to stop at in the rois array that represents the last rectangle to render.</param>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
                }            
        }
        public UserScript()
            : base("Centerlines", new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("centerlines.png")), "Render", false)
        {
        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle box = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
      
            // Right and Bottom are exclusive, so the sum's parity equals the width's parity. For
            // Left 0 and Right 4 (pixels 0 to 3), m_left and m_right are both 2 and the true
            // middle lies between pixels 1 and 2. For Right 5, they are 2 and 3, and pixel 2 is
            // the single middle.
            int m_left = (box.Right + box.Left) / 2;int m_right = (box.Right +1 + box.Left) / 2; 
            int m_top = (box.Bottom + box.Top) / 2; int  m_bottom = (box.Bottom + 1 + box.Top) / 2;

            ColorBgra PrimaryColor;
            PrimaryColor = EnvironmentParameters.PrimaryColor;

            bool evenWidth, evenHeight;
            // True when the width is even, meaning there is no single middle column. This flag
            // widens the vertical line.
            evenWidth = (m_left == m_right);
            // True when the height is even, meaning there is no single middle row. This flag
            // widens the horizontal line.
            evenHeight = (m_top == m_bottom);

            int extraH = 0; int extraV = 0;
            // Only when Amount1 is 1 does the line gain a second pixel, on the left or top side of
            // the middle.
            if (Amount1 == 1)
            {
                if (evenWidth) extraV = 1;
                if (evenHeight) extraH = 1;
            }

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    dst[x, y] = src[x, y];
                }
            }

            // Each pass draws only the part of the line that falls inside this thread's rectangle.
            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                dst[m_left, y] = PrimaryColor;
            }

            for (int x = rect.Left; x < rect.Right; ++x)
            {
                dst[x, m_top] = PrimaryColor;
            }

            // When extraV is 0, this pass repaints the same column with the same colour, so the
            // result is unchanged.
            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                dst[m_left - extraV, y] = PrimaryColor;
            }

            for (int x = rect.Left; x < rect.Right; ++x)
            {
                dst[x, m_top - extraH] = PrimaryColor;
            }
        }
    }
}
