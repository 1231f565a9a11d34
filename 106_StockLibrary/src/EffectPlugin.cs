/*
 * Blends a stock image from the user's "Stock" folder onto the canvas, or uses one of its color
 * channels as the canvas alpha. OnSetRenderInfo loads the chosen file, stretches it to the canvas
 * size and caches it in ts. Render then reads ts pixel by pixel with settings from the
 * FrameConfigToken that the SelectFrame dialog edits.
 */
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using static PaintDotNet.UserBlendOps;

namespace StockLibrary
{
	public class EffectPlugin : PaintDotNet.Effects.Effect
	{
		/// <summary>
		/// Stock image scaled to the destination size, so ts[x, y] lines up with canvas pixels.
		/// </summary>
		private Surface ts;
		/// <summary>
		/// Set when no stock image is chosen; Render then writes nothing.
		/// </summary>
		private bool isbad;
		public static string StaticName
		{
			get
			{
				return "Stock Organiser";
			}
		}
		public static Bitmap StaticIcon
		{
			get
			{
				return new Bitmap(16, 16);
			}
		}
		public static string StaticSubMenuName
		{
			get
			{
				return null;
			}
		}

		public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
		{
		}
		public override EffectConfigDialog CreateConfigDialog()
		{
			EffectConfigDialog eCD;
			eCD = new SelectFrame();
			return eCD;
		}

		protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			FrameConfigToken token = (FrameConfigToken)parameters;
			if (token.StockImage != null)
			{
				string stockFolder = System.IO.Path.Combine(PdnInfo.UserDataPath, "Stock");
				this.isbad = false;
				// Stretches to the canvas without keeping aspect ratio, so a 100x50 file fills an
				// 800x600 canvas.
				Image ti = Bitmap.FromFile(System.IO.Path.Combine(stockFolder, token.StockImage));
				Bitmap bb = new Bitmap(ti, dstArgs.Width, dstArgs.Height);
				ti.Dispose();
				// Frees the previous surface before replacing it.
				if (ts != null)
				{
					ts.Dispose();
				}
				ts = Surface.CopyFromBitmap(bb);
				bb.Dispose();
			}
			else
			{
				this.isbad = true;
			}
		}
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			FrameConfigToken token = (FrameConfigToken)parameters;
			UserBlendOp blendOp;
			// Mode 0 and any unknown value fall back to the normal blend.
			switch (token.BlendMode)
			{
				case 0:
				default:
					blendOp = new NormalBlendOp();
					break;
				case 1:
					blendOp = new MultiplyBlendOp();
					break;
				case 2:
					blendOp = new AdditiveBlendOp();
					break;
				case 3:
					blendOp = new ColorBurnBlendOp();
					break;
				case 4:
					blendOp = new ColorDodgeBlendOp();
					break;
				case 5:
					blendOp = new ReflectBlendOp();
					break;
				case 6:
					blendOp = new GlowBlendOp();
					break;
				case 7:
					blendOp = new OverlayBlendOp();
					break;
				case 8:
					blendOp = new DifferenceBlendOp();
					break;
				case 9:
					blendOp = new NegationBlendOp();
					break;
				case 10:
					blendOp = new LightenBlendOp();
					break;
				case 11:
					blendOp = new DarkenBlendOp();
					break;
				case 12:
					blendOp = new ScreenBlendOp();
					break;
				case 13:
					blendOp = new XorBlendOp();
					break;
			}
			// Scales how strongly the stock pixel is blended over the source.
			blendOp = blendOp.CreateWithOpacity(token.Opacity);

			if (isbad == false)
			{
				for (int i = startIndex; i < startIndex + length; ++i)
				{
					Rectangle rect = rois[i];
					for (int y = rect.Top; y < rect.Bottom; ++y)
					{
						for (int x = rect.Left; x < rect.Right; ++x)
						{
							if (token.StockIsMask == false)
							{
								dstArgs.Surface[x, y] = blendOp.Apply(srcArgs.Surface[x, y], ts[x, y]);
							}
							else
							{
								// Mask mode keeps the source color and replaces only its alpha.
								ColorBgra thisCol = srcArgs.Surface[x, y];
								int col;
								// Channel 1 picks green, 2 picks blue, and any other value picks
								// red.
								switch (token.MaskChannel)
								{
									default:
										col = ts[x, y].R;
										break;
									case 1:
										col = ts[x, y].G;
										break;
									case 2:
										col = ts[x, y].B;
										break;
								}
								if (token.IsMaskInvert == true)
								{
									// For example, a red value of 200 gives alpha 55 when
									// inverted.
									col = 255 - col;
								}
								thisCol.A = (byte)col;
								dstArgs.Surface[x, y] = thisCol;
							}
						}
					}
				}
			}
		}
	}
}
