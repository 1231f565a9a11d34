/*
 * Makes a water-ripple effect by moving pixels up or down along sine waves. The public Render
 * copies the three dialog amounts from the config token into fields. It then hands each rectangle
 * in its assigned slice to the private Render. That method reads those fields and, for every
 * pixel, computes a shifted source point. It wraps the point back inside the selection bounds and
 * writes a bilinear sample of that point to the destination.
 */
namespace PaintDotNet.Effects{    using System;	using System.Collections.Generic;	using System.Reflection;	using System.Drawing;	using System.Windows.Forms;	public partial class UserScript : Effect    {
        public override void Render(PaintDotNet.Effects.EffectConfigToken parameters, PaintDotNet.RenderArgs dstArgs, PaintDotNet.RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            // The private Render reads the fields, not the token, so they must be set before the
            // loop.
            ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;            Amount1 = token.Amount1;
            Amount2 = token.Amount2;
            Amount3 = token.Amount3;

            // Only entries startIndex through startIndex+length-1 of rois are drawn by this call.
            for (int i = startIndex; i < startIndex + length; i++) // render each ROI
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        
        public override EffectConfigDialog CreateConfigDialog()        {
            var dialog = new ThreeAmountsConfigDialog();
            dialog.Text = "Water";
            dialog.Amount1Label = "Waves";
            dialog.Amount1Minimum = 0;
            dialog.Amount1Maximum = 100;
            dialog.Amount1Default = 5;
            dialog.Amount2Label = "Amplitude";
            dialog.Amount2Minimum = 0;
            dialog.Amount2Maximum = 100;
            dialog.Amount2Default = 5;
            dialog.Amount3Label = "Amplitude size";
            dialog.Amount3Minimum = 0;
            dialog.Amount3Maximum = 500;
            dialog.Amount3Default = 100;
            
            return dialog;
        }
        
        private void Render(Surface dst, Surface src, Rectangle rect)        {
            // Amount3 is scaled by ten, so the default of 100 gives a horizontal sine step of 1000
            // radians per pixel.
            double AmpSize = Amount3*10;
            byte r;
            byte g;
            byte b;
            byte a;
            double X;
            double Y;
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // waves formula
                    X = x;
                    // X is never shifted. Each sine term stays within ±Amount1 or ±Amount2, so
                    // with the defaults of 5 and 5 the source row is at most 10 rows from y.
                    Y = y - Math.Sin((double) (y * 20)) * Amount1 + Math.Sin(x * AmpSize) * Amount2;
                    
                    // With a selection from Top 0 to Bottom 100, Y = 103 wraps to 3 and Y = -2
                    // wraps to 98. X wraps the same way using Right.
                    if (Y >  selection.Bottom) Y = Y - selection.Bottom;
                    if (Y <  selection.Top) Y = Y + selection.Bottom;
                    if (X > selection.Right) X = X - selection.Right;
                    if (X < selection.Left) X = X + selection.Right;
                    
                    // The sample at the fractional point is taken separately for each channel. The
                    // channels are then passed to FromBgra in B, G, R, A order.
                    r = src.GetBilinearSample((float) X, (float) Y).R;
                    g = src.GetBilinearSample((float) X, (float) Y).G;
                    b = src.GetBilinearSample((float) X, (float) Y).B;
                    a = src.GetBilinearSample((float) X, (float) Y).A;
                    dst[x, y] = ColorBgra.FromBgra(b, g, r, a);
                }
            }
        }    }}
