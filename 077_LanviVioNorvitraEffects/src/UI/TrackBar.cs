namespace LanviVio.UI
{
    /// <summary>
    /// The slider paired with each number box; a Windows Forms TrackBar whose Value the dialog
    /// binds to a token property.
    /// </summary>
    public class TrackBar : System.Windows.Forms.TrackBar
    {
    }
}
