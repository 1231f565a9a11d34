namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue multipliers; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 10;
        int Amount2 = 10;
        int Amount3 = 10;

        public UserScript()
            : base("Hue Channeling multiply", null, true)
        {
        }
    }
}
