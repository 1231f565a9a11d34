using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Resources;
using DraleLia.Common.Drawing;

namespace DraleLia.Effects.BlurMap
{
	[PluginSupportInfo(typeof(PluginSupportInfo))]
	[EffectCategory(EffectCategory.Effect)]
	public class BlurMap : Effect
	{
		#region Static Properties / Methods
		public static string StaticName
		{
			get { return "Blur Map"; }
		}
		
		public static System.Drawing.Bitmap StaticIcon
		{
			get { return PluginResources.GetImage("BlurMapIcon") as System.Drawing.Bitmap; }
		}
		
		public static string StaticSubMenuName
		{
			get { return SubmenuNames.Blurs; }
		}
		#endregion
		#region Class Methods
		public BlurMap()
			:base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
		{
		}
		
		public override EffectConfigDialog CreateConfigDialog()
		{
			return new BlurMapConfigDialog();
		}
		
		#region GDI+ Render
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			this.EnvironmentParameters.GetSelection(srcArgs.Bounds);
			BlurMapConfigToken token = (BlurMapConfigToken)parameters;

			for (int ri = startIndex; ri < startIndex + length; ++ri)
			{
				RenderSurface(rois[ri], dstArgs.Surface, srcArgs.Surface, token);
			}
		}
		
		unsafe public void RenderSurface(Rectangle rect, Surface dst, Surface src, BlurMapConfigToken token)
		{
			// Without a map image, the region is copied unchanged.
			if (token.surface == null)
			{
				for (int y = rect.Top; y < rect.Bottom; y++)
					for (int x = rect.Left; x < rect.Right; x++)
						*dst.GetPointAddressUnchecked(x, y) = *src.GetPointAddressUnchecked(x, y);
				return;
			}
			
			try
			{
				for (int y = rect.Top; y < rect.Bottom; y++)
					for (int x = rect.Left; x < rect.Right; x++)
					{
						int xPr = x;
						int yPr = y;
						
						// Repeat tiles the map: with map width 100, x = 250 reads column 50. Any
						// other mode reads the map at the pixel's own coordinates.
						if (token.fillMode == FillMode.Tile)
						{
							xPr = x % token.surface.Width;
							yPr = y % token.surface.Height;
						}
						else if (token.fillMode == FillMode.Stretch)
						{
							// Stretch scales the map over the source: map width 100, source width
							// 400, x = 399 gives column 99.
							xPr = (int)Math.Floor(1.0 * x * token.surface.Width / src.Width);
							yPr = (int)Math.Floor(1.0 * y * token.surface.Height / src.Height);
						}
						
						double blurFactor = GetBlurAmount(token.mapOption, token.surface.GetPointUnchecked(xPr, yPr));
						// blurFactor lies in 0..1. A factor of 0.5 with token.blurAmount 20 gives
						// 10.
						int blurAmount = (int)Math.Round(blurFactor * token.blurAmount);
						*dst.GetPointAddressUnchecked(x, y) = Average(x, y, src, blurAmount);
					}
			}
			catch
			{
				// Any failure leaves the whole rectangle as a plain copy of the source, even
				// pixels already blurred.
				for (int y = rect.Top; y < rect.Bottom; y++)
					for (int x = rect.Left; x < rect.Right; x++)
						*dst.GetPointAddressUnchecked(x, y) = *src.GetPointAddressUnchecked(x, y);
			}
		}
		#endregion
		/// <summary>
		/// Brings the chosen channel to 0..1. Hue 0–360 and saturation or value 0–100 are scaled
		/// through 0–255, so hue 180 gives 0.5. An unlisted option gives 0, which means no blur.
		/// </summary>
		private double GetBlurAmount(MapOption option, ColorBgra col)
		{
			double result = 0;
			switch (option)
			{
				case MapOption.Alpha: result = col.A; break;
				case MapOption.ARGB: result = (col.A + col.B + col.G + col.R) / 4.0; break;
				case MapOption.Blue: result = col.B; break;
				case MapOption.Green: result = col.G; break;
				case MapOption.Hue: result = (255.0 * ColorHSV.FromColor(col.ToColor()).Hue) / 360.0; break;
				case MapOption.Red: result = col.R; break;
				case MapOption.RGB: result = (col.B + col.G + col.R) / 3.0; break;
				case MapOption.Saturation: result = (255.0 * ColorHSV.FromColor(col.ToColor()).Saturation) / 100.0; break;
				case MapOption.Value: result = (255.0 * ColorHSV.FromColor(col.ToColor()).Value) / 100.0; break;
			}
			
			return result / 255.0;
		}
		
		unsafe private ColorBgra Average(int x, int y, Surface src, int amount)
		{
			// Amounts of 0 or 1 keep the pixel. Otherwise the box reaches amount/2 each way, with
			// the far edge exclusive and clipped to the surface. Amount 10 covers rows y-5 to y+4.
			if (amount <= 1) return src.GetPointUnchecked(x, y);
			amount /= 2;
			var colors = new List<ColorBgra>();
			for (int yy = Math.Max(y - amount, 0); yy < Math.Min(y + amount, src.Height); yy++)
			{
				var x0 = Math.Max(x - amount, 0);
				var x1 = Math.Min(x + amount, src.Width);
				// Every row has the same width, so averaging the row averages equals averaging the
				// box.
				colors.Add(Blend( src.GetPointAddressUnchecked( x0, yy), x1 - x0));
			}
			return Blend(colors.ToArray());
		}
		
		unsafe static public ColorBgra Blend(ColorBgra[] colors)
		{
			fixed (ColorBgra* src = colors)
			{
				return Blend(src, colors.Length);
			}
		}
		
		/// <summary>
		/// Blends together the given colors as an average. 
		/// </summary>
		/// <param name="colors">A pointer to the colors to blend together.</param>
        /// <param name="count">The number of colors to blend together.</param>
        /// <returns>A ColorBgra that represents an average of all the given colors.</returns>
        unsafe static public ColorBgra Blend(ColorBgra * colors, int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count must be 0 or greater");
            }

            if (count == 0)
            {
                return ColorBgra.Transparent;
            }

            byte red = 0;
            byte green = 0;
            byte blue = 0;
            byte alpha = 0;

            // Byte channels are summed in ulong so they cannot overflow. The division truncates,
            // so 10, 11 and 11 give 10.
            ulong totalRed = 0;
            ulong totalGreen = 0;
            ulong totalBlue = 0;
            ulong totalAlpha = 0;
            ulong totalCount = 0;

            for (int i = 0; i < count; i++)
            {
                totalBlue += colors[i].B;
                totalGreen += colors[i].G;
                totalRed += colors[i].R;
                totalAlpha += colors[i].A;
                ++totalCount;
            }

            blue = (byte)(totalBlue / totalCount);
            green = (byte)(totalGreen / totalCount);
            red = (byte)(totalRed / totalCount);
            alpha = (byte)(totalAlpha / totalCount);

            return ColorBgra.FromBgra(blue, green, red, alpha);
        }
		#endregion
	}
}
