using PaintDotNet.Effects;
using System;

namespace DraleLia.Effects.TileImage
{
    [Serializable]
    public class TileImageConfigToken : EffectConfigToken
    {
        public int horizontal = 4;
        public int vertical = 4;
        public int quality = 2;
        public bool joinEdges = false;
        public int startx;
        public int starty;

        public TileImageConfigToken() : base() { }

        /// <summary>
        /// Clone relies on this constructor. A field not copied here falls back to its default in
        /// the copy, for example horizontal returns to 4.
        /// </summary>
        protected TileImageConfigToken(TileImageConfigToken copyMe) : base(copyMe)
        {
            this.horizontal = copyMe.horizontal;
            this.vertical = copyMe.vertical;
            this.quality = copyMe.quality;
            this.joinEdges = copyMe.joinEdges;
            this.startx = copyMe.startx;
            this.starty = copyMe.starty;
        }

        public override object Clone()
        {
            return new TileImageConfigToken(this);
        }
    }
}
