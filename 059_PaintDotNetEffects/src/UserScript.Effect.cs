namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The corner, the offset towards the centre and the power of push; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 1;
        int Amount2 = 0;
        int Amount3 = 0;

        public UserScript()
            : base("Inverto pushing", null, true)
        {
        }
    }
}
