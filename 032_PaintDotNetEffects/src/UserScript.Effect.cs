namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The angle, zoom and offset; the token from the dialog fills them before each render.
        int Amount1 = 0;
        int Amount2 = 200;
        int Amount3 = 0;

        public UserScript()
            : base("Strange Bulger Kaleidoscope", null, true)
        {
        }
    }
}
