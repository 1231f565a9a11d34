/*
 * Applies a kaleidoscope-like distortion: each destination pixel is mapped through square roots of
 * its distance from the selection centre, then scaled, squared, rotated and shifted, and is filled
 * with a bilinear sample from the source. The public Render override copies the three dialog
 * amounts into fields and then calls the private per-rectangle Render. That Render reads the
 * fields, so they must be set first. CreateConfigDialog sets the slider ranges those amounts come
 * from.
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
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs,
                                    Rectangle[] rois, int startIndex, int length)
        {
            // The cast assumes the token came from the dialog built in CreateConfigDialog.
            ThreeAmountsConfigToken configToken = (ThreeAmountsConfigToken) parameters;
            Amount1 = configToken.Amount1;
            Amount2 = configToken.Amount2;
            Amount3 = configToken.Amount3;

            // Only the slice of rois from startIndex spanning length entries is processed in this
            // call.
            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }
        
        public override EffectConfigDialog CreateConfigDialog()
        {
            // Amount2 is divided by 10 when rendering, so its range of 100 to 2000 gives scale
            // factors of 10 to 200.
            ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();

            dialog.Text = "Strange Bulger Kaleidoscope";
            dialog.Amount1Label = "Angle";
            dialog.Amount1Minimum = -180;
            dialog.Amount1Maximum = 180;
            dialog.Amount1Default = 0;
            dialog.Amount2Label = "Magic zoom";
            dialog.Amount2Minimum = 100;
            dialog.Amount2Maximum = 2000;
            dialog.Amount2Default = 200;
            dialog.Amount3Label = "Amount3";
            dialog.Amount3Minimum = -512;
            dialog.Amount3Maximum = 512;
            dialog.Amount3Default = 0;

            return dialog;
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            int y;
            int x;
            int srcX;
            int srcY;
            int offsetX;
            int offsetY;
            int zoom;
            bool tile;
            double A;
            double Xd = 0d;
            double Yd = 0d;

            // The centre and tiling use the selection's bounding box rather than the whole
            // surface. For example, Left 0 and Right 400 give centerx 200.
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            // Amount3 shifts both axes equally. With zoom fixed at 1000, the later "* 1000 / zoom"
            // leaves the coordinates unscaled.
            offsetX = offsetY = Amount3;
            zoom = 1000;
            tile = true;

            // Converts degrees to radians, so 180 gives π.
            A = Amount1 * 3.14159265358979323846 / 180;

            int centerx = (selection.Left + selection.Right) / 2;
            int centery = (selection.Top + selection.Bottom) / 2;

            if (zoom <= 0) zoom = 1;

            for (y = rect.Top; y < rect.Bottom; ++ y)
            {
                for (x = rect.Left; x < rect.Right; ++ x)
                {
                    //determine the right quadrant
                    
                    if(x < centerx && y < centery)
                    {
                        // Each branch takes square roots of non-negative axis distances from the
                        // centre.
                        Xd = Math.Sqrt(centerx - x);
                        Yd = Math.Sqrt(centery - y);
                    }
                    else if(x > centerx && y < centery )
                    {
                        Xd = Math.Sqrt(x - centerx);
                        Yd = Math.Sqrt(centery - y);
                    }
                    else if(x > centerx && y > centery - 1 )
                    {
                        Xd = Math.Sqrt(x - centerx);
                        Yd = Math.Sqrt(y - centery);
                    }
                    else if(x < centerx - 1 && y > centery - 1 )
                    {
                        Xd = Math.Sqrt(centerx - x);
                        Yd = Math.Sqrt(y - centery);
                    }
                    else
                    {
                        // This branch catches the centre column and the column just left of it on
                        // and below the centre row. Abs keeps the square-root arguments
                        // non-negative.
                        Xd = Math.Sqrt(Math.Abs(x - centerx));
                        Yd = Math.Sqrt(Math.Abs(y - centery));
                    }

                    //Make more strange
                    Xd = Xd * Amount2/10;
                    // With the default Amount2 of 200, a distance of 25 gives a square root of 5,
                    // which scales to 100.
                    Yd = Yd * Amount2/10;

                    srcX = centerx - (int)Xd;
                    srcY = (int)Yd;

                    // This uses integer division, so the squared value is truncated toward zero.
                    srcX = srcX * srcX / centerx;
                    srcY = srcY * srcY / centery;

                    srcX = (int)((int)Xd + ((int)Xd - srcX) * Math.Cos(A) + ((int)Yd - srcY) * Math.Sin(A));
                    // srcX on the right already holds the result of the line above, so these two
                    // lines do not form a pure rotation.
                    srcY = (int)((int)Yd + ((int)Xd - srcX) * Math.Sin(A) + ((int)Yd - srcY) * Math.Cos(A));

                    srcX = (srcX - offsetX) * 1000 / zoom;
                    srcY = (srcY - offsetY) * 1000 / zoom;

                    // Wraps by repeatedly adding or subtracting Width and Height, which needs both
                    // to be positive for the loops to end.
                    if (tile)
                    {
                        while (srcX < selection.Left) srcX += selection.Width;
                        while (srcX > selection.Right - 1) srcX -= selection.Width;
                        while (srcY < selection.Top) srcY += selection.Height;
                        while (srcY > selection.Bottom - 1) srcY -= selection.Height;
                    }
                    // After tiling, the coordinates lie inside the selection box before sampling.
                    dst[x, y] = src.GetBilinearSample(srcX, srcY);
                }
            }
        }
    }
}
