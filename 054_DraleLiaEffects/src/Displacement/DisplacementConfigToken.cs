using System;
using PaintDotNet.Effects;
using DraleLia.Common.Drawing;

namespace DraleLia.Effects.Displacement
{
    [Serializable]
    public class DisplacementConfigToken : EffectConfigToken
    {
        public string lastFileName;
        public string[] mostRecentFiles;
        /// <summary>
        /// The surface is excluded from serialization, so a deserialized token has a null surface.
        /// </summary>
        [NonSerialized]
        public PaintDotNet.Surface surface;
        public int layer;
        public FillMode fillMode;
        public double angle;
        public double displacement;
        public MapOption mapOption;

        public DisplacementConfigToken() : base() { }

        /// <summary>
        /// Every field has to be copied here or Clone loses it. The mostRecentFiles array and the
        /// surface are shared by reference, not duplicated.
        /// </summary>
        protected DisplacementConfigToken(DisplacementConfigToken copyMe) : base(copyMe)
        {
            this.mostRecentFiles = copyMe.mostRecentFiles;
            this.lastFileName = copyMe.lastFileName;
            this.surface = copyMe.surface;
            this.layer = copyMe.layer;
            this.fillMode = copyMe.fillMode;
            this.angle = copyMe.angle;
            this.displacement = copyMe.displacement;
            this.mapOption = copyMe.mapOption;
        }

        public override object Clone()
        {
            return new DisplacementConfigToken(this);
        }
    }
}
