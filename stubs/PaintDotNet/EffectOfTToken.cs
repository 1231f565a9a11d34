// Stand-in for the host editor's API: an effect with a typed token; the host's SetRenderInfo hands
// it the token and surfaces, and each Render call hands it a slice of the rectangles.
using System.Drawing;

namespace PaintDotNet.Effects
{
    public abstract class Effect<TToken> : Effect
        where TToken : EffectConfigToken
    {
        protected Effect(string name, Image image, string subMenuName, EffectFlags flags)
            : base(name, image, subMenuName, flags)
        {
        }

        protected RenderArgs DstArgs { get; private set; }
        protected RenderArgs SrcArgs { get; private set; }
        protected TToken Token { get; private set; }

        protected override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            OnSetRenderInfo((TToken)parameters, dstArgs, srcArgs);
        }

        protected virtual void OnSetRenderInfo(TToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Token = newToken;
            DstArgs = dstArgs;
            SrcArgs = srcArgs;
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            OnRender(rois, startIndex, length);
        }

        protected abstract void OnRender(Rectangle[] rois, int startIndex, int length);
    }
}
