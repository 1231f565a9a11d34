using System;
using PaintDotNet.Effects;
using DraleLia.Common.Drawing;

namespace DraleLia.Effects.BlurMap
{
    [Serializable]
    public class BlurMapConfigToken : EffectConfigToken
    {
        public string lastFileName;
        public string[] mostRecentFiles;
        /// <summary>
        /// The surface is not saved with the token, so it is null after deserialization and has to
        /// be supplied again.
        /// </summary>
        [NonSerialized] 
        public PaintDotNet.Surface surface;
        public int layer;
        public FillMode fillMode;
        public double blurAmount;
        public MapOption mapOption;

        public BlurMapConfigToken() : base() { }

        protected BlurMapConfigToken(BlurMapConfigToken copyMe) : base(copyMe)
        {
            // The copy shares the mostRecentFiles array and the surface with the original, because
            // only the references are copied.
            this.mostRecentFiles = copyMe.mostRecentFiles;
            this.lastFileName = copyMe.lastFileName;
            this.surface = copyMe.surface;
            this.layer = copyMe.layer;
            this.fillMode = copyMe.fillMode;
            this.blurAmount = copyMe.blurAmount;
            this.mapOption = copyMe.mapOption;
        }

        public override object Clone()
        {
            return new BlurMapConfigToken(this);
        }
    }
}
