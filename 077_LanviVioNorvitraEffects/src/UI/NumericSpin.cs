using System.Windows.Forms;

namespace LanviVio.UI
{
    /// <summary>
    /// The number box paired with each slider; a NumericUpDown whose Value the dialog binds to a
    /// token property.
    /// </summary>
    public class NumericSpin : NumericUpDown
    {
    }
}
