namespace PaintDotNet.Effects
{
    public partial class UserScript
    {
        // The cell width, cell height and corner style; the token from the dialog fills them before each render.
        int Amount1 = 12;
        int Amount2 = 12;
        int Amount3 = 0;

        public UserScript()
            : base("CellMaker", null, true)
        {
        }
    }
}
