namespace PaintDotNet.Effects
{
    /// <summary>
    /// The Psychedelic settings. render stays false while the dialog is open (its own preview
    /// shows the result) and is set when OK is pressed; amount1 is the Amount (0..100),
    /// amount2 the Frequency (0..40).
    /// </summary>
    public class PsychedelicConfigToken : EffectConfigToken
    {
        public bool render;
        public int amount1;
        public int amount2;

        public PsychedelicConfigToken(bool render, int amount1, int amount2)
            : base()
        {
            this.render = render;
            this.amount1 = amount1;
            this.amount2 = amount2;
        }

        protected PsychedelicConfigToken(PsychedelicConfigToken copyMe)
            : base(copyMe)
        {
            this.render = copyMe.render;
            this.amount1 = copyMe.amount1;
            this.amount2 = copyMe.amount2;
        }

        public override object Clone()
        {
            return new PsychedelicConfigToken(this);
        }
    }
}
