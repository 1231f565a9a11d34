/*
 * Stretches the image away from its top-left corner by whole-number factors on X and Y. The public
 * Render copies the two factors from the dialog's token and then hands each assigned rectangle to
 * the private Render. The private Render fills each selected destination pixel from the source
 * pixel found by integer division of its coordinates.
 */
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
                // The factors are stored before the loop, so every rectangle in this call uses the
                // same X and Y amounts.
                TwoAmountsConfigToken token = (TwoAmountsConfigToken)parameters;
	    		this.Amount1 = token.Amount1;
	    		this.Amount2 = token.Amount2;
	    			
             // Only the slice of rois from startIndex for length entries is rendered by this call.
             for (int i = startIndex; i < (startIndex + length); ++i)
                {
                    Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
                }
            }

    		public UserScript()
    			: base("Stretch",  null, "Distort", true)

    		{
    		    // Factors of 1 map every pixel onto itself, so the effect starts as an identity
    		    // copy.
    		    this.Amount1 = 1;
    	        this.Amount2 = 1;
    		}

			    	public override EffectConfigDialog CreateConfigDialog()

    		{
                TwoAmountsConfigDialog dlg = new TwoAmountsConfigDialog();
                dlg.Text = "Stretch";
                dlg.Amount1Label = "X stretching amount";
                // A minimum of 1 keeps both divisors in the pixel lookup at one or more.
                dlg.Amount1Minimum = 1;
                dlg.Amount1Maximum = 20;
                dlg.Amount1Default = 1;
                dlg.Amount2Label = "Y stretching amount";
                dlg.Amount2Minimum = 1;
                dlg.Amount2Maximum = 20;
                dlg.Amount2Default = 1;
                return dlg;
    		}

    	    private void Render(Surface dst, Surface src, Rectangle rect)
    		{
    	       // The selection is fetched once per rectangle; pixels outside it are left untouched
    	       // in dst.
    	       PdnRegion selection = EnvironmentParameters.GetSelection(src.Bounds);
    	       
    	        for (int y = rect.Top; y < rect.Bottom; ++y)
    	        {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
    	                if (selection.IsVisible(x, y))
    	                {
                           // Integer division repeats source pixels: with Amount1 = 3, destination
                           // columns 6, 7 and 8 all read source column 2.
                           dst[x, y] = src[x/Amount1, y/Amount2];
    	                }
                    }
                }
    		}
    	}
    }
