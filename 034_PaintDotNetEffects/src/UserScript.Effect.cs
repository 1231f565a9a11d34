namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The thickness and line style; the token from the dialog fills them before each render.
        int Amount1 = 5;
        int Amount2 = 0;

        public UserScript()
            : base("Border", null, true)
        {
        }
    }
}
