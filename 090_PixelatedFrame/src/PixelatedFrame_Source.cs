/*
 * Builds a render effect that fills a band around the image edges with a blocky, pixelated version
 * of the whole picture and leaves the interior unchanged. The config token holds the block count
 * and the frame width. Render shrinks the source to a tiny bitmap, paints it back as large
 * rectangles onto a full-size bitmap, then copies either that bitmap or the source into each
 * region of interest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing.Drawing2D;

namespace PixelatedFrame {
	internal class PixelatedFrameConfigToken : EffectConfigToken{
		public int Pixelation;
		public int FrameSize;

		public PixelatedFrameConfigToken():base(){
			Pixelation = 12;
			FrameSize = 20;
		}

		public PixelatedFrameConfigToken(PixelatedFrameConfigToken copyMe):base(){
			this.Pixelation = copyMe.Pixelation;
			this.FrameSize = copyMe.FrameSize;
		}

		public override Object Clone(){
			PixelatedFrameConfigToken token = new PixelatedFrameConfigToken(this);
			return token;
		}
	}

	public class EffectPlugin : Effect{

		public EffectPlugin() : base(StaticName,StaticIcon,StaticSubMenuName,EffectFlags.Configurable | EffectFlags.SingleThreaded) {
		}

		public static string StaticName {
			get {
				return "Add Pixelated Frame";
			}
		}

		public static Bitmap StaticIcon{
			get{
				return new Bitmap(16,16);
			}
		}

		public static string StaticSubMenuName {
			get {
				return SubmenuNames.Render;
			}
		}

		public override EffectConfigDialog CreateConfigDialog() {
			SettingsBox rslt = new SettingsBox();
			return rslt;
		}

		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length) {
			PixelatedFrameConfigToken token = (PixelatedFrameConfigToken) parameters;

			//Pixelated Frame Code
			Bitmap temp1 = new Bitmap(((Bitmap)srcArgs.Surface.CreateAliasedBitmap()), token.Pixelation + 2, token.Pixelation + 2);
			Bitmap temp2 = new Bitmap(srcArgs.Width, srcArgs.Height);
			Graphics g = Graphics.FromImage(temp2);
			// Each thumbnail pixel becomes one Width/Pixelation by Height/Pixelation rectangle
			// with its origin truncated to whole pixels. With width 1000 and Pixelation 12, blocks
			// start at 0, 83, 166 and so on, and the extra rows and columns reach past the last
			// block.
			for(int i=0; i<temp1.Height; i++){
				for(int j=0; j<temp1.Width; j++){
					g.FillRectangle(
						new SolidBrush(temp1.GetPixel(j,i)),
						(float)(int)(((float)temp2.Width)/token.Pixelation) * j,
						(float)(int)(((float)temp2.Height)/token.Pixelation) * i,
						((float)temp2.Width)/token.Pixelation,
						((float)temp2.Height)/token.Pixelation);
				}
			}
			// FrameSize counts hundredths of the image, and the Max(1, ...) keeps images under 100
			// pixels from dividing by zero. At width 800 and FrameSize 20, xPercent is 8, so the
			// band is 160 pixels wide on the left and on the right.
			int xPercent = Math.Max(1, dstArgs.Width/100);
			int yPercent = Math.Max(1, dstArgs.Height/100);
			for(int i=startIndex; i<startIndex + length; i++){
				Rectangle rect = rois[i];
				for(int j=rect.Top; j<rect.Bottom; j++){
					for(int k=rect.Left; k<rect.Right; k++){
						if(k/xPercent < token.FrameSize ||
							j/yPercent < token.FrameSize ||
							(dstArgs.Width-1-k)/xPercent < token.FrameSize ||
								(dstArgs.Height-1-j)/yPercent < token.FrameSize){
							ColorBgra color = new ColorBgra();
							color = ColorBgra.FromColor(temp2.GetPixel(k,j));
							dstArgs.Surface[k,j] = color;
						}else{
							dstArgs.Surface[k,j] = srcArgs.Surface[k,j];
						}
					}
				}
			}
		}
	}
}
