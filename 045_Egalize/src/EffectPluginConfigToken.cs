/*
 * Settings token that carries no values of its own; Clone builds a new instance through the copy
 * constructor, which only hands the source to the base.
 */
using PaintDotNet.Effects;

namespace Egalize
{
    public class EffectPluginConfigToken : EffectConfigToken
    {
        public EffectPluginConfigToken()
        {
        }

        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe) : base(copyMe)
        {
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
    }
}
