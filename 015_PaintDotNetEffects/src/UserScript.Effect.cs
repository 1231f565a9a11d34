namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue percentages; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 100;
        int Amount2 = 100;
        int Amount3 = 100;

        public UserScript()
            : base("Color Percentage+", null, true)
        {
        }
    }
}
