namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The red, green and blue divisors; the token from the dialog fills them before each render.
        int Amount1 = 32;
        int Amount2 = 32;
        int Amount3 = 32;

        public UserScript()
            : base("Multiplo uniqua", null, true)
        {
        }
    }
}
