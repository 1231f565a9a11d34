namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The first, second and third values; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 8;
        int Amount2 = 8;
        int Amount3 = 128;

        public UserScript()
            : base("Render-Quadro inverto", null, true)
        {
        }
    }
}
