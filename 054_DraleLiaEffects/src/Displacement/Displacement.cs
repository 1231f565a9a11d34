using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Resources;
using DraleLia.Common.Drawing;

namespace DraleLia.Effects.Displacement
{
	[PluginSupportInfo(typeof(PluginSupportInfo))]
	[EffectCategory(EffectCategory.Effect)]
	public class Displacement : Effect
	{
		#region Static Properties / Methods
		public static string StaticName
		{
			get { return PluginResources.GetString("Effects.Displacement.Name"); }
		}

		public static System.Drawing.Bitmap StaticIcon
		{
			get { return PluginResources.GetImage("DisplacementIcon") as System.Drawing.Bitmap; }
		}

		public static string StaticSubMenuName
		{
			get { return SubmenuNames.Distort; }
		}
		#endregion
		#region Class Methods
		public Displacement()
			: base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
		{
		}

		public override EffectConfigDialog CreateConfigDialog()
		{
			return new DisplacementConfigDialog();
		}

		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			DisplacementConfigToken token = (DisplacementConfigToken)parameters;

			for (int ri = startIndex; ri < startIndex + length; ++ri)
			{
				RenderSurface(rois[ri], dstArgs.Surface, srcArgs.Surface, token);
			}
		}

		/// <summary>
		/// Each pixel is moved along the angle (degrees, 0 = right, 90 = up) by the map channel's
		/// factor (0..1, as Blur Map reads it) times the displacement: the pixel takes the source
		/// colour that far back along the angle, clamped to the image. Without a map the region
		/// is copied unchanged.
		/// </summary>
		unsafe public void RenderSurface(Rectangle rect, Surface dst, Surface src, DisplacementConfigToken token)
		{
			if (token.surface == null)
			{
				for (int y = rect.Top; y < rect.Bottom; y++)
					for (int x = rect.Left; x < rect.Right; x++)
						*dst.GetPointAddressUnchecked(x, y) = *src.GetPointAddressUnchecked(x, y);
				return;
			}

			double radians = token.angle * Math.PI / 180.0;
			double dx = Math.Cos(radians) * token.displacement;
			double dy = -Math.Sin(radians) * token.displacement;

			for (int y = rect.Top; y < rect.Bottom; y++)
				for (int x = rect.Left; x < rect.Right; x++)
				{
					int xPr = x;
					int yPr = y;
					if (token.fillMode == FillMode.Tile)
					{
						xPr = x % token.surface.Width;
						yPr = y % token.surface.Height;
					}
					else if (token.fillMode == FillMode.Stretch)
					{
						xPr = (int)Math.Floor(1.0 * x * token.surface.Width / src.Width);
						yPr = (int)Math.Floor(1.0 * y * token.surface.Height / src.Height);
					}

					double factor = BlurMap.BlurMap.GetBlurAmount((BlurMap.MapOption)token.mapOption, token.surface.GetPointUnchecked(xPr, yPr));
					*dst.GetPointAddressUnchecked(x, y) = src.GetBilinearSampleClamped((float)(x - factor * dx), (float)(y - factor * dy));
				}
		}
		#endregion
	}
}
