namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The primary and secondary multipliers and the divider; the token from the dialog fills them before each render.
        int Amount1 = 100;
        int Amount2 = 10;
        int Amount3 = 50;

        public UserScript()
            : base("PS Mega", null, true)
        {
        }
    }
}
