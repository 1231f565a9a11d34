namespace IxriVia.Paint.Net.Plugins.IncreaseLocalContrast
{
    public class EffectPluginConfigToken : PaintDotNet.Effects.EffectConfigToken
    {
        /// <summary>
        /// Fraction of the image diagonal.
        /// </summary>
        public double FilterSize = 0.05;
        /// <summary>
        /// 1 leaves the gain of the stretch uncapped; below 1 it is at most 1 / (1 - MaxContrast).
        /// </summary>
        public float MaxContrast = 0.75f;

        public EffectPluginConfigToken()
        {

        }

        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
            FilterSize = copyMe.FilterSize;
            MaxContrast = copyMe.MaxContrast;
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }

        public bool Equals(EffectPluginConfigToken other)
        {
            return other != null && FilterSize == other.FilterSize && MaxContrast == other.MaxContrast;
        }
    }
}
