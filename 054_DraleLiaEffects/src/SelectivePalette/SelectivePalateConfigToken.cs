/*
 * Holds the palette colors and dither method for the selective palette effect; Clone duplicates
 * both through the copy constructor.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Drawing.Imaging;
using CD = DraleLia.Common.Drawing;

namespace DraleLia.Effects.SelectivePalette
{
    [Serializable]
    public class SelectivePalateConfigToken : EffectConfigToken
    {
        public ColorBgra[] Colors;
        public CD.DitherMethod DitherMethod;

        public SelectivePalateConfigToken()
        {
            // An empty array rather than null lets readers of Colors iterate without a null check.
            Colors = new ColorBgra[0];
            DitherMethod = CD.DitherMethod.Threshold;
        }

        protected SelectivePalateConfigToken(SelectivePalateConfigToken copyMe)
            : base(copyMe)
        {
            // Copies the array reference, so a clone and its source share one Colors array and
            // element changes show in both.
            Colors = copyMe.Colors;
            DitherMethod = copyMe.DitherMethod;
        }

        public override object Clone()
        {
            return new SelectivePalateConfigToken(this);
        }
    }
}
