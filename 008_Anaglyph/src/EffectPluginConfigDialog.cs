using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace Anaglyph
{
    /// <summary>
    /// Edits an EffectPluginConfigToken: the left and right eye images, colour or grey, red-cyan or
    /// green-magenta, brightness, contrast and where the left image's top-left corner sits.
    /// </summary>
    public class EffectPluginConfigDialog : EffectConfigDialog
    {
        private TextBox leftTextBox;
        private TextBox rightTextBox;
        private Button leftButton;
        private Button rightButton;
        private CheckBox colorCheckBox;
        private RadioButton redCyanRadioButton;
        private RadioButton greenMagentaRadioButton;
        private NumericUpDown brightnessUpDown;
        private NumericUpDown contrastUpDown;
        private NumericUpDown x0UpDown;
        private NumericUpDown y0UpDown;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// Set while InitDialogFromToken fills the controls, so their change events do not write a
        /// half-filled dialog into the token.
        /// </summary>
        private bool initializing;

        public EffectPluginConfigDialog()
        {
            InitializeComponent();
            // Starts the controls at the default token's values.
            InitDialogFromToken(theEffectToken);
        }

        private void InitializeComponent()
        {
            this.leftTextBox = new TextBox();
            this.rightTextBox = new TextBox();
            this.leftButton = new Button();
            this.rightButton = new Button();
            this.colorCheckBox = new CheckBox();
            this.redCyanRadioButton = new RadioButton();
            this.greenMagentaRadioButton = new RadioButton();
            this.brightnessUpDown = new NumericUpDown();
            this.contrastUpDown = new NumericUpDown();
            this.x0UpDown = new NumericUpDown();
            this.y0UpDown = new NumericUpDown();
            this.okButton = new Button();
            this.cancelButton = new Button();

            Label leftLabel = new Label() { Text = "Left eye image:", Bounds = new Rectangle(8, 8, 300, 18) };
            Label rightLabel = new Label() { Text = "Right eye image:", Bounds = new Rectangle(8, 58, 300, 18) };
            this.leftTextBox.SetBounds(8, 28, 240, 22);
            this.rightTextBox.SetBounds(8, 78, 240, 22);
            this.leftTextBox.ReadOnly = true;
            this.rightTextBox.ReadOnly = true;
            this.leftButton.Text = "Browse...";
            this.leftButton.SetBounds(254, 27, 75, 24);
            this.leftButton.Click += (s, e) => Browse(this.leftTextBox);
            this.rightButton.Text = "Browse...";
            this.rightButton.SetBounds(254, 77, 75, 24);
            this.rightButton.Click += (s, e) => Browse(this.rightTextBox);
            this.colorCheckBox.Text = "Colour";
            this.colorCheckBox.SetBounds(8, 110, 100, 22);
            this.redCyanRadioButton.Text = "Red-cyan";
            this.redCyanRadioButton.SetBounds(110, 110, 100, 22);
            this.greenMagentaRadioButton.Text = "Green-magenta";
            this.greenMagentaRadioButton.SetBounds(212, 110, 120, 22);

            Label brightnessLabel = new Label() { Text = "Brightness:", Bounds = new Rectangle(8, 142, 76, 18) };
            Label contrastLabel = new Label() { Text = "Contrast:", Bounds = new Rectangle(170, 142, 76, 18) };
            Label x0Label = new Label() { Text = "Left X:", Bounds = new Rectangle(8, 172, 76, 18) };
            Label y0Label = new Label() { Text = "Left Y:", Bounds = new Rectangle(170, 172, 76, 18) };
            this.brightnessUpDown.SetBounds(86, 140, 70, 22);
            this.brightnessUpDown.Minimum = -255;
            this.brightnessUpDown.Maximum = 255;
            this.contrastUpDown.SetBounds(248, 140, 70, 22);
            this.contrastUpDown.Minimum = -100;
            this.contrastUpDown.Maximum = 100;
            this.x0UpDown.SetBounds(86, 170, 70, 22);
            this.x0UpDown.Minimum = -10000;
            this.x0UpDown.Maximum = 10000;
            this.y0UpDown.SetBounds(248, 170, 70, 22);
            this.y0UpDown.Minimum = -10000;
            this.y0UpDown.Maximum = 10000;

            this.leftTextBox.TextChanged += this.OnChanged;
            this.rightTextBox.TextChanged += this.OnChanged;
            this.colorCheckBox.CheckedChanged += this.OnChanged;
            this.redCyanRadioButton.CheckedChanged += this.OnChanged;
            foreach (NumericUpDown upDown in new[] { this.brightnessUpDown, this.contrastUpDown, this.x0UpDown, this.y0UpDown })
            {
                upDown.ValueChanged += this.OnChanged;
            }

            this.okButton.Text = "OK";
            this.okButton.SetBounds(173, 206, 75, 25);
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.SetBounds(254, 206, 75, 25);
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(338, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Anaglyph from scratch";
            this.Controls.AddRange(new Control[] {
                leftLabel, rightLabel, this.leftTextBox, this.rightTextBox, this.leftButton, this.rightButton,
                this.colorCheckBox, this.redCyanRadioButton, this.greenMagentaRadioButton, brightnessLabel,
                contrastLabel, x0Label, y0Label, this.brightnessUpDown, this.contrastUpDown, this.x0UpDown,
                this.y0UpDown, this.okButton, this.cancelButton });
        }

        /// <summary>
        /// Cancelling leaves the box as it was; OK changes the text, whose TextChanged writes the
        /// token and so loads the image.
        /// </summary>
        private void Browse(TextBox target)
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.Filter = "Images|*.png;*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff|All files|*.*";
                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    target.Text = open.FileName;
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
            theEffectToken = new EffectPluginConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)theEffectToken;
            // An image is loaded again only when its file changes.
            if (token.LeftFile != this.leftTextBox.Text)
            {
                token.LeftFile = this.leftTextBox.Text;
            }
            if (token.RightFile != this.rightTextBox.Text)
            {
                token.RightFile = this.rightTextBox.Text;
            }
            token.IsColor = this.colorCheckBox.Checked;
            // Green-magenta is stored as IsRedCyan false. Only the red-cyan button is hooked,
            // because picking either button changes its Checked state.
            token.IsRedCyan = this.redCyanRadioButton.Checked;
            token.Brighthness = (int)this.brightnessUpDown.Value;
            token.Contrast = (int)this.contrastUpDown.Value;
            token.X0 = (int)this.x0UpDown.Value;
            token.Y0 = (int)this.y0UpDown.Value;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)effectToken;
            this.initializing = true;
            // A null name shows as empty; the next token write then stores "", which loads
            // nothing, just as null does.
            this.leftTextBox.Text = token.LeftFile ?? "";
            this.rightTextBox.Text = token.RightFile ?? "";
            this.colorCheckBox.Checked = token.IsColor;
            this.redCyanRadioButton.Checked = token.IsRedCyan;
            // Both buttons are set because unchecking one does not check the other.
            this.greenMagentaRadioButton.Checked = !token.IsRedCyan;
            // Brightness must lie in -255..255, contrast in -100..100, X0 and Y0 in -10000..10000;
            // a value outside makes the Value setter throw.
            this.brightnessUpDown.Value = token.Brighthness;
            this.contrastUpDown.Value = token.Contrast;
            this.x0UpDown.Value = token.X0;
            this.y0UpDown.Value = token.Y0;
            this.initializing = false;
        }
    }
}
