namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The steps, the affect-alpha switch and the channel set; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 256;
        int Amount2 = 0;
        int Amount3 = 7;

        public UserScript()
            : base("From P to S simple", null, true)
        {
        }
    }
}
