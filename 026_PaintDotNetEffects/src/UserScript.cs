/*
 * Builds a distortion effect: each destination pixel takes the source pixel at its own coordinates
 * XOR-ed with Amount3 times Amount1 (for X) or Amount2 (for Y), wrapped back into the selection
 * bounds. The public Render stores the three amounts from the config token in fields, then runs
 * the private Render over each rectangle in its slice.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : PaintDotNet.Effects.Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
			ThreeAmountsConfigToken token = (ThreeAmountsConfigToken ) parameters;
			Amount1 = ((TwoAmountsConfigToken)parameters).Amount1;
			Amount2 = ((TwoAmountsConfigToken)parameters).Amount2;
			Amount3 = token.Amount3;

			// Only rectangles from startIndex through startIndex + length - 1 are rendered in this
			// call.
			for (int ind = startIndex; ind < startIndex + length; ++ind)
			{
				Render(dstArgs.Surface, srcArgs.Surface, rois[ind]);
			}
        }

		public override EffectConfigDialog CreateConfigDialog()
		{
			ThreeAmountsConfigDialog td = new ThreeAmountsConfigDialog();
			
			td.Text = "Quadro Disorter B";
			
			td.Amount1Label = "X disortion size";
			td.Amount1Minimum = 0;
			td.Amount1Maximum = 256;
			td.Amount1Default = 2;
			
			td.Amount2Label = "Y disortion size";
			td.Amount2Minimum = 0;
			td.Amount2Maximum = 256;
			td.Amount2Default = 2;
			
			td.Amount3Label = "Size multiplier";
			td.Amount3Minimum = 1;
			td.Amount3Maximum = 200;
			td.Amount3Default = 4;

			return td;
		}

		private void Render(Surface dst, Surface src, Rectangle rect)
		{

			int xx;
			int yy;
			int modx = 0;
			int mody = 0;
			Rectangle selection = base.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
			int offset= 1000;
			bool wrapping = true;

			if (offset <= 0) {
				offset = 1;
			}

			for (int y = rect.Top; y < rect.Bottom; y++) {
				for (int x = rect.Left; x < rect.Right; x++) {

					xx = x;
					yy = y;

					// Example with defaults Amount3 = 4 and Amount1 = 2: the mask is 8, so x = 5
					// (binary 0101) becomes 13 (binary 1101).
					xx = xx ^ Amount3*Amount1; 
					yy = yy ^ Amount3*Amount2; 

					// With offset at 1000 and modx at 0, this scaling leaves xx unchanged.
					xx = ((xx - modx) * 1000) / offset;
					yy = ((yy - mody) * 1000) / offset;
					
					
					if (wrapping) {
						// These loops step by the selection's width and height until the point
						// lies inside the selection bounds.
						for (; xx < selection.Left; xx += selection.Width) { }
						// Example: with selection Left 0 and Width 10, xx = 13 steps down to 3.
						for (; xx > (selection.Right - 1); xx -= selection.Width) { }
						for (; yy < selection.Top; yy += selection.Height) { }
						for (; yy > (selection.Bottom - 1); yy -= selection.Height) { }
					}
					
					dst[x, y] = src.GetBilinearSample(xx , yy );

				}
			}
		}

    }
}
