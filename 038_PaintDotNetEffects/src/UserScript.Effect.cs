namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The X and Y stretching factors; the constructor starts them at 1, the token sets them before each render.
        int Amount1;
        int Amount2;
    }
}
