namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The zoom, pan and colour amounts; the token from the dialog fills them before each render.
        int Amount1 = 100;
        int Amount2 = 0;
        int Amount3 = 255;

        public UserScript()
            : base("NewtonFractal", null, true)
        {
        }
    }
}
