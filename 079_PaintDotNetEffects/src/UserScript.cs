/*
 * Draws a Newton fractal for the ninth roots of unity over the selected pixels, replacing their
 * colours. The public Render copies the three dialog amounts into fields and passes each
 * region-of-interest rectangle to the private Render. That method maps each selected pixel to a
 * complex start point, counts Newton steps until they settle, and asks Func for a colour.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    public partial class UserScript : Effect
    {
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs,
                                   RenderArgs srcArgs, Rectangle[] rois,
                                   int startIndex, int length)
		{		
            // The fields are set before the loop because the private Render and Func read them,
            // not the token.
            ThreeAmountsConfigToken thParameters = (ThreeAmountsConfigToken)parameters;
			this.Amount1 = thParameters.Amount1;
			this.Amount2 = thParameters.Amount2;
            this.Amount3 = thParameters.Amount3;
			// Only rectangles startIndex through startIndex+length-1 are drawn, so separate calls
			// can share out the rois array.
			for (int i = startIndex; i < startIndex + length; ++i)
			{
				Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
			}
		}

		public override EffectConfigDialog CreateConfigDialog()
		{
			ThreeAmountsConfigDialog configDialog = new ThreeAmountsConfigDialog();
			configDialog.Text = "NewtonFractal";
			configDialog.Amount1Label = "ZOOM";
			// Render divides zoom by 100, so the default 100 gives scale 1 and the range gives
			// 0.01 to 99.99.
			configDialog.Amount1Minimum = 1;
			configDialog.Amount1Maximum = 9999;
			configDialog.Amount1Default = 100;
			configDialog.Amount2Label = "PAN";		
			configDialog.Amount2Minimum = -999;
			configDialog.Amount2Maximum = 999;
			configDialog.Amount2Default = 0;
            configDialog.Amount3Label = "COLORS";
            configDialog.Amount3Minimum = 0;
            configDialog.Amount3Maximum = 255;
            // Colors is both offset and amplitude of each sine in Func, so above 127 the channel
            // peaks are clamped at 255.
            configDialog.Amount3Default = 255;
            return configDialog;
		}

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            PdnRegion sel = EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selRect = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            ColorBgra color;
            // For example, with z=1 and a 400-wide selection, dx=0 gives (0-200)*100/400 = -50, so
            // the view spans 100/z units per axis, and pan/100 moves x up and y down.
            double z = Amount1/100.0;
            long width = selRect.Right-selRect.Left;
            long height = selRect.Bottom-selRect.Top;
            for (int dy=rect.Top;dy<rect.Bottom;dy++)
                for (int dx=rect.Left;dx<rect.Right;dx++)
                    if (sel.IsVisible(dx,dy)){
                        color = src[dx,dy];
                        double queryX= ((dx-width/2)*100.0/(z*width)) + Amount2/100.0;
                        double queryY= ((dy-height/2)*100.0/(z*height))- Amount2/100.0;
                        long iters = 0;
                        // The step count is capped at the selection width, and a point stops once
                        // one step moves both coordinates by under 1e-10.
                        for (; iters<width; iters++)
                        {
                            double x2 = queryX * queryX;
                            double x3 = x2 * queryX;
                            double x4 = x3 * queryX;
                            double x5 = x4 * queryX;
                            double x6 = x5 * queryX;
                            double x7 = x6 * queryX;
                            double x8 = x7 * queryX;
                            double y2 = queryY * queryY;
                            double y3 = y2 * queryY;
                            double y4 = y3 * queryY;
                            double y5 = y4 * queryY;
                            double y6 = y5 * queryY;
                            double y7 = y6 * queryY;
                            double y8 = y7 * queryY;
                            double xpy2 = x2 + y2;
                            xpy2 *= xpy2;
                            xpy2 *= xpy2;
                            // xpy2 is now 9(x²+y²)^8, so the divisions below give 1/(9z^8). At the
                            // origin this is 0/0, and the NaN never passes the test.
                            xpy2 = xpy2 * xpy2 * 9;
                            // Together with the Qx line below this is one Newton step for z^9 = 1, z' =
                            // 8/9·z + 1/(9·z^8). The bracket is the negated imaginary part of
                            // conj(z)^8.
                            double Qy = 0.88888888 * queryY - (( 8 * x7* queryY) - (56 * x5 * y3) + (56 * x3 * y5) -(8*queryX*y7)) / xpy2;
                            double Qx = 0.88888888 * queryX + (x8-(28*x6*y2)+(70*x4*y4)-(28*x2*y6)+y8)/xpy2;
                            if (Math.Abs(Qx - queryX) < 0.0000000001 && Math.Abs(Qy - queryY) < 0.0000000001)
                                break;
                            queryX = Qx;
                            queryY = Qy;
                        }
                        // The colour phase grows with distance from the surface origin (0,0) and
                        // with the step count.
                        color=Func(Math.Sqrt(dx*dx+dy*dy),iters);
                        dst[dx, dy] = color;
                    }
        }

        private ColorBgra Func(double r, double t)
        {
            // For example, with Amount3=100 and r+t=0, B=100, G=200 and R=100.
            r /= 100;
            return ColorBgra.FromBgr(
                Utility.ClampToByte(Amount3 + (Amount3 * Math.Sin(r + t))),
                Utility.ClampToByte(Amount3 + (Amount3 * Math.Sin((Math.PI / 2) + r + t))),
                Utility.ClampToByte(Amount3 + (Amount3 * Math.Sin(Math.PI + r + t)))
            );
        }
    }
}
