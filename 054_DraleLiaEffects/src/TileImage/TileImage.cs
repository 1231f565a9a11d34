using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Resources;

namespace DraleLia.Effects.TileImage
{
	[PluginSupportInfo(typeof(PluginSupportInfo))]
	[EffectCategory(EffectCategory.Effect)]
	public class TileImage : Effect
	{
		#region Static Properties / Methods
		public static string StaticName
		{
			get { return PluginResources.GetString("Effects.TileImage.Name"); }
		}

		public static System.Drawing.Bitmap StaticIcon
		{
			get { return PluginResources.GetImage("TileImageIcon") as System.Drawing.Bitmap; }
		}

		public static string StaticSubMenuName
		{
			get { return SubmenuNames.Distort; }
		}
		#endregion
		#region Class Methods
		public TileImage()
			: base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
		{
		}

		public override EffectConfigDialog CreateConfigDialog()
		{
			return new TileImageConfigDialog();
		}

		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			Rectangle bounds = this.EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
			TileImageConfigToken token = (TileImageConfigToken)parameters;

			for (int ri = startIndex; ri < startIndex + length; ++ri)
			{
				RenderSurface(rois[ri], bounds, dstArgs.Surface, srcArgs.Surface, token);
			}
		}

		/// <summary>
		/// The selection's bounds hold horizontal x vertical tiles, each the whole selection scaled
		/// down. The grid starts at (startx, starty) from the selection's corner and wraps round.
		/// Each pixel averages quality x quality samples of the part of the source it covers
		/// (quality 1 takes the nearest pixel). With joinEdges every second tile is mirrored, so
		/// neighbouring tiles meet edge to same edge.
		/// </summary>
		unsafe public void RenderSurface(Rectangle rect, Rectangle bounds, Surface dst, Surface src, TileImageConfigToken token)
		{
			int w = bounds.Width;
			int h = bounds.Height;
			double tileWidth = (double)w / token.horizontal;
			double tileHeight = (double)h / token.vertical;
			int quality = Math.Max(1, token.quality);
			int samples = quality * quality;

			for (int y = rect.Top; y < rect.Bottom; y++)
				for (int x = rect.Left; x < rect.Right; x++)
				{
					int b = 0, g = 0, r = 0, a = 0;
					for (int sy = 0; sy < quality; sy++)
						for (int sx = 0; sx < quality; sx++)
						{
							ColorBgra c = src.GetPointUnchecked(
								SourceCoordinate(x - bounds.Left - token.startx + (sx + 0.5) / quality, w, tileWidth, token.joinEdges) + bounds.Left,
								SourceCoordinate(y - bounds.Top - token.starty + (sy + 0.5) / quality, h, tileHeight, token.joinEdges) + bounds.Top);
							b += c.B; g += c.G; r += c.R; a += c.A;
						}
					*dst.GetPointAddressUnchecked(x, y) = ColorBgra.FromBgra(
						(byte)(b / samples), (byte)(g / samples), (byte)(r / samples), (byte)(a / samples));
				}
		}

		/// <summary>
		/// Where a point at offset u (from the grid's start) in a tiled span of the given size reads
		/// the source: its place within its tile, scaled up to the whole span.
		/// </summary>
		private static int SourceCoordinate(double u, int size, double tileSize, bool joinEdges)
		{
			u = ((u % size) + size) % size;
			int tile = (int)Math.Floor(u / tileSize);
			double f = (u - tile * tileSize) / tileSize;
			if (joinEdges && tile % 2 == 1)
				f = 1.0 - f;
			return Math.Max(0, Math.Min(size - 1, (int)Math.Floor(f * size)));
		}
		#endregion
	}
}
