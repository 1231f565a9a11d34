using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace AlphaSpace
{
    /// <summary>
    /// Edits an AlphaSpaceConfigToken: the tolerance (1..255; it divides each channel's distance)
    /// and whether near-black rather than near-white pixels become transparent.
    /// </summary>
    public class AlphaSpaceConfigDialog : EffectConfigDialog
    {
        private Label toleranceLabel;
        private TrackBar toleranceTrackBar;
        private NumericUpDown toleranceUpDown;
        private CheckBox useBlackCheckBox;
        private Button okButton;
        private Button cancelButton;

        public AlphaSpaceConfigDialog()
        {
            InitializeComponent();
            // Starts the controls at the default token's values.
            InitDialogFromToken(theEffectToken);
        }

        /// <summary>
        /// The track bar and up-down set each other; an unchanged Value raises no event, so the
        /// pair stops after one round, and only the up-down writes the token.
        /// </summary>
        private void InitializeComponent()
        {
            this.toleranceLabel = new Label();
            this.toleranceTrackBar = new TrackBar();
            this.toleranceUpDown = new NumericUpDown();
            this.useBlackCheckBox = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();

            this.toleranceLabel.Text = "Tolerance";
            this.toleranceLabel.SetBounds(8, 8, 260, 18);
            this.toleranceTrackBar.SetBounds(8, 28, 200, 45);
            this.toleranceTrackBar.Minimum = 1;
            this.toleranceTrackBar.Maximum = 255;
            this.toleranceTrackBar.TickStyle = TickStyle.None;
            this.toleranceTrackBar.ValueChanged += (s, e) => this.toleranceUpDown.Value = this.toleranceTrackBar.Value;
            this.toleranceUpDown.SetBounds(214, 30, 56, 22);
            this.toleranceUpDown.Minimum = 1;
            this.toleranceUpDown.Maximum = 255;
            this.toleranceUpDown.ValueChanged += (s, e) =>
            {
                this.toleranceTrackBar.Value = (int)this.toleranceUpDown.Value;
                FinishTokenUpdate();
            };
            this.useBlackCheckBox.Text = "Make black transparent instead of white";
            this.useBlackCheckBox.SetBounds(8, 76, 260, 22);
            this.useBlackCheckBox.CheckedChanged += (s, e) => FinishTokenUpdate();
            this.okButton.Text = "OK";
            this.okButton.SetBounds(114, 108, 75, 25);
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.SetBounds(195, 108, 75, 25);
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(280, 142);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "AlphaSpace";
            this.Controls.AddRange(new Control[] { this.toleranceLabel, this.toleranceTrackBar, this.toleranceUpDown, this.useBlackCheckBox, this.okButton, this.cancelButton });
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new AlphaSpaceConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            AlphaSpaceConfigToken token = (AlphaSpaceConfigToken)theEffectToken;
            token.Tolerance = (int)this.toleranceUpDown.Value;
            token.UseBlack = this.useBlackCheckBox.Checked;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            // Read both first: each control change writes the whole dialog back into the token.
            AlphaSpaceConfigToken token = (AlphaSpaceConfigToken)effectToken;
            int tolerance = token.Tolerance;
            bool useBlack = token.UseBlack;
            // Tolerance must lie in 1..255, or the Value setter throws.
            this.toleranceUpDown.Value = tolerance;
            this.useBlackCheckBox.Checked = useBlack;
        }
    }
}
