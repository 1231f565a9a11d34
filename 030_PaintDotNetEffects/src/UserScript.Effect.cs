namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue tricks; the token from the dialog fills them before each render.
        int Amount1 = 0;
        int Amount2 = 0;
        int Amount3 = 0;
    }
}
