using System.Drawing;

namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The three channel weights; the token from the ThreeAmountsConfigDialog fills them before each render.
        int Amount1 = 100;
        int Amount2 = 100;
        int Amount3 = 100;

        public UserScript()
            : base("Advanced Greyscale", null, true)
        {
        }
    }
}
