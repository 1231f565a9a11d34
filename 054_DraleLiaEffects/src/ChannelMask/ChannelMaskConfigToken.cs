/*
 * Holds every setting of a channel-mask effect as public fields: a mask option, an invert flag and
 * a blend flag for each of red, green, blue, alpha, hue, saturation and value, plus the source
 * file, recent file list, layer, color space and fill mode. The protected copy constructor and
 * Clone together let the effect framework duplicate a token field by field, while the loaded
 * surface is shared by reference and skipped by serialization.
 */
using System;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using DraleLia.Common;
using DraleLia.Common.Drawing;
using PaintDotNet;

namespace DraleLia.Effects.ChannelMask
{
    /// <summary>
    /// Configuration data for a single effect, including its parameters.
    /// </summary>

    [Serializable]
    public class ChannelMaskConfigToken:EffectConfigToken
    {
        public string fileName;
        public string[] lastFiles;
        /// <summary>
        /// Binary serialization skips this field, so a deserialized token carries no surface until
        /// one is assigned again.
        /// </summary>
        [NonSerialized]
        public Surface surface = null;
        public int layer;
        public ColorSpace colorSpace;
        public FillMode fillMode;
        public MaskOption redMaskOption;
        public MaskOption greenMaskOption;
        public MaskOption blueMaskOption;
        public MaskOption alphaMaskOption;
        public MaskOption hueMaskOption;
        public MaskOption saturationMaskOption;
        public MaskOption valueMaskOption;
        public bool redInvert;
        public bool greenInvert;
        public bool blueInvert;
        public bool alphaInvert;
        public bool hueInvert;
        public bool saturationInvert;
        public bool valueInvert;
        public bool redBlend;
        public bool greenBlend;
        public bool blueBlend;
        public bool alphaBlend;
        public bool hueBlend;
        public bool saturationBlend;
        public bool valueBlend;

        public ChannelMaskConfigToken()
        {
        }

        protected ChannelMaskConfigToken(ChannelMaskConfigToken copyMe)
            : base(copyMe)
        {
            // Only the array reference is copied, so the clone and the original share one array
            // and an element changed in either shows in both.
            lastFiles = copyMe.lastFiles;
            fileName = copyMe.fileName;
            // The surface is shared, not duplicated, so both tokens point at the same pixels.
            surface = copyMe.surface;
            layer = copyMe.layer;
            fillMode = copyMe.fillMode;
            colorSpace = copyMe.colorSpace;
            redMaskOption = copyMe.redMaskOption;
            greenMaskOption = copyMe.greenMaskOption;
            blueMaskOption = copyMe.blueMaskOption;
            alphaMaskOption = copyMe.alphaMaskOption;
            hueMaskOption = copyMe.hueMaskOption;
            saturationMaskOption = copyMe.saturationMaskOption;
            valueMaskOption = copyMe.valueMaskOption;
            redInvert = copyMe.redInvert;
            greenInvert = copyMe.greenInvert;
            blueInvert = copyMe.blueInvert;
            alphaInvert = copyMe.alphaInvert;
            hueInvert = copyMe.hueInvert;
            saturationInvert = copyMe.saturationInvert;
            valueInvert = copyMe.valueInvert;
            redBlend = copyMe.redBlend;
            greenBlend = copyMe.greenBlend;
            blueBlend = copyMe.blueBlend;
            alphaBlend = copyMe.alphaBlend;
            hueBlend = copyMe.hueBlend;
            saturationBlend = copyMe.saturationBlend;
            valueBlend = copyMe.valueBlend;
        }

        public override object Clone()
        {
            // Delegates to the copy constructor, so any field added to this class must also be
            // assigned there or clones will silently hold its default.
            return new ChannelMaskConfigToken(this);
        }
    }
}
