/*
 * Fills each rectangle of the selection with one flat color whose red, green and blue come from
 * the counter times each step, keeping only the source alpha. The public Render copies the three
 * steps from the dialog's token, then hands every rectangle in its slice to the private Render.
 * The counter is a field shared by all calls, so each rectangle painted gets the next multiple of
 * the steps.
 */
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public class UserScript : Effect
    {
        // The red, green and blue steps, set from the token before each render, and the rectangle counter.
        int Amount1, Amount2, Amount3;
        int threadCount;

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The cast throws unless the token came from a ThreeAmountsConfigDialog.
            ThreeAmountsConfigToken properties = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = properties.Amount1;
            this.Amount2 = properties.Amount2;
            this.Amount3 = properties.Amount3;
            // Only rois[startIndex] through rois[startIndex + length - 1] are handled.
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                this.Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public UserScript() :
            base("ThreadsMarker", null, "Advanced", true) 
        {
            this.Amount1 = 2;
            this.Amount2 = 2;
            this.Amount3 = 2;
        }
        
        public override EffectConfigDialog CreateConfigDialog()
        {
            ThreeAmountsConfigDialog d = new ThreeAmountsConfigDialog();
            d.Text = "ThreadsMarker";
            d.Amount1Label = "Red Step";
            d.Amount1Minimum = -100;
            d.Amount1Maximum = 100;
            d.Amount1Default = 2;

            d.Amount2Label = "Green Step";
            d.Amount2Minimum = -100;
            d.Amount2Maximum = 100;
            d.Amount2Default = 2;

            d.Amount3Label = "Blue Step";
            d.Amount3Minimum = -100;
            d.Amount3Maximum = 100;
            d.Amount3Default = 2;

            return d;
        }

        void Render(Surface dst, Surface src, Rectangle rect)
		{
            // Nothing in this class resets the counter, so it keeps rising across rectangles and
            // renders.
            threadCount++ ;
            {
				ColorBgra pixel;

				for (int y = rect.Top; y < rect.Bottom; y++)
				{
					for (int x = rect.Left; x < rect.Right; x++)
					{
                        pixel = src[x, y];
						// With the counter at 3 and a step of 2, red becomes 6.
						pixel.R = (byte)((threadCount * Amount1) % 255);
						pixel.G = (byte)((threadCount * Amount2) % 255);
						pixel.B = (byte)((threadCount * Amount3) % 255);

                        dst[x, y] = pixel;
					}
				}
			}
		}		
    }
}
