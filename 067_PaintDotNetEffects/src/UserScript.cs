using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
	public partial class UserScript : Effect
	{
		/// <summary>
		/// Copies the three dialog amounts into fields before any rectangle is drawn, because the
		/// per-rectangle overload reads Amount1 to Amount3 rather than the token.
		/// </summary>
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			ThreeAmountsConfigToken token = (ThreeAmountsConfigToken)parameters;

			Amount1 = token.Amount1;
			Amount2 = token.Amount2;
			Amount3 = token.Amount3;

			for (int i = startIndex; i < (startIndex + length); ++i)
			{
				Render(dstArgs.Surface, srcArgs.Surface, rois[i]);
			}
		}

		/// <summary>
		/// Amount1 is a percentage. At 100 a red value of 255 becomes a height of 255, and negative
		/// values invert the relief. Amount2 is the azimuth and Amount3 the elevation, both in
		/// degrees.
		/// </summary>
		public override EffectConfigDialog CreateConfigDialog()
		{
			ThreeAmountsConfigDialog dialog = new ThreeAmountsConfigDialog();
			dialog.Text = "Illuminate";
			// height scale
			dialog.Amount1Label = "Percent Height Scale";
			dialog.Amount1Minimum = -10000;
			dialog.Amount1Maximum = 10000;
			dialog.Amount1Default = 100;
			// azimuth
			dialog.Amount2Label = "Direction";
			dialog.Amount2Minimum = -180;
			dialog.Amount2Maximum = 180;
			dialog.Amount2Default = 0;
			// elevation
			dialog.Amount3Label = "Elevation";
			dialog.Amount3Minimum = 0;
			dialog.Amount3Maximum = 90;
			dialog.Amount3Default = 45;

			return dialog;
		}
       
		/// <summary>
		/// Writes a grey value for each pixel of the selection bounds. Height comes only from the
		/// red channel of src, so the source should already be greyscale.
		/// </summary>
		void Render(Surface dst, Surface src, Rectangle rect)
		{
            double cosPD = 0; // cos(PD) = cos(direction in deg) * cos(elevation in deg)
            double sinPD = 0; // sin(PD) = sin(direction in deg) * cos(elevation in deg)
            double sinP = 0; // sin(P) = sin(elevation in deg)
            double intensity = 0;  // calculated pixel intensity 0-255

            // The light vector (cosPD, sinPD, sinP) has unit length, because cos²D·cos²E +
            // sin²D·cos²E + sin²E = 1. This is why the dot product below needs no division by its
            // length.
            cosPD = Math.Cos((Math.PI / 180.0f) * Amount2) * Math.Cos((Math.PI / 180.0f) * Amount3);
            sinPD = -Math.Sin((Math.PI / 180.0f) * Amount2) * Math.Cos((Math.PI / 180.0f) * Amount3);
            sinP = Math.Sin((Math.PI / 180.0f) * Amount3);

            // Wrapping and iteration use the selection's bounding box, so neighbours past its
            // right or bottom edge are taken from the opposite edge.
            Rectangle selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int left = selection.Left;
            int right = selection.Right;
            int top = selection.Top;
            int bottom = selection.Bottom;
            int width = right - left;
            int height = bottom - top;
            for (int y = top; y < bottom; ++y)
            {
                // sample coordinates of the 2*2 square (x, y) (x, y+1) (x+1, y) (x+1, y+1),
                // wrapped around the selection
                int x0, y0, x1, y1, x2, y2, x3, y3;
                y0 = y;
                y1 = y + 1;
                y2 = y;
                y3 = y + 1;
                // Only y+1 can pass bottom, and it wraps to top. For example, top=0 and height=10
                // gives y=9, so y1=10 wraps to 0.
                if (y1 >= bottom)
                {
                    y1 = y1 - height;
                }
                if (y3 >= bottom)
                {
                    y3 = y3 - height;
                }
                if (y0 < top)
                {
                    y0 = y0 + height;
                }
                if (y2 < top)
                {
                    y2 = y2 + height;
                }
                for (int x = left; x < right; ++x)
                {
                    x0 = x;
                    x1 = x;
                    x2 = x + 1;
                    x3 = x + 1;
                    if (x2 >= right)
                    {
                        x2 = x2 - width;
                    }
                    if (x3 >= right)
                    {
                        x3 = x3 - width;
                    }
                    if (x0 < left)
                    {
                        x0 = x0 + width;
                    }
                    if (x1 < left)
                    {
                        x1 = x1 + width;
                    }
                    // get the height scaled height from the image grey pixels
                    double heightScaledA = src[x0, y0].R * (Amount1 / 100d);
                    double heightScaledB = src[x1, y1].R * (Amount1 / 100d);
                    double heightScaledC = src[x2, y2].R * (Amount1 / 100d);
                    double heightScaledD = src[x3, y3].R * (Amount1 / 100d);
                    // corners of the square, going round
                    int px0 = x;
                    int py0 = y;
                    double pz0 = heightScaledA;
                    int px1 = x;
                    int py1 = y + 1;
                    double pz1 = heightScaledB;
                    int px2 = x + 1;
                    int py2 = y + 1;
                    double pz2 = heightScaledD;
                    int px3 = x + 1;
                    int py3 = y;
                    double pz3 = heightScaledC;
                    //cross product dA = (x1-x0, y1-y0, z1-z0) * (x2-x0, y2-y0, z2-z0)
                    //                = (|(y1-y0 z1-z0) |     |(x1-x0 z1-z0) |     |(x1-x0 y1-y0) |
                    //                  (|(y2-y0 z2-z0) | , - |(x2-x0 z2-z0) | ,   |(x2-x0 y2-y0) |)
                    //these equations are expanded below to produce the cross products for all
                    //  four corners of a 2*2 square of 4 points
                    double n0x = (py2 - py0) * (pz1 - pz0) - (py1 - py0) * (pz2 - pz0);
                    double n0y = (pz2 - pz0) * (px1 - px0) - (pz1 - pz0) * (px2 - px0);
                    double n0z = (px2 - px0) * (py1 - py0) - (px1 - px0) * (py2 - py0);
                    double n1x = (py3 - py1) * (pz2 - pz1) - (py2 - py1) * (pz3 - pz1);
                    double n1y = (pz3 - pz1) * (px2 - px1) - (pz2 - pz1) * (px3 - px1);
                    double n1z = (px3 - px1) * (py2 - py1) - (px2 - px1) * (py3 - py1);
                    double n2x = (py0 - py2) * (pz3 - pz2) - (py3 - py2) * (pz0 - pz2);
                    double n2y = (pz0 - pz2) * (px3 - px2) - (pz3 - pz2) * (px0 - px2);
                    double n2z = (px0 - px2) * (py3 - py2) - (px3 - px2) * (py0 - py2);
                    double n3x = (py1 - py3) * (pz0 - pz3) - (py0 - py3) * (pz1 - pz3);
                    double n3y = (pz1 - pz3) * (px0 - px3) - (pz0 - pz3) * (px1 - px3);
                    double n3z = (px1 - px3) * (py0 - py3) - (px0 - px3) * (py1 - py3);
                    // The normal is the sum of the four corner cross products. Each corner's z
                    // term is 1 for this unit square, so tempAz is always 4. This keeps tempd at 4
                    // or more, so the division below never divides by zero.
                    double tempAx = n0x + n1x + n2x + n3x;
                    double tempAy = n0y + n1y + n2y + n3y;
                    double tempAz = n0z + n1z + n2z + n3z;
                    // To calculate the cos between the normal (D)vector and the vector between the objects and
                    // the source A for diffuse reflection use.
                    // cosA = cos(angle between surface normal vector and vector from point to source)
                    //      = (surfaceNormal . vectorFromPointToSource) / |surfaceNormal| * |vectorFromPointToSource|
                    // And since vectorFromPointToSource is a unit length vector the denominator is 1.0.
                    //            = (surfaceNormal . vectorFromPointToSource) /
                    //              sqrt(surfaceNormal.X^2 + surfaceNormal.Y^2 + surfaceNormal.Z^2)
                    //            = (vectorFromPointToSource.X*surfaceNormal.X +
                    //              vectorFromPointToSource.Y*surfaceNormal.Y +
                    //              vectorFromPointToSource.Z*surfaceNormal.Z) /
                    //              sqrt(surfaceNormal.X^2 + surfaceNormal.Y^2 + surfaceNormal.Z^2)
                    // for vectorFromPointToSource=(cosPD,sinPD,sinP) we get
                    // cosA = (cosPD*surfaceNormal.X + sinPD*surfaceNormal.Y + sinP*surfaceNormal.Z) /
                    //        sqrt(surfaceNormal.X^2 + surfaceNormal.Y^2 + surfaceNormal.Z^2)
                    double tempd = Math.Sqrt(tempAx * tempAx + tempAy * tempAy + tempAz * tempAz);
                    tempAx /= tempd;
                    tempAy /= tempd;
                    tempAz /= tempd;
                    //Scale the cos function for viewing purposes and create the returned infensity
                    intensity = (cosPD * tempAx + sinPD * tempAy + sinP * tempAz) * 255;

                    // The same clamped value is written to blue, green and red, which produces the
                    // grey relief.
                    dst[x, y] = ColorBgra.FromBgr(Utility.ClampToByte(intensity), Utility.ClampToByte(intensity), Utility.ClampToByte(intensity));
                }
            }
		}
	}
}
