/*
 * Paints random dark specks (stars) over the image. The host passes its settings token and
 * rectangles to the public Render, which copies the three amounts into fields and renders each
 * rectangle in turn with the private Render. The private Render copies each source pixel, or
 * replaces it with a randomly darkened primary colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript:Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken parms = (ThreeAmountsConfigToken)parameters;

            // The amounts go into fields because the private Render reads them from there, not
            // from the token.
            this.Amount1 = ((TwoAmountsConfigToken)parms).Amount1;
            this.Amount2 = ((TwoAmountsConfigToken)parms).Amount2;
            this.Amount3 = ((ThreeAmountsConfigToken)parms).Amount3;
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// The defaults set here match the dialog defaults below.
        /// </summary>
        public UserScript() : base("Stars", null, "Render", true)
        {
            this.Amount1 = 1000;
            this.Amount2 = 1500;
            this.Amount3 = 255;
            // One Random is shared by every call to the private Render.
            this.rNum = new Random();
        }
       
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Stars";
            // Amount1 is a chance per 10000, so the default of 1000 is 10 percent.
            dialog.Amount1Label = "Star Probability";
            dialog.Amount1Minimum = 1;
            dialog.Amount1Maximum = 10000;
            dialog.Amount1Default = 1000;
            dialog.Amount2Label = "Intensity";
            dialog.Amount2Minimum = 1;
            dialog.Amount2Maximum = 100000;
            dialog.Amount2Default = 1500;
            dialog.Amount3Label = "Saturation";
            dialog.Amount3Minimum = 0;
            dialog.Amount3Maximum = 255;
            dialog.Amount3Default = 255;
            return dialog;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            int falloff = this.Amount1;
            int intensity = this.Amount2;
            int saturation = this.Amount3;

            PdnRegion selection = base.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle roi = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            ColorBgra backColour = base.EnvironmentParameters.PrimaryColor;
          
            ColorBgra pixelColour;
            int a;
            int rTop = rect.Top;
            int rBottom = rect.Bottom;
            int rLeft = rect.Left;
            int rRight = rect.Right;
            int x;
            for (int y = rTop; y < rBottom; y = y + 1)
            {
                for (int k = rLeft; k < rRight; k = k + 1)
                {
                  pixelColour = src[k,y];
                  // Random is not thread-safe, so the lock guards the whole if statement,
                  // including its draws.
                  lock (rNum)
                  if(rNum.Next(0,10000) < falloff)
                  {
                    x = rNum.Next(1,intensity);
                    // Each channel is the primary colour minus x and minus its own draw in [0,
                    // saturation), clamped to 0..255. For example, R=200, x=50 and a draw of 30
                    // give 120. With the default intensity of 1500, most draws push channels to 0.
                    pixelColour.R = (byte)Math.Min(255,Math.Max(0,(int)(backColour.R-x-rNum.Next(0,saturation))));
                    pixelColour.G = (byte)Math.Min(255,Math.Max(0,(int)(backColour.G-x-rNum.Next(0,saturation))));
                    pixelColour.B = (byte)Math.Min(255,Math.Max(0,(int)(backColour.B-x-rNum.Next(0,saturation))));
                    // Alpha comes straight from the primary colour.
                    pixelColour.A = (byte)Math.Min(255,Math.Max(0,(int)(backColour.A)));
                  }
                  dst[k,y] = pixelColour;
                }
            }
        }
    }
}
