/*
 * Registers a configurable Paint.NET render effect that fills the canvas with a flag bitmap. The
 * config dialog supplies a token carrying the bitmap. OnSetRenderInfo stretches that bitmap once
 * into the cached surface. Render then copies that surface's pixels into each requested region, so
 * it relies on OnSetRenderInfo having run first.
 */
using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;

namespace Flags
{
    public class EffectPlugin
        : Effect
    {

        private Surface s;

        public static string StaticName {
            get {
                return "Flag";
            }
        }

        public static System.Drawing.Bitmap StaticIcon {
            get {
                return new Bitmap(16, 16);
            }
        }

        public static string StaticSubMenuName {
            get {
                return SubmenuNames.Render;
            }
        }

        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable) {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            SelectFrame s = new SelectFrame();
            return s;
        }

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs) {
			FrameConfigToken token = (FrameConfigToken)parameters;
			s = new Surface(dstArgs.Size);
			// Stretches the bitmap to the canvas size, so every pixel index Render reads lies
			// inside the surface. For example, a 100x50 flag on an 800x600 image becomes 800x600.
			s.CopySurface(Surface.CopyFromBitmap(new Bitmap(token.flag, dstArgs.Size)));
		}


        public override void Render(EffectConfigToken parameters,
                                    RenderArgs dstArgs,
                                    RenderArgs srcArgs,
                                    Rectangle[] rois,
                                    int startIndex,
                                    int length) {
			FrameConfigToken token = (FrameConfigToken)parameters;
			// Each call handles only the rectangles in rois from startIndex up to startIndex +
			// length.
			for (int i = startIndex; i < startIndex + length; ++i) {
				var roi = rois[i];
				for (int y = roi.Top; y < roi.Bottom; y++) {
					for (int x = roi.Left; x < roi.Right; x++) {
						dstArgs.Surface[x,y] = s[x,y];
					}					
				}
			}				
        }
    }
}
