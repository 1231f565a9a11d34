using System.Windows.Forms;

namespace DraleLia.Common {
  /// <summary>
  /// Subclasses must report whether they currently hold mouse capture.
  /// </summary>
  public abstract class UserControl2 : UserControl {
    public abstract bool IsMouseCaptured();
  }
}
