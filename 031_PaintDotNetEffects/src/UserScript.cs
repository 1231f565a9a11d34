/*
 * Distorts the image by mapping each destination pixel to a curved, rotated source position inside
 * the selection and sampling the source there. The public Render copies the dialog's angle into
 * Amount1 and then runs the per-rectangle Render on each assigned rectangle. That method reads
 * Amount1, so the assignment must come first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // Parameters must be an EdgeDetectConfigToken, as the dialog below produces; any other
            // token type makes this cast throw.
            EdgeDetectConfigToken token = (EdgeDetectConfigToken)parameters;
            Amount1 = (int)token.Angle;
            // Only rois[startIndex] through rois[startIndex + length - 1] are rendered by this
            // call.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
       public override EffectConfigDialog CreateConfigDialog()
       {
           EdgeDetectConfigDialog dlg = new EdgeDetectConfigDialog();
           dlg.Text = "Strange Bulger";
           return dlg;
       }
       void Render(Surface dst, Surface src, Rectangle rect)
       {
           int x;
           int y;
           int ox = 0;
           int oy = 0;
           int yscale;
           bool limit;


           // Converts degrees to radians, so 90 becomes about 1.5708.
           double angle = ((Amount1 * Math.PI) / 180);
           Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
           yscale = 1000;
           limit = true;



           int width2, height2;

           //Width and Height needed to calculate center position
           width2 = (selection.Left + selection.Right) / 2;
           height2 = (selection.Top + selection.Bottom) / 2;


           if (yscale <= 0)
               yscale = 1;

           for (int j = rect.Top; j < rect.Bottom; j++)
               for (int i = rect.Left; i < rect.Right; i++)
               {

                   //use the following two lines to obtain the center-oriented co-ordinates
                   x = width2 - i;
                   y = j;

                   //passes the curve
                   x = (x * x) / width2;
                   y = (y * y) / height2;

                   //rotates the "center-oriented" co-ordinates
                   x = (int)(i + (i - x) * Math.Cos(angle) + (j - y) * Math.Sin(angle));
                   y = (int)(j + (i - x) * Math.Sin(angle) + (j - y) * Math.Cos(angle));

                   //uses the resulting co-ordinates as an offset
                   x = (x - ox) * 1000 / yscale;
                   y = (y - oy) * 1000 / yscale;



                   // Limits the distorted values to within legal values
                   if (limit)
                   {
                       // Each loop shifts by whole selection sizes until the coordinate lies
                       // inside, so with Left 0 and Width 100, -30 becomes 70.
                       for (; x < selection.Left; x += selection.Width)
                       { }
                       for (; x > selection.Right - 1; x -= selection.Width)
                       { }
                       for (; y < selection.Top; y += selection.Height)
                       { }
                       for (; y > selection.Bottom - 1; y -= selection.Height)
                       { }
                   }

                   // After wrapping, every sample point lies within the selection.
                   dst[i, j] = src.GetBilinearSample((float)x, (float)y);

               }

       }
    }
}
