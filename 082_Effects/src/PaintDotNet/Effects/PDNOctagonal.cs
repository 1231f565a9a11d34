using PaintDotNet;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PaintDotNet.Effects;
namespace PaintDotNet.Effects
{
	[Guid("0878e3ee-02ad-45da-b8b1-0a891f11df3e")]public class PDNOctagonal : PaintDotNet.Effects.Effect
	{
		//This is necessary to set the name and image of the plugin.
		public PDNOctagonal()
		: base("Octagonal/quad reshape/matte" /* Here is the name of the effect*/,
		       null /* here is the image.*/, true)
		{ }
		//This is what opens up the window
		public override EffectConfigDialog CreateConfigDialog()
		{
			// Each call builds a new dialog, so no settings object is shared between openings of
			// the window.
			return new PDNOctagonalConfigDialog();
		}

		/// <summary>
		/// Same mapping as the dialog's preview, at full size: each pixel inside the region is
		/// copied (matte) or taken from its texture position (reshape); pixels outside become
		/// transparent. With Feather on, alpha fades to 0 over FeatherRadius pixels towards the
		/// region's edge.
		/// </summary>
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)parameters;
			EOPolyRgn2D prgn = token.BuildRegion();
			EOPolyRgn2D.Vertex vertex = new EOPolyRgn2D.Vertex();
			Obnozo2DVector pt = new Obnozo2DVector();
			Surface src = srcArgs.Surface;
			float fw = (float)src.Width;
			float fh = (float)src.Height;

			for (int i = startIndex; i < startIndex + length; i++)
			{
				Rectangle rect = rois[i];
				for (int y = rect.Top; y < rect.Bottom; y++)
				{
					for (int x = rect.Left; x < rect.Right; x++)
					{
						pt.x = x/fw;
						pt.y = y/fh;
						if (prgn.IsPointIn(pt, ref vertex))
						{
							ColorBgra c;
							if (token.Matte)
								c = src[x, y];
							else
								c = src[(int)(vertex.texc.x*(fw - 1)), (int)(vertex.texc.y*(fh - 1))];

							if (token.Feather && token.FeatherRadius > 0)
							{
								float d = prgn.DistanceToEdge(pt, fw, fh);
								if (d < token.FeatherRadius)
									c.A = (byte)(c.A * d / token.FeatherRadius);
							}
							dstArgs.Surface[x, y] = c;
						}
						else
							dstArgs.Surface[x, y] = ColorBgra.TransparentBlack;
					}
				}
			}
		}
	}
}
