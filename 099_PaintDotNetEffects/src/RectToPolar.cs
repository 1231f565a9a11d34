/*
 * Converts the source image from rectangular to polar coordinates: each destination pixel's angle
 * around the image centre picks a source column and its distance from the centre picks a source
 * row. The larger of the two half-sizes normalises both axes. Render writes only the pixels inside
 * the requested rectangles.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Reflection;

namespace PaintDotNet.Effects
{
	internal class RectToPolar
		: Effect
	{
		public RectToPolar()
			: base("Rectangular to Polar Conversion", PaintDotNet.PdnResources.LoadImage(Assembly.GetAssembly(typeof(RectToPolar)).GetManifestResourceStream("RectToPolar.Icons.RectToPolar.png")))
		{
		}

		bool haveDoneThis = false;

		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			Surface dst = dstArgs.Surface;
			Surface src = srcArgs.Surface;
			for (int ri = startIndex; ri < startIndex + length; ++ri)
			{
				Rectangle rect = rois[ri];
				if (!this.haveDoneThis)
				{
					this.haveDoneThis = true;
				}
				double radius;
				double xRadius,yRadius;
				// Integer division runs before the conversion to double, so a 201-pixel-wide
				// surface at origin gives 100.
				yRadius = (dst.Bounds.Top+dst.Bounds.Bottom) / 2;
				xRadius = (dst.Bounds.Left+dst.Bounds.Right) / 2;
				if (xRadius > yRadius) radius = xRadius; else radius = yRadius;
				for (int y = rect.Top; y < rect.Bottom; ++y)
				{
					for (int x = rect.Left; x < rect.Right; ++x)
					{
						double fx, fy, r, theta;
						int theta2, r2;
						// For a 200x100 surface, xRadius=100, yRadius=50 and radius=100, so
						// fx=x-100 and fy=(50-y)*2.
						fx = ((double)x  - xRadius)*(yRadius/radius*2);
						fy = (yRadius - y)*(xRadius/radius*2);
						r = Math.Sqrt(fx*fx + fy*fy);
						if (fx == 0) 
						{
							theta = Math.PI/2;
							if (fy<0) theta += Math.PI;
						}
						else
							theta = Math.Atan(fy/fx);
						// These steps give an angle in [0, 2π) from the +x axis; subtracting π/2
						// and wrapping makes zero point straight up.
						if(fx<0) theta += Math.PI;
						if ((fx>0)&&(fy<0)) theta += 2*Math.PI;
						theta -= Math.PI/2;
						if (theta<0) theta += 2*Math.PI;
						// A full turn maps to 2*xRadius columns.
						theta = theta * xRadius / Math.PI;
						theta2 = (int)(theta+.5);
						// Rounding at a full turn can reach Right exactly, so it is pulled back
						// one column.
						if (theta2==dst.Bounds.Right) theta2--;
						r2 = (int)(r+.5);
						// Pixels whose column falls outside the bounds, or whose row lies above
						// Top, are left unchanged.
						if ((theta2>=dst.Bounds.Left) && (theta2<dst.Bounds.Right) && (r2>=dst.Bounds.Top) && (r2<dst.Bounds.Bottom))
						{
							dst[x,y] = src[theta2,r2];
						}
						else if ((theta2 >= dst.Bounds.Left) && (theta2 < dst.Bounds.Right) && (r2 >= dst.Bounds.Bottom))
						{
							//if out of vert. bounds, just stretch last pixel
							dst[x,y] = src[theta2, dst.Bounds.Bottom-1];
						}
					}
				}
			}
		}
	}
}
