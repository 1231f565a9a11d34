namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The X and Y disortion sizes and the size multiplier; the token from the dialog fills them before each render.
        int Amount1 = 2;
        int Amount2 = 2;
        int Amount3 = 4;

        public UserScript()
            : base("Quadro Disorter B", null, true)
        {
        }
    }
}
