namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The three values; the token from the dialog fills them before each render.
        int Amount1 = 8;
        int Amount2 = 8;
        int Amount3 = 128;

        public UserScript()
            : base("Render-Quadro bumperoo", null, true)
        {
        }
    }
}
