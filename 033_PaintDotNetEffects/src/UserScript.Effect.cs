namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The depth and strength; the token from the dialog fills them before each render.
        int Amount1 = 7;
        int Amount2 = 20;

        public UserScript()
            : base("Bevel", null, true)
        {
        }
    }
}
