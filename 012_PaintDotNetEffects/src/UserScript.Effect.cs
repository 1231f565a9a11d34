namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue modifiers; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 2;
        int Amount2 = 3;
        int Amount3 = 13;

        public UserScript()
            : base("Channel multiplier", null, true)
        {
        }
    }
}
