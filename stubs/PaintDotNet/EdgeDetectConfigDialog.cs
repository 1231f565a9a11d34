// Stand-in for the host editor's API: the edge-detect settings, one angle in degrees, chosen on a
// slider from -180 to 180 (default 45).
namespace PaintDotNet.Effects
{
    public class EdgeDetectConfigToken : EffectConfigToken
    {
        public EdgeDetectConfigToken(double angle)
        {
            Angle = angle;
        }

        protected EdgeDetectConfigToken(EdgeDetectConfigToken copyMe)
            : base(copyMe)
        {
            Angle = copyMe.Angle;
        }

        public double Angle { get; set; }

        public override object Clone()
        {
            return new EdgeDetectConfigToken(this);
        }
    }

    public class EdgeDetectConfigDialog : AmountsDialogBase
    {
        public EdgeDetectConfigDialog()
            : base(1)
        {
            Slider(0).Caption = "Angle";
            Slider(0).Minimum = -180;
            Slider(0).Maximum = 180;
            SetDefault(0, 45);
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new EdgeDetectConfigToken(45);
        }

        protected override void InitTokenFromDialog()
        {
            ((EdgeDetectConfigToken)theEffectToken).Angle = GetAmounts()[0];
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            SetAmounts((int)((EdgeDetectConfigToken)effectToken).Angle);
        }
    }
}
