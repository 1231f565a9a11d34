/*
 * Holds the light vector that Render dots with each pixel's gradient; Clone copies it through the
 * protected copy constructor.
 */
using PaintDotNet.Effects;

namespace NormalMap
{
    public class EffectPluginConfigToken
        : EffectConfigToken
    {
        /// <summary>
        /// Default light weights, read by Render as X, Y and Z.
        /// </summary>
        public float lightX = 0.30f;
        public float lightY = 0.58f;
        public float lightZ = 0.11f;

        public EffectPluginConfigToken() : base()
        {
        }

        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
            this.lightX = copyMe.lightX;
            this.lightY = copyMe.lightY;
            this.lightZ = copyMe.lightZ;            
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }
    }
}
