// Paint.NET Effect Plugin - Image Channel Multiplier

using System.Drawing;

using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public partial class UserScript : PaintDotNet.Effects.Effect
    {
        /// <summary>
        /// Copies the three slider values from the token into this effect's Amount fields so the
        /// private Render overload can read them, then renders each rectangle in rois from
        /// startIndex up to startIndex + length - 1.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The token must be a ThreeAmountsConfigToken; any other type makes this cast throw
            // InvalidCastException.
            ThreeAmountsConfigToken parms = (ThreeAmountsConfigToken)parameters;
            this.Amount1 = parms.Amount1;
            this.Amount2 = parms.Amount2;
            this.Amount3 = parms.Amount3;

            for (int i = startIndex; i < startIndex + length; i++)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        public override EffectConfigDialog CreateConfigDialog()
        {
            // Each slider's value is later passed to GetMod as the modifier that chooses how one
            // channel is changed.
            ThreeAmountsConfigDialog etcd = new ThreeAmountsConfigDialog();
            // Title
            etcd.Text = "Channel multiplier";
            // Slider1
            // Band 0
            etcd.Amount1Label = "Red modifier";
            // The 0 to 20 range covers every modifier case in GetMod.
            etcd.Amount1Minimum = 0;
            etcd.Amount1Maximum = 20;
            // With the defaults 2, 3 and 13, red is XORed with green, green with blue, and blue
            // with red^green^green, which equals red.
            etcd.Amount1Default = 2; 

            // Slider2
            // Band 1
            etcd.Amount2Label = "Green modifier";
            etcd.Amount2Minimum = 0;
            etcd.Amount2Maximum = 20;
            etcd.Amount2Default = 3;

            // Slider3
            // Band 2
            etcd.Amount3Label = "Blue modifier";
            etcd.Amount3Minimum = 0;
            etcd.Amount3Maximum = 20;
            etcd.Amount3Default = 13;
            return etcd;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            PaintDotNet.PdnRegion selection = this.EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selectionBounds = selection.GetBoundsInt();
            
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    byte redval, blueval, greenval, alphaval;
                    redval = src.GetBilinearSample(x, y).R;
                    greenval = src.GetBilinearSample(x, y).G;
                    blueval = src.GetBilinearSample(x, y).B;
                    alphaval = src.GetBilinearSample(x, y).A;

                    int rMod, bMod, gMod;

                    // Every modifier is computed from the original channel values, so changing red
                    // first does not affect the green or blue results.
                    rMod = GetMod(this.Amount1, redval, blueval, greenval);
                    gMod = GetMod(this.Amount2, redval, blueval, greenval);
                    bMod = GetMod(this.Amount3, redval, blueval, greenval);

                    // Both operands fit in a byte, so the XOR result also stays in the range 0 to
                    // 255 and the cast loses nothing. For example, red 200 with mod 100 gives
                    // 11001000 ^ 01100100 = 172.
                    redval  = (byte)((int)(redval) ^ rMod);
                    blueval = (byte)((int)(blueval) ^ bMod);
                    greenval= (byte)((int)(greenval) ^ gMod);

                    // FromBgra takes its arguments in blue, green, red, alpha order, and alpha is
                    // copied unchanged.
                    dst[x, y] = ColorBgra.FromBgra(blueval, greenval, redval, alphaval);
                }
            }
        }

        /// <summary>
        /// Maps a modifier to an XOR mask built from the pixel's channels.
        /// </summary>
        private int GetMod(int modifier, int rv, int bv, int gv)
        {
            // A modifier that matches no branch, such as 0, keeps this mask of 1, which flips only
            // the lowest bit of the channel.
            int rm = 1;
            
            if (modifier == 1)
            {
                rm = rv;
            }
            if (modifier == 2)
            {
                rm = gv;
            }
            if (modifier == 3)
            {
                rm = bv;
            }
	    	if (modifier == 4)
	    	{
		    // Any value XORed with itself is 0, so modifiers 4, 7 and 9 leave the channel
		    // unchanged.
		    rm = (int)(rv)^(rv);
	    	}
	    	if (modifier == 5)
	    	{
	    	    rm = (int)(rv)^(gv);
	    	}
	    	if (modifier == 6)
	    	{
	    	    rm = (int)(rv)^(bv);
	    	}
	    	if (modifier == 7)
	    	{
	    	    rm = (int)(gv)^(gv);
	    	}
	    	if (modifier == 8)
	    	{
	    	    rm = (int)(gv)^(bv);
	    	}
	    	if (modifier == 9)
	    	{
	    	    rm = (int)(bv)^(bv);
	    	}
	    	if (modifier == 10)
	    	{
	    	    // Cases that repeat a channel cancel in pairs: rv^rv^rv is rv, and rv^rv^gv is gv.
	    	    rm = (int)(rv)^(rv)^(rv);
	    	}
	    	if (modifier == 11)
	    	{
	    	    rm = (int)(rv)^(rv)^(gv);
	    	}
	    	if (modifier == 12)
	    	{
	    	    rm = (int)(rv)^(rv)^(bv);
	    	}
	    	if (modifier == 13)
	    	{
	    	    rm = (int)(rv)^(gv)^(gv);
	    	}
	    	if (modifier == 14)
	    	{
	    	    rm = (int)(rv)^(gv)^(bv);
	    	}
	    	if (modifier == 15)
	    	{
	    	    rm = (int)(rv)^(bv)^(bv);
	    	}
	    	if (modifier == 16)
	    	{
	    	    rm = (int)(gv)^(gv)^(gv);
	    	}
	    	if (modifier == 17)
	    	{
	    	    rm = (int)(gv)^(gv)^(bv);
	    	}
	    	if (modifier == 18)
	    	{
	    	    rm = (int)(gv)^(bv)^(bv);
	    	}
	    	if (modifier == 20)
	    	{
	    	    rm = (int)(bv)^(bv)^(bv);
	    	}
            return rm;
        }
    }
}
