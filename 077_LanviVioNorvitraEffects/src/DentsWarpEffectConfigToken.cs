using System.ComponentModel;
using PaintDotNet.Effects;

namespace LanviVio.Norvitra.Effects
{
    /// <summary>
    /// The dents settings. Each property carries its default as a DefaultValue attribute, which
    /// the dialog's per-setting reset buttons restore through the property descriptors.
    /// </summary>
    public class DentsWarpEffectConfigToken : EffectConfigToken
    {
        public DentsWarpEffectConfigToken()
        {
            Reset();
        }

        protected DentsWarpEffectConfigToken(DentsWarpEffectConfigToken copyMe)
            : base(copyMe)
        {
            Scale = copyMe.Scale;
            Amount = copyMe.Amount;
            Turbulence = copyMe.Turbulence;
            Quality = copyMe.Quality;
            Stretch = copyMe.Stretch;
            Angle = copyMe.Angle;
            EdgeBehaviour = copyMe.EdgeBehaviour;
            Roughness = copyMe.Roughness;
            Detail = copyMe.Detail;
            Seed = copyMe.Seed;
        }

        /// <summary>Size of the dents in pixels, 1..200.</summary>
        [DefaultValue(25)]
        public int Scale { get; set; }

        /// <summary>How far pixels move, in percent of Scale, 0..200.</summary>
        [DefaultValue(50)]
        public int Amount { get; set; }

        /// <summary>0..100: from smooth noise to sharp-creased (absolute value) noise.</summary>
        [DefaultValue(0)]
        public int Turbulence { get; set; }

        /// <summary>Samples per pixel along each axis, 1..5.</summary>
        [DefaultValue(2)]
        public int Quality { get; set; }

        /// <summary>1..100: how much the dents are drawn out along Angle (1 = round).</summary>
        [DefaultValue(1)]
        public int Stretch { get; set; }

        /// <summary>Direction of the stretch in degrees, -360..360.</summary>
        [DefaultValue(0.0)]
        public double Angle { get; set; }

        [DefaultValue(WarpEdgeBehaviour.Clamp)]
        public WarpEdgeBehaviour EdgeBehaviour { get; set; }

        /// <summary>0..100: how strong each finer layer of noise is against the one before.</summary>
        [DefaultValue(50)]
        public int Roughness { get; set; }

        /// <summary>0..100: how many finer layers of noise are added (1 to 8).</summary>
        [DefaultValue(50)]
        public int Detail { get; set; }

        [DefaultValue(0)]
        public int Seed { get; set; }

        public void Reset()
        {
            Scale = 25;
            Amount = 50;
            Turbulence = 0;
            Quality = 2;
            Stretch = 1;
            Angle = 0;
            EdgeBehaviour = WarpEdgeBehaviour.Clamp;
            Roughness = 50;
            Detail = 50;
            Seed = 0;
        }

        public override object Clone()
        {
            return new DentsWarpEffectConfigToken(this);
        }
    }
}
