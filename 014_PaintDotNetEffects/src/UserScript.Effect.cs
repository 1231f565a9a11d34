namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The channel, percentage and contrast; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 5;
        int Amount2 = 100;
        int Amount3 = 0;

        public UserScript()
            : base("Channel works+", null, true)
        {
        }
    }
}
