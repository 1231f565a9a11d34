namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The hue, saturation and value switches; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 0;
        int Amount2 = 0;
        int Amount3 = 0;
    }
}
