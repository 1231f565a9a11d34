namespace PaintDotNet.Effects
{
    // The script's settings half. The effect has no dialog, so Amount1 stays fixed: 1 draws
    // the lines two pixels wide where the selection has no single middle row or column.
    public partial class UserScript
    {
        int Amount1 = 1;
    }
}
