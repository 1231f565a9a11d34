namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The waves, amplitude and amplitude size; the token from the dialog fills them before each render.
        int Amount1 = 5;
        int Amount2 = 5;
        int Amount3 = 100;

        public UserScript()
            : base("Water", null, true)
        {
        }
    }
}
