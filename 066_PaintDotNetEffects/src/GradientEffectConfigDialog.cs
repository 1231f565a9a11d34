using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
  /// <summary>
  /// Edits a GradientEffectConfigToken: the direction, reversed colours, alpha only, and the mask
  /// colour that limits the gradient to pixels of exactly that colour.
  /// </summary>
  public class GradientEffectConfigDialog : EffectConfigDialog
  {
    private ComboBox cmbDirection;
    private CheckBox chkReverse;
    private CheckBox chkAlphaOnly;
    private CheckBox chkUseMaskColor;
    private Button btnMaskColor;
    /// <summary>
    /// Set while InitDialogFromToken fills the controls, so their change events do not push a
    /// half-filled token back to the effect.
    /// </summary>
    private bool loading;

    public GradientEffectConfigDialog()
    {
      InitializeComponent();
    }

    protected override void InitialInitToken()
    {
      theEffectToken = new GradientEffectConfigToken();
    }

    protected override void InitTokenFromDialog()
    {
      GradientEffectConfigToken token = (GradientEffectConfigToken)theEffectToken;
      // The combo index is cast straight to GRADIENT_DIR, so the item order in InitializeComponent
      // must match the enum.
      token.Direction = (GradientEffectConfigToken.GRADIENT_DIR)cmbDirection.SelectedIndex;
      token.ReverseColors = chkReverse.Checked;
      token.AlphaMaskingOnly = chkAlphaOnly.Checked;
      token.UseMaskColor = chkUseMaskColor.Checked;
      token.MaskColor = ColorBgra.FromColor(btnMaskColor.BackColor);
    }

    protected override void InitDialogFromToken(EffectConfigToken effectToken)
    {
      GradientEffectConfigToken token = (GradientEffectConfigToken)effectToken;
      loading = true;
      cmbDirection.SelectedIndex = (int)token.Direction;
      chkReverse.Checked = token.ReverseColors;
      chkAlphaOnly.Checked = token.AlphaMaskingOnly;
      chkUseMaskColor.Checked = token.UseMaskColor;
      btnMaskColor.BackColor = token.MaskColor.ToColor();
      loading = false;
    }

    private void Changed(object sender, EventArgs e)
    {
      if (!loading)
      {
        FinishTokenUpdate();
      }
    }

    private void btnMaskColor_Click(object sender, EventArgs e)
    {
      using (ColorDialog dialog = new ColorDialog())
      {
        dialog.Color = btnMaskColor.BackColor;
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          btnMaskColor.BackColor = dialog.Color;
          // The colour button raises no Changed event, so the token is updated here; a cancelled
          // dialog leaves it as it was.
          FinishTokenUpdate();
        }
      }
    }

    private void InitializeComponent()
    {
      Label lblDirection = new Label();
      Button btnOk = new Button();
      Button btnCancel = new Button();
      this.cmbDirection = new ComboBox();
      this.chkReverse = new CheckBox();
      this.chkAlphaOnly = new CheckBox();
      this.chkUseMaskColor = new CheckBox();
      this.btnMaskColor = new Button();
      lblDirection.Text = "Direction:";
      lblDirection.SetBounds(8, 12, 70, 20);
      this.cmbDirection.DropDownStyle = ComboBoxStyle.DropDownList;
      // In the order of GRADIENT_DIR, whose value is the list index.
      this.cmbDirection.Items.AddRange(new object[] { "Radial", "Vertical", "Horizontal", "Diagonal (upper left to lower right)", "Diagonal (lower left to upper right)" });
      this.cmbDirection.SelectedIndex = 1;
      this.cmbDirection.SetBounds(80, 9, 232, 21);
      this.cmbDirection.SelectedIndexChanged += new EventHandler(this.Changed);
      this.chkReverse.Text = "Reverse colors";
      this.chkReverse.SetBounds(8, 40, 200, 22);
      this.chkReverse.CheckedChanged += new EventHandler(this.Changed);
      this.chkAlphaOnly.Text = "Alpha channel only";
      this.chkAlphaOnly.SetBounds(8, 64, 200, 22);
      this.chkAlphaOnly.CheckedChanged += new EventHandler(this.Changed);
      this.chkUseMaskColor.Text = "Only pixels of the mask color:";
      this.chkUseMaskColor.SetBounds(8, 88, 200, 22);
      this.chkUseMaskColor.CheckedChanged += new EventHandler(this.Changed);
      this.btnMaskColor.SetBounds(212, 87, 48, 22);
      this.btnMaskColor.BackColor = Color.Fuchsia;
      this.btnMaskColor.Click += new EventHandler(this.btnMaskColor_Click);
      btnOk.Text = "OK";
      btnOk.DialogResult = DialogResult.OK;
      btnOk.SetBounds(156, 120, 75, 25);
      btnCancel.Text = "Cancel";
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.SetBounds(237, 120, 75, 25);
      this.AcceptButton = btnOk;
      this.CancelButton = btnCancel;
      this.ClientSize = new Size(320, 154);
      this.Controls.AddRange(new Control[] { lblDirection, this.cmbDirection, this.chkReverse, this.chkAlphaOnly, this.chkUseMaskColor, this.btnMaskColor, btnOk, btnCancel });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "Gradient";
    }
  }
}
