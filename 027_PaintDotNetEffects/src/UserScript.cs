/*
 * Fills each destination pixel with a bilinear sample from a source position found by XOR-ing its
 * coordinates with the first two amounts, mixing the offsets through a sine/cosine rotation by the
 * third amount, and wrapping the result into the selection. The public Render copies the three
 * amounts from the config token into fields, then renders each requested rectangle through the
 * private overload, which reads those fields per pixel. CreateConfigDialog sets the labels, ranges
 * and defaults of those amounts.
 */
using System;
using System.Drawing;
using PaintDotNet.Effects;
using PaintDotNet;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,
          Rectangle[] rois, int startIndex, int length)
        {

          // The amounts go into fields here because the private Render reads them from the fields,
          // not from the token.
          ThreeAmountsConfigToken pair = (ThreeAmountsConfigToken) parameters;

            Amount1= pair.Amount1 ;
            Amount2 = pair.Amount2 ;
            Amount3 = pair.Amount3;
            // Only rois[startIndex] through rois[startIndex + length - 1] are rendered by this
            // call.
            for (int i = startIndex; i < (startIndex+ length); ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog x= new ThreeAmountsConfigDialog();
            x.Text = "Quadro Disorter";

            x.Amount1Label = "First value (X size)";
            x.Amount1Minimum = 0;
            x.Amount1Maximum = 256;
            x.Amount1Default = 8;
            
            x.Amount2Label = "Second Value (Y size)";
            x.Amount2Minimum = 0;
            x.Amount2Maximum = 256;
            x.Amount2Default = 8;
            
            x.Amount3Label = "Variant";
            x.Amount3Minimum = 0;
            x.Amount3Maximum = 360;
            x.Amount3Default = 32;

            return x;
        }
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            int Xt, Yt;
            int cx = 0;
            int cy = 0;
            int radius;
            bool border;
            int alpha;
            // Coordinates are wrapped into the selection's bounding box, so every sample comes
            // from inside it.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            radius = 1000;

            border = true;
            alpha = Amount3;

            if (radius <= 0) radius = 1;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
              for (int x = rect.Left; x < rect.Right; x++)

                {
                Xt = x;
                Yt = y;           
            
                    // With x = 5 and Amount1 = 8, Xt becomes 13, so x - Xt is -8; the offset's
                    // size and sign follow the bits of x.
                    Xt = Xt ^ Amount1;
                    Yt = Yt ^ Amount2;
                    // Math.Cos and Math.Sin take radians, so alpha is read as radians.
                    Xt = (int)((x + (x - Xt) * Math.Cos(alpha) + (y - Yt) * Math.Sin(alpha)));
                    Yt = (int)((y + (x - Xt) * Math.Sin(alpha) + (y - Yt) * Math.Cos(alpha)));

                   // With radius 1000 and cx, cy 0, Xt is unchanged: (13 - 0) * 1000 / 1000 = 13.
                   Xt = (Xt-cx)*1000/ radius;
                    Yt = (Yt - cy)*1000 / radius;

                    // Wrapping shifts by whole selection sizes: with Left 0 and Width 100, an Xt
                    // of -8 becomes 92.
                    if (border)
                    {
                        while (Xt < selection.Left) Xt += selection.Width;
                        while (Xt > selection.Right - 1) Xt -= selection.Width;
                        while (Yt < selection.Top) Yt += selection.Height;
                        while (Yt > selection.Bottom - 1) Yt -= selection.Height;
                    }

               dst[x,y] = src.GetBilinearSample(Xt, Yt);
              }
         }
      }
   }
}
