/*
 * Holds a Paint.NET effect's settings as an EffectConfigToken, with defaults from the
 * parameterless constructor and a field-by-field copy used by Clone.
 */
using PaintDotNet;
using PaintDotNet.Effects;

namespace StockLibrary
{
    internal class FrameConfigToken
        : EffectConfigToken
    {
        public string StockImage;
        public int BlendMode;
        public int Opacity;
        public bool StockIsMask;
        public bool IsMaskInvert;
        public int MaskChannel;

        /// <summary>
        /// StockImage is not set here, so a new token keeps it null until assigned.
        /// </summary>
        public FrameConfigToken()
        {
            this.BlendMode = 0;
            this.Opacity = 255;
            this.StockIsMask = false;
            this.IsMaskInvert = false;
            this.MaskChannel = 0;
        }

        public FrameConfigToken(FrameConfigToken copyMe)
        {
            this.StockImage = copyMe.StockImage;
            this.BlendMode = copyMe.BlendMode;
            this.Opacity = copyMe.Opacity;
            this.StockIsMask = copyMe.StockIsMask;
            this.IsMaskInvert = copyMe.IsMaskInvert;
            this.MaskChannel = copyMe.MaskChannel;
        }

        /// <summary>
        /// The copy constructor gives a separate token, so changing either one afterwards leaves
        /// the other unchanged.
        /// </summary>
        public override object Clone()
        {
            return new FrameConfigToken(this);
        }
    }
}
