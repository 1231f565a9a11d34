namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The corner, zoom and push; the token from the dialog fills them before each render.
        int Amount1 = 4;
        int Amount2 = 200;
        int Amount3 = 20;

        public UserScript()
            : base("Inverto pushing Kaleidoscope", null, true)
        {
        }
    }
}
