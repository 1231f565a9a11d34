namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The channel and the X and Y shifts; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 5;
        int Amount2 = 0;
        int Amount3 = 0;

        public UserScript()
            : base("Channel Shift", null, true)
        {
        }
    }
}
