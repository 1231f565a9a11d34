using PaintDotNet;
using PaintDotNet.Effects;

namespace ClearBackgroundPlugin
{
    public class EffectPluginConfigToken : EffectConfigToken
    {
        /// <summary>
        /// Only Specified reads specifiedColor. The other sources ignore it, and the dialog never
        /// produces Specified.
        /// </summary>
        public enum BackgroundSource
        {
            TopLeft = 0,
            BottomLeft,
            Standard,
            White,
            Black,
            Specified
        }
        public EffectPluginConfigToken()
        {
            // Init default values
            backgroundSource = BackgroundSource.TopLeft;
            specifiedColor = ColorBgra.FromBgr(192, 192, 192);
            checkSides = true;
            checkHoles = false;
            byDistance = false;
            // Edge fade width in pixels. The search window rounds it to the nearest whole pixel,
            // so 1.5 searches 2 pixels each way.
            edgeWidth = 1.5f;
        }

        /// <summary>
        /// Copies every field. A new field must be copied here too, or Clone will drop it.
        /// </summary>
        protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
            : base(copyMe)
        {
            backgroundSource = copyMe.backgroundSource;
            specifiedColor = copyMe.specifiedColor;
            checkSides = copyMe.checkSides;
            checkHoles = copyMe.checkHoles;
            byDistance = copyMe.byDistance;
            edgeWidth = copyMe.edgeWidth;
        }

        public override object Clone()
        {
            return new EffectPluginConfigToken(this);
        }

        // Make the background properties available to other classes
        public BackgroundSource backgroundSource;
        public ColorBgra specifiedColor;

        public bool checkSides;
        public bool checkHoles;

        public bool byDistance;
        public float edgeWidth;
    }
}
