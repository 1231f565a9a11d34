namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // Amount, Strength and Soft Outline; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 5;
        int Amount2 = 980;
        int Amount3 = 0;

        public UserScript()
            : base("Antialias", null, true)
        {
        }
    }
}
