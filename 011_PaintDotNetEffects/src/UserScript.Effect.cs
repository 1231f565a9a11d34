namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The alpha offset, percentage and contrast; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 0;
        int Amount2 = 100;
        int Amount3 = 0;

        public UserScript()
            : base("Alpha works", null, true)
        {
        }
    }
}
