namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue moduli; the token from the dialog fills them before each render.
        int Amount1 = 256;
        int Amount2 = 256;
        int Amount3 = 256;

        public UserScript()
            : base("ColorModulo", null, true)
        {
        }
    }
}
