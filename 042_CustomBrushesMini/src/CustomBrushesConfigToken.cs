using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using PaintDotNet;
using PaintDotNet.Effects;

namespace CustomBrushesMini
{
    class CustomBrushesConfigToken : EffectConfigToken
    {
        public Surface TheImage;

        public CustomBrushesConfigToken() { }
        /// <summary>
        /// Only the reference to TheImage is copied, so a clone shares the same surface.
        /// </summary>
        public CustomBrushesConfigToken(CustomBrushesConfigToken copyMe)
        {
            this.TheImage = copyMe.TheImage;
        }

        public override object Clone()
        {
            return new CustomBrushesConfigToken(this);
        }
    }
}
