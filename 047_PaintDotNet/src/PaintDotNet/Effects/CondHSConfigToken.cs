using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
    public class CondHSConfigToken
        : PaintDotNet.Effects.EffectConfigToken
    {
        /// <summary>
        /// Goes through the copy constructor, so a new field must also be copied there or clones
        /// will lose it.
        /// </summary>
        public override object Clone()
        {
            return new CondHSConfigToken(this);
        }

        public double LSatRange; // 0-1
        public double USatRange; // 0-1
        public double LHueRange; // 0-360
        public double UHueRange; // 0-360
        public int HueAction; // 0: nothing, 1: relative, 2: absolute, 3: vertical, 4: horizontal
        public double HueParam; // 0-360
        public double LParam; // is [-1,1] increase or 0-1 absolute.
        public int SatParam; // saturation percent, 100 leaves it unchanged.
        public int LAction; // 0: nothing, 1: increase, 2: absolute

        public CondHSConfigToken(double DefaultLowerHue, double DefaultUpperHue, double DefaultHueParam)
            : base()
        {
            LHueRange = DefaultLowerHue;
            UHueRange = DefaultUpperHue;
            HueParam = DefaultHueParam;
            // The saturation band starts at 0.01, so fully gray pixels (S = 0) are left out by
            // default.
            LSatRange = 0.01;
            USatRange = 1;
            SatParam = 100;
            HueAction = 1;
            LAction = 0;
            LParam = 0;
        }

        protected CondHSConfigToken(CondHSConfigToken copyMe)
            : base(copyMe)
        {
            LSatRange = copyMe.LSatRange;
            USatRange = copyMe.USatRange;
            LHueRange = copyMe.LHueRange;
            UHueRange = copyMe.UHueRange;
            HueAction = copyMe.HueAction;
            HueParam = copyMe.HueParam;
            SatParam = copyMe.SatParam;
            LAction = copyMe.LAction;
            LParam = copyMe.LParam;
        }

        /// <summary>
        /// True when any stage would change a pixel: a hue action, a lightness action, or a
        /// saturation other than 100. When it is false, Render copies the source.
        /// </summary>
        public bool HaveAction()
        {
            if (HueAction != 0 || LAction != 0 || SatParam != 100)
                return true;
            else
                return false;
        }
    }
}
