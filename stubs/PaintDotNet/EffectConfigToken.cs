// Stand-in for the host editor's API: the settings of one effect run.
using System;

namespace PaintDotNet.Effects
{
    public abstract class EffectConfigToken : ICloneable
    {
        protected EffectConfigToken()
        {
        }

        protected EffectConfigToken(EffectConfigToken copyMe)
        {
        }

        public abstract object Clone();
    }
}
