using System;
using System.Windows.Forms;

using PaintDotNet.Effects;

namespace OldPhoto
{
  /// <summary>
  /// Chooses the frame width, the hue offset and the grain intensity; every change updates the
  /// token at once.
  /// </summary>
  internal partial class SelectFrame : EffectConfigDialog
  {
    public SelectFrame()
    {
      InitializeComponent();
    }

    protected override void InitialInitToken() => theEffectToken = new FrameConfigToken();

    protected override void InitTokenFromDialog()
    {
      FrameConfigToken token = (FrameConfigToken)theEffectToken;
      token.Border = (int)borderUpDown.Value;
      token.Colour = (int)colourUpDown.Value;
      token.Intensity = (int)intensityUpDown.Value;
    }

    protected override void InitDialogFromToken(EffectConfigToken effectToken)
    {
      // Each control change writes all three controls back into the token, so read it first.
      FrameConfigToken token = (FrameConfigToken)effectToken;
      int border = token.Border, colour = token.Colour, intensity = token.Intensity;
      borderUpDown.Value = border;
      colourUpDown.Value = colour;
      intensityUpDown.Value = intensity;
    }

    private void UpDown_ValueChanged(object sender, EventArgs e) => FinishTokenUpdate();

    private void okButton_Click(object sender, EventArgs e)
    {
      FinishTokenUpdate();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }
  }
}
