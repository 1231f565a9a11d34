namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The starting red, green and blue; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 255;
        int Amount2 = 0;
        int Amount3 = 0;

        public UserScript()
            : base("Rainbow", null, SubmenuNames.Render, true)
        {
        }
    }
}
