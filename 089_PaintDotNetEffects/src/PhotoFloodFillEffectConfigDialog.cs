namespace PaintDotNet.Effects
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using PaintDotNet;

  /// <summary>
  /// Edits a PhotoFloodFillEffectConfigToken: the photo to tile, its X/Y offsets and the optional
  /// mask colour that limits the fill to pixels of exactly that colour.
  /// </summary>
  public class PhotoFloodFillEffectConfigDialog : EffectConfigDialog
  {
    private TextBox txtPhotoFileName;
    private Button btnBrowse;
    private CheckBox chkUseMaskColor;
    private Button btnMaskColor;
    private NumericUpDown numXOffset;
    private NumericUpDown numYOffset;
    private Button btnOk;
    private Button btnCancel;
    /// <summary>
    /// Set while InitDialogFromToken fills the controls. Their change events then skip
    /// FinishTokenUpdate instead of writing half-loaded values back into the token.
    /// </summary>
    private bool loading;

    public PhotoFloodFillEffectConfigDialog()
    {
      InitializeComponent();
    }

    protected override void InitialInitToken()
    {
      theEffectToken = new PhotoFloodFillEffectConfigToken();
    }

    protected override void InitTokenFromDialog()
    {
      PhotoFloodFillEffectConfigToken token = (PhotoFloodFillEffectConfigToken)theEffectToken;
      if (token.PhotoFileName != txtPhotoFileName.Text)
      {
        token.PhotoFileName = txtPhotoFileName.Text;
      }
      token.UseMaskColor = chkUseMaskColor.Checked;
      // The button's back colour is the only place the chosen mask colour is kept.
      token.MaskColor = ColorBgra.FromColor(btnMaskColor.BackColor);
      token.ImageXOffset = (int)numXOffset.Value;
      token.ImageYOffset = (int)numYOffset.Value;
    }

    protected override void InitDialogFromToken(EffectConfigToken effectToken)
    {
      PhotoFloodFillEffectConfigToken token = (PhotoFloodFillEffectConfigToken)effectToken;
      loading = true;
      txtPhotoFileName.Text = token.PhotoFileName;
      chkUseMaskColor.Checked = token.UseMaskColor;
      btnMaskColor.BackColor = token.MaskColor.ToColor();
      // Token offsets must lie within -10000..10000, or setting Value throws
      // ArgumentOutOfRangeException.
      numXOffset.Value = token.ImageXOffset;
      numYOffset.Value = token.ImageYOffset;
      loading = false;
    }

    private void Changed(object sender, EventArgs e)
    {
      if (!loading)
      {
        FinishTokenUpdate();
      }
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog dialog = new OpenFileDialog())
      {
        dialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.tiff|All files|*.*";
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          // Setting Text raises TextChanged, which reaches Changed, so no separate token update is
          // needed.
          txtPhotoFileName.Text = dialog.FileName;
        }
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
          // A change of BackColor raises no handler here, so the token is updated explicitly.
          FinishTokenUpdate();
        }
      }
    }

    private void InitializeComponent()
    {
      Label lblPhoto = new Label();
      Label lblX = new Label();
      Label lblY = new Label();
      this.txtPhotoFileName = new TextBox();
      this.btnBrowse = new Button();
      this.chkUseMaskColor = new CheckBox();
      this.btnMaskColor = new Button();
      this.numXOffset = new NumericUpDown();
      this.numYOffset = new NumericUpDown();
      this.btnOk = new Button();
      this.btnCancel = new Button();
      lblPhoto.Text = "Photo:";
      lblPhoto.SetBounds(8, 12, 60, 20);
      this.txtPhotoFileName.SetBounds(70, 10, 220, 20);
      this.txtPhotoFileName.TextChanged += new EventHandler(this.Changed);
      this.btnBrowse.Text = "...";
      this.btnBrowse.SetBounds(296, 9, 32, 22);
      this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
      lblX.Text = "X offset:";
      lblX.SetBounds(8, 44, 60, 20);
      this.numXOffset.SetBounds(70, 42, 80, 20);
      this.numXOffset.Minimum = -10000;
      this.numXOffset.Maximum = 10000;
      this.numXOffset.ValueChanged += new EventHandler(this.Changed);
      lblY.Text = "Y offset:";
      lblY.SetBounds(170, 44, 60, 20);
      this.numYOffset.SetBounds(232, 42, 80, 20);
      this.numYOffset.Minimum = -10000;
      this.numYOffset.Maximum = 10000;
      this.numYOffset.ValueChanged += new EventHandler(this.Changed);
      this.chkUseMaskColor.Text = "Fill only pixels of the mask colour";
      this.chkUseMaskColor.SetBounds(8, 74, 230, 22);
      this.chkUseMaskColor.CheckedChanged += new EventHandler(this.Changed);
      this.btnMaskColor.SetBounds(244, 73, 48, 22);
      this.btnMaskColor.Click += new EventHandler(this.btnMaskColor_Click);
      this.btnOk.Text = "OK";
      this.btnOk.DialogResult = DialogResult.OK;
      this.btnOk.SetBounds(172, 108, 75, 25);
      this.btnCancel.Text = "Cancel";
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.SetBounds(253, 108, 75, 25);
      this.AcceptButton = this.btnOk;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(336, 142);
      this.Controls.AddRange(new Control[] { lblPhoto, this.txtPhotoFileName, this.btnBrowse, lblX, this.numXOffset, lblY, this.numYOffset, this.chkUseMaskColor, this.btnMaskColor, this.btnOk, this.btnCancel });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "Photo Flood Fill";
    }
  }
}
