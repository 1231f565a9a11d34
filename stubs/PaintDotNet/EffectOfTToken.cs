// Stand-in for the host editor's API: an effect with a typed token. The host's render info
// (token, destination, source) is kept before the typed OnSetRenderInfo runs.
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

        protected TToken Token { get; private set; }
        protected RenderArgs DstArgs { get; private set; }
        protected RenderArgs SrcArgs { get; private set; }

        protected sealed override void OnSetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Token = (TToken)parameters;
            DstArgs = dstArgs;
            SrcArgs = srcArgs;
            OnSetRenderInfo(Token, dstArgs, srcArgs);
        }

        protected virtual void OnSetRenderInfo(TToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            OnRender(rois, startIndex, length);
        }

        protected abstract void OnRender(Rectangle[] renderRects, int startIndex, int length);
    }
}
