namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The X, Y and ray factors; the token from the dialog fills them before each render.
        int Amount1 = 20;
        int Amount2 = 20;
        int Amount3 = 0;

        public UserScript()
            : base("Nebulous", null, true)
        {
        }
    }
}
