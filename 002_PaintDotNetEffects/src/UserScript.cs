using PaintDotNet.Effects;
using PaintDotNet;
using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript
        : Effect
    {
        /// <summary>
        /// Copies the three amounts from the token before rendering the assigned range of
        /// rectangles, so the private Render reads this call's settings.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;

            this.Amount1 = token.Amount1;
            this.Amount2 = token.Amount2;
            this.Amount3 = token.Amount3;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
		
		public override EffectConfigDialog CreateConfigDialog()
		{
			ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
			dialog.Text = "Advanced Greyscale";
			dialog.Amount1Label = "Red";
			dialog.Amount1Minimum = 0;
			dialog.Amount1Maximum = 100;
			dialog.Amount1Default = 100;
			
			dialog.Amount2Label = "Green";
			dialog.Amount2Minimum = 0;
			dialog.Amount2Maximum = 100;
			dialog.Amount2Default = 100;
			
			dialog.Amount3Label = "Blue";
			dialog.Amount3Minimum = 0;
			dialog.Amount3Maximum = 100;
			dialog.Amount3Default = 100;
			
			return dialog;
		}

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            PdnRegion selectRegion = EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selectionRect = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // Only pixels inside the selection are written; other pixels in the rectangle
                    // are left as they are in the destination.
                    if (selectRegion.IsVisible((float)x, (float)y))
                    {
                        ColorBgra c = src[x, y];
                        byte r = c.R;
                        byte g = c.G;
                        byte b = c.B;
                        byte a = c.A;
						
						float rAmount = this.Amount1;
						float gAmount = this.Amount2;
						float bAmount = this.Amount3;
						
						rAmount *= r;
						gAmount *= g;
						bAmount *= b;

						// Dividing the weighted sum by the sum of the weights gives the mean
						// weighted by the chosen amounts. All of it is whole numbers until the one
						// division, so a whole result is exact before the byte cast.
						float totalAmount = this.Amount1 + this.Amount2 + this.Amount3;
						
						// Worked example: weights 100, 100, 0 and pixel R 200, G 100, B 0 give
						// (20000 + 10000 + 0) / 200 = 150, the weighted mean of red and green.
						float fVal = (rAmount + gAmount + bAmount) / totalAmount;
						
						byte val = (byte)fVal;
						
                        // Set the destination pixel
                        c = ColorBgra.FromBgra(val, val, val, a);
                        dst[x, y] = c;
                    }
                }
            }
        }
    }
}
