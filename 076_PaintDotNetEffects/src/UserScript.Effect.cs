namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue intensities; the token from the dialog fills them before each render.
        int Amount1 = 2;
        int Amount2 = 0;
        int Amount3 = 0;
    }
}
