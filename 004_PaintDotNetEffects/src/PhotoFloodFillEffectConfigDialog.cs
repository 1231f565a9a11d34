using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Edits a PhotoFloodFillEffectConfigToken: the pattern file, the mask options (Invert,
    /// AlphaMix) and the displacement options (Xa, Ya in percent, the neutral level, one edge mode,
    /// clip and ign).
    /// </summary>
    public class PhotoFloodFillEffectConfigDialog : EffectConfigDialog
    {
        private TextBox fileTextBox;
        private Button browseButton;
        private CheckBox invertCheckBox;
        private CheckBox alphaMixCheckBox;
        private CheckBox masktypeCheckBox;
        private NumericUpDown xaUpDown;
        private NumericUpDown yaUpDown;
        private NumericUpDown neuUpDown;
        private RadioButton edge1RadioButton;
        private RadioButton edge2RadioButton;
        private RadioButton edge3RadioButton;
        private CheckBox clipCheckBox;
        private CheckBox ignCheckBox;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// Set while InitDialogFromToken fills the controls, so their change events do not call
        /// FinishTokenUpdate on a half-filled dialog.
        /// </summary>
        private bool initializing;

        public PhotoFloodFillEffectConfigDialog()
        {
            InitializeComponent();
            // Starts the controls at the default token's values; the initializing flag keeps this
            // fill from being written back.
            InitDialogFromToken(theEffectToken);
        }

        private void InitializeComponent()
        {
            this.fileTextBox = new TextBox();
            this.browseButton = new Button();
            this.invertCheckBox = new CheckBox();
            this.alphaMixCheckBox = new CheckBox();
            this.masktypeCheckBox = new CheckBox();
            this.xaUpDown = new NumericUpDown();
            this.yaUpDown = new NumericUpDown();
            this.neuUpDown = new NumericUpDown();
            this.edge1RadioButton = new RadioButton();
            this.edge2RadioButton = new RadioButton();
            this.edge3RadioButton = new RadioButton();
            this.clipCheckBox = new CheckBox();
            this.ignCheckBox = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();

            Label fileLabel = new Label() { Text = "Pattern image:", Bounds = new Rectangle(8, 8, 300, 18) };
            this.fileTextBox.SetBounds(8, 28, 240, 22);
            // Browse... chooses the file, so no half-typed path reaches the token.
            this.fileTextBox.ReadOnly = true;
            this.fileTextBox.TextChanged += this.OnChanged;
            this.browseButton.Text = "Browse...";
            this.browseButton.SetBounds(254, 27, 75, 24);
            this.browseButton.Click += this.OnBrowseClick;
            this.invertCheckBox.Text = "Invert";
            this.invertCheckBox.SetBounds(8, 58, 100, 22);
            this.alphaMixCheckBox.Text = "Mix with alpha";
            this.alphaMixCheckBox.SetBounds(110, 58, 120, 22);
            this.masktypeCheckBox.Text = "Displacement map";
            this.masktypeCheckBox.SetBounds(8, 86, 200, 22);

            Label xaLabel = new Label() { Text = "X shift (%):", Bounds = new Rectangle(8, 118, 100, 18) };
            Label yaLabel = new Label() { Text = "Y shift (%):", Bounds = new Rectangle(116, 118, 100, 18) };
            Label neuLabel = new Label() { Text = "Neutral level:", Bounds = new Rectangle(224, 118, 100, 18) };
            this.xaUpDown.SetBounds(8, 138, 100, 22);
            this.xaUpDown.Minimum = -1000;
            this.xaUpDown.Maximum = 1000;
            this.yaUpDown.SetBounds(116, 138, 100, 22);
            this.yaUpDown.Minimum = -1000;
            this.yaUpDown.Maximum = 1000;
            this.neuUpDown.SetBounds(224, 138, 100, 22);
            this.neuUpDown.Maximum = 255;
            this.edge1RadioButton.Text = "Transparent edges";
            this.edge1RadioButton.SetBounds(8, 168, 150, 22);
            this.edge2RadioButton.Text = "Wrap around";
            this.edge2RadioButton.SetBounds(8, 192, 150, 22);
            this.edge3RadioButton.Text = "Clamp to edge";
            this.edge3RadioButton.SetBounds(8, 216, 150, 22);
            this.clipCheckBox.Text = "Clip by pattern alpha";
            this.clipCheckBox.SetBounds(166, 168, 170, 22);
            this.ignCheckBox.Text = "Ignore transparent pattern";
            this.ignCheckBox.SetBounds(166, 192, 170, 22);
            foreach (CheckBox box in new[] { this.invertCheckBox, this.alphaMixCheckBox, this.masktypeCheckBox, this.clipCheckBox, this.ignCheckBox })
            {
                box.CheckedChanged += this.OnChanged;
            }
            foreach (RadioButton radio in new[] { this.edge1RadioButton, this.edge2RadioButton, this.edge3RadioButton })
            {
                radio.CheckedChanged += this.OnChanged;
            }
            foreach (NumericUpDown upDown in new[] { this.xaUpDown, this.yaUpDown, this.neuUpDown })
            {
                upDown.ValueChanged += this.OnChanged;
            }

            this.okButton.Text = "OK";
            this.okButton.SetBounds(173, 250, 75, 25);
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.SetBounds(254, 250, 75, 25);
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(338, 284);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Alpha-Displacement";
            this.Controls.AddRange(new Control[] {
                fileLabel, this.fileTextBox, this.browseButton, this.invertCheckBox, this.alphaMixCheckBox,
                this.masktypeCheckBox, xaLabel, yaLabel, neuLabel, this.xaUpDown, this.yaUpDown, this.neuUpDown,
                this.edge1RadioButton, this.edge2RadioButton, this.edge3RadioButton, this.clipCheckBox,
                this.ignCheckBox, this.okButton, this.cancelButton });
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.Filter = "Images|*.png;*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff|All files|*.*";
                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting the text raises TextChanged, which writes the token; a cancelled
                    // dialog leaves the path as it was.
                    this.fileTextBox.Text = open.FileName;
                }
            }
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                FinishTokenUpdate();
            }
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new PhotoFloodFillEffectConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            PhotoFloodFillEffectConfigToken token = (PhotoFloodFillEffectConfigToken)theEffectToken;
            // Written only when the path differs, so the token's setter runs only for a new file.
            if (token.PhotoFileName != this.fileTextBox.Text)
            {
                token.PhotoFileName = this.fileTextBox.Text;
            }
            token.Invert = this.invertCheckBox.Checked;
            token.AlphaMix = this.alphaMixCheckBox.Checked;
            token.Masktype = this.masktypeCheckBox.Checked;
            token.Xa = (int)this.xaUpDown.Value;
            token.Ya = (int)this.yaUpDown.Value;
            token.neu = (int)this.neuUpDown.Value;
            // All three flags are stored, so exactly one is true whenever one button is checked.
            token.edge1 = this.edge1RadioButton.Checked;
            token.edge2 = this.edge2RadioButton.Checked;
            token.edge3 = this.edge3RadioButton.Checked;
            token.clip = this.clipCheckBox.Checked;
            token.ign = this.ignCheckBox.Checked;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            PhotoFloodFillEffectConfigToken token = (PhotoFloodFillEffectConfigToken)effectToken;
            this.initializing = true;
            this.fileTextBox.Text = token.PhotoFileName;
            this.invertCheckBox.Checked = token.Invert;
            this.alphaMixCheckBox.Checked = token.AlphaMix;
            this.masktypeCheckBox.Checked = token.Masktype;
            // Xa and Ya must lie in -1000..1000 and neu in 0..255; a value outside makes the Value
            // setter throw.
            this.xaUpDown.Value = token.Xa;
            this.yaUpDown.Value = token.Ya;
            this.neuUpDown.Value = token.neu;
            // The three buttons share one container, so checking one clears the others; if the
            // token sets more than one, the last wins, and if none, none is checked.
            this.edge1RadioButton.Checked = token.edge1;
            this.edge2RadioButton.Checked = token.edge2;
            this.edge3RadioButton.Checked = token.edge3;
            this.clipCheckBox.Checked = token.clip;
            this.ignCheckBox.Checked = token.ign;
            this.initializing = false;
        }
    }
}
