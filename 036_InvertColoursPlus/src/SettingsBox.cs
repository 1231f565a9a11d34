using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace InvertColoursPlus
{
    /// <summary>
    /// Settings for the Channels adjustment: the inversion amount, and per output channel its
    /// source, its mode and its custom value. Every change is pushed into the ICPConfigToken.
    /// </summary>
    public class SettingsBox : EffectConfigDialog
    {
        /// <summary>
        /// The token stores list positions, not names. Reordering Sources or Modes changes what
        /// saved indices mean, and index 2 of Modes must stay "Custom value".
        /// </summary>
        private static readonly string[] ChannelNames = { "Red", "Green", "Blue", "Alpha" };
        private static readonly string[] Sources = { "Red", "Green", "Blue", "Alpha", "Grey average" };
        private static readonly string[] Modes = { "Blend with inverse", "Keep", "Custom value" };

        private TrackBar amountTrackBar;
        private NumericUpDown amountUpDown;
        private ComboBox[] sourceBoxes = new ComboBox[4];
        private ComboBox[] modeBoxes = new ComboBox[4];
        private NumericUpDown[] customUpDowns = new NumericUpDown[4];
        private Button buttonOK;
        private Button buttonCancel;
        private bool loading;

        /// <summary>
        /// The controls must exist before the token's values are copied into them.
        /// </summary>
        public SettingsBox()
        {
            InitializeComponent();
            InitDialogFromToken(theEffectToken);
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new ICPConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            ICPConfigToken token = (ICPConfigToken)theEffectToken;
            // The box allows only 0 to 100 with no decimals, so the cast loses nothing.
            token.Amount = (int)amountUpDown.Value;
            token.RedSource = sourceBoxes[0].SelectedIndex;
            token.GreenSource = sourceBoxes[1].SelectedIndex;
            token.BlueSource = sourceBoxes[2].SelectedIndex;
            token.AlphaSource = sourceBoxes[3].SelectedIndex;
            token.RedChannel = modeBoxes[0].SelectedIndex;
            token.GreenChannel = modeBoxes[1].SelectedIndex;
            token.BlueChannel = modeBoxes[2].SelectedIndex;
            token.AlphaChannel = modeBoxes[3].SelectedIndex;
            token.RedCustom = (int)customUpDowns[0].Value;
            token.GreenCustom = (int)customUpDowns[1].Value;
            token.BlueCustom = (int)customUpDowns[2].Value;
            token.AlphaCustom = (int)customUpDowns[3].Value;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            ICPConfigToken token = (ICPConfigToken)effectToken;
            // While loading is set, setting_Changed returns at once. This keeps each control's
            // change event from pushing a half-loaded state into the token.
            loading = true;
            amountUpDown.Value = token.Amount;
            amountTrackBar.Value = token.Amount;
            int[] sources = { token.RedSource, token.GreenSource, token.BlueSource, token.AlphaSource };
            int[] modes = { token.RedChannel, token.GreenChannel, token.BlueChannel, token.AlphaChannel };
            int[] customs = { token.RedCustom, token.GreenCustom, token.BlueCustom, token.AlphaCustom };
            for (int i = 0; i < 4; i++)
            {
                // Token indices must lie in 0 to 4 for sources and 0 to 2 for modes, and custom
                // values in 0 to 255. Otherwise these setters throw.
                sourceBoxes[i].SelectedIndex = sources[i];
                modeBoxes[i].SelectedIndex = modes[i];
                customUpDowns[i].Value = customs[i];
                // A custom box is editable only in mode 2, "Custom value".
                customUpDowns[i].Enabled = modes[i] == 2;
            }
            loading = false;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Label amountLabel = new Label { Text = "Amount of inversion (%)", Location = new Point(12, 12), AutoSize = true };
            this.amountTrackBar = new TrackBar { Location = new Point(12, 32), Size = new Size(250, 45), Maximum = 100, TickFrequency = 10 };
            this.amountUpDown = new NumericUpDown { Location = new Point(270, 36), Size = new Size(60, 20), Maximum = 100 };
            this.amountTrackBar.ValueChanged += new EventHandler(this.amountTrackBar_ValueChanged);
            this.amountUpDown.ValueChanged += new EventHandler(this.amountUpDown_ValueChanged);
            this.Controls.Add(amountLabel);
            this.Controls.Add(this.amountTrackBar);
            this.Controls.Add(this.amountUpDown);
            this.Controls.Add(new Label { Text = "Source", Location = new Point(70, 84), AutoSize = true });
            this.Controls.Add(new Label { Text = "Mode", Location = new Point(180, 84), AutoSize = true });
            this.Controls.Add(new Label { Text = "Custom", Location = new Point(310, 84), AutoSize = true });
            for (int i = 0; i < 4; i++)
            {
                int top = 104 + i * 30;
                this.Controls.Add(new Label { Text = ChannelNames[i], Location = new Point(12, top + 4), AutoSize = true });
                this.sourceBoxes[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, top), Size = new Size(100, 21) };
                this.sourceBoxes[i].Items.AddRange(Sources);
                this.modeBoxes[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, top), Size = new Size(120, 21) };
                this.modeBoxes[i].Items.AddRange(Modes);
                this.customUpDowns[i] = new NumericUpDown { Location = new Point(310, top), Size = new Size(60, 20), Maximum = 255 };
                this.sourceBoxes[i].SelectedIndexChanged += new EventHandler(this.setting_Changed);
                this.modeBoxes[i].SelectedIndexChanged += new EventHandler(this.setting_Changed);
                this.customUpDowns[i].ValueChanged += new EventHandler(this.setting_Changed);
                this.Controls.Add(this.sourceBoxes[i]);
                this.Controls.Add(this.modeBoxes[i]);
                this.Controls.Add(this.customUpDowns[i]);
            }
            this.buttonOK = new Button { Text = "OK", Location = new Point(214, 232), Size = new Size(75, 23) };
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(295, 232), Size = new Size(75, 23) };
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(382, 267);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsBox";
            this.Text = "Channels";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void amountTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Setting the number box raises its own handler, which updates the token. A slider
            // move therefore updates the token once, through that path.
            amountUpDown.Value = amountTrackBar.Value;
        }

        private void amountUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Setting the slider to the value it already holds raises no event, so the two
            // handlers do not loop.
            amountTrackBar.Value = (int)amountUpDown.Value;
            setting_Changed(sender, e);
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            for (int i = 0; i < 4; i++)
            {
                // This keeps each custom box's enabled state in step with its mode after any
                // change.
                customUpDowns[i].Enabled = modeBoxes[i].SelectedIndex == 2;
            }
            FinishTokenUpdate();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OK pushes the final state into the token before closing.
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without touching the token.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
