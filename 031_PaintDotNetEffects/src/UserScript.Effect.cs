namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The angle in whole degrees; the token from the dialog fills them before each render.
        int Amount1 = 45;

        public UserScript()
            : base("Strange Bulger", null, true)
        {
        }
    }
}
