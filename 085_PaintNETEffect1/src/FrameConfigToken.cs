/*
 * Holds the watermark overlay surface that the dialog hands to the render pass; Clone builds a new
 * token that refers to the same Overlay.
 */
using PaintDotNet;
using PaintDotNet.Effects;

namespace Paint.NET_Effect1
{
    internal class FrameConfigToken
	: EffectConfigToken
    {
        public Surface Overlay;

        public FrameConfigToken()
            : base()
        {
        }

        public FrameConfigToken(FrameConfigToken copyMe)
            : base(copyMe)
        {
            this.Overlay = copyMe.Overlay;
        }

        public override object Clone()
        {
            return new FrameConfigToken(this);
        }
    }
}
