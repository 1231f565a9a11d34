namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The X and Y sizes and the variant; the token from the dialog fills them before each render.
        int Amount1 = 8;
        int Amount2 = 8;
        int Amount3 = 32;

        public UserScript()
            : base("Quadro Disorter", null, true)
        {
        }
    }
}
