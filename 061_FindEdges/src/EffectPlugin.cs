namespace FindEdges
{
    using PaintDotNet;
    using PaintDotNet.Effects;
    using System;
    using System.Drawing;
    /// <summary>
    /// Paint.NET effect plugin that marks edges in black on a white background.
    /// </summary>
    public class EffectPlugin : Effect
    {
        public static string StaticName
        {
            get
            {
                return "Find Edges";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Artistic;
            }
        }

        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {

        }

        /// <summary>
        /// Creates the dialog to accept parameters
        /// </summary>
        /// <returns>a reference dialog of the effect plugin</returns>

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new SelectFrame();
        }

        /// <summary>
        /// Iterates through the regions of interest and marks edge pixels
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The cast requires that parameters come from the config dialog as a FrameConfigToken.
            FrameConfigToken token = (FrameConfigToken)parameters;
            int tol = token.Tolerance;
            bool cx = token.x;
            bool cy = token.y;
            //to iterate from start Index over length rectangles
            //i for how many squares being processed
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                // Only rois[startIndex] through rois[startIndex + length - 1] are processed in
                // this call.
                Rectangle rect = rois[i];
                //top, bottom, left, right are properties of rect(rectangle)
                //increment y coordinate with line 
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    //increment x coordinate in line
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // Pixels in row 0 or column 0 are skipped, so with x - 1 or y - 1 the
                        // reads never leave the surface. Those destination pixels are not written
                        // here.
                        if (x > 0 && y > 0)
                        {
                            int sumx;
                            // When cx and cy are both false, the pixel is compared with itself, so
                            // the difference is 0 and every pixel turns white.
                            if (cx)
                                sumx = x - 1;
                            else
                                sumx = x;
                            int sumy;
                            if (cy)
                                sumy = y - 1;
                            else
                                sumy = y;
                            // Both grays are the integer mean of R, G and B, so each is 0 to 255
                            // and their difference is -255 to 255. For example (30+60+90)/3 = 60.
                            int gray = (srcArgs.Surface[sumx, sumy].R + srcArgs.Surface[sumx, sumy].G + srcArgs.Surface[sumx, sumy].B) / 3;
                            int gray2 = (srcArgs.Surface[x, y].R + srcArgs.Surface[x, y].G + srcArgs.Surface[x, y].B) / 3;
                            int toty = gray2 - gray;
                            // A pixel is black only when the difference is strictly greater than
                            // tol either way. With tol 20, a difference of 20 stays white and 21
                            // turns black.
                            if (toty > tol || toty < -tol)
                                dstArgs.Surface[x, y] = ColorBgra.Black;
                            else
                                dstArgs.Surface[x, y] = ColorBgra.White;
                        }
                    }
                }
            }
        }
    }
}
