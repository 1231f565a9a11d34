/*
 * Configuration token with no settings of its own; Clone copies it through the protected
 * constructor, which hands the copying to the base class.
 */
namespace Morphologic
{
    using PaintDotNet.Effects;

    public class EffectPluginConfigToken : EffectConfigToken
    {
        public EffectPluginConfigToken()
        {
        }

        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
    }
}
