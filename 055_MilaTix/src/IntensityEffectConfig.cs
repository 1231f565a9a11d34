/*
 * A Paint.NET effect configuration dialog that keeps an IntensityEffectToken in step with its
 * controls. Every control's change event goes to ItemChange, which rebuilds the whole token from
 * the current control state through InitTokenFromDialog, while InitDialogFromToken copies a token
 * back into the controls. Opacity is a 0..1 fraction in the token but 0..255 on the trackbar and
 * numeric box. When the swizzle option is set, SizeChange enlarges the form and moves the buttons
 * so the channel selectors below them can be seen.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using PaintDotNet.Effects;
using PaintDotNet;

namespace MilaTix
{
    public class IntensityEffectConfig
        : EffectConfigDialog
    {
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private CheckBox alphaCheckBox;
        private GroupBox groupBox1;
        private CheckBox redCheckBox;
        private CheckBox blueCheckBox;
        private CheckBox greenCheckBox;
        private ComboBox modeBox;
        private Label label1;
        private TrackBar opacityBar;
        private Label label2;
        private Label label3;
        private NumericUpDown opacityNumeric;
        private CheckBox removeCheckBox;
        private CheckBox swizzleBox;
        private GroupBox originalChannelGroupBox;
        private RadioButton origRedRadio;
        private RadioButton origBlueRadio;
        private RadioButton origGreenRadio;
        private RadioButton origAlphaRadio;
        private GroupBox newChannelGroup;
        private RadioButton newRedRadio;
        private RadioButton newBlueRadio;
        private RadioButton newGreenRadio;
        private RadioButton newAlphaRadio;
        private CheckBox emptyValueBox;

        public IntensityEffectConfig()
        {
            InitializeComponent();

            // Only the first five modes, Normal through Division, are listed; because they are
            // added in enum order, a list index converts straight to the mode value.
            for (int i = 0; i < 5; i++)
            {
                modeBox.Items.Add((IntensityEffectMode)i);
            }
        }

        protected override void InitialInitToken()
        {
            // Gives the dialog a fresh token before any control values are copied into it.
            theEffectToken = new IntensityEffectToken();
        }

        protected override void InitTokenFromDialog()
        {
            IntensityEffectToken token = EffectToken as IntensityEffectToken;
            // Depends on list position equalling enum value, as set up in the constructor.
            token.mode = (IntensityEffectMode)modeBox.SelectedIndex;
            token.allowAlphaChannel = alphaCheckBox.Checked;
            token.allowBlueChannel = blueCheckBox.Checked;
            token.allowGreenChannel = greenCheckBox.Checked;
            token.allowRedChannel = redCheckBox.Checked;
            // The trackbar runs 0..255, so 255 becomes 1.0 and 128 becomes about 0.502.
            token.opacity = opacityBar.Value / 255f;
            token.removeColorChannels = removeCheckBox.Checked;
            token.swizzleColors = swizzleBox.Checked;
            token.SwizzleTunnel.EmptyValue = emptyValueBox.Checked;

            // These fallbacks, Alpha for the new channel and Red for the original, match the
            // radios the designer checks at start.
            ColorChannel channel = ColorChannel.Alpha;
            ColorChannel origChannel = ColorChannel.Red;

            if (origAlphaRadio.Checked)
                origChannel = ColorChannel.Alpha;
            else if (origBlueRadio.Checked)
                origChannel = ColorChannel.Blue;
            else if (origGreenRadio.Checked)
                origChannel = ColorChannel.Green;
            else if (origRedRadio.Checked)
                origChannel = ColorChannel.Red;

            if (newAlphaRadio.Checked)
                channel = ColorChannel.Alpha;
            else if (newBlueRadio.Checked)
                channel = ColorChannel.Blue;
            else if (newGreenRadio.Checked)
                channel = ColorChannel.Green;
            else if (newRedRadio.Checked)
                channel = ColorChannel.Red;

            // The chosen swizzle channels are only stored here; the channel checkboxes above are
            // stored separately and do not affect them.
            token.SwizzleTunnel.OriginalChannel = origChannel;
            token.SwizzleTunnel.NewChannel = channel;
            EffectToken = token;
        }

        /// <summary>
        /// Reverses InitTokenFromDialog; the opacity fraction is scaled back to 0..255, so 0.5
        /// becomes 127 after truncation.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            IntensityEffectToken token = effectToken as IntensityEffectToken;
            redCheckBox.Checked = token.allowRedChannel;
            greenCheckBox.Checked = token.allowGreenChannel;
            blueCheckBox.Checked = token.allowBlueChannel;
            alphaCheckBox.Checked = token.allowAlphaChannel;
            modeBox.SelectedIndex = (int)token.mode;
            // The same truncated 0..255 value drives both the trackbar and the numeric box so they
            // agree.
            int op = (int)(token.opacity * 255);
            opacityBar.Value = op;
            label3.Text = (int)(token.opacity * 100f) + "%";
            opacityNumeric.Value = op;
            removeCheckBox.Checked = token.removeColorChannels;
            swizzleBox.Checked = token.swizzleColors;
            // The channel selectors and the empty-value box are usable only while swizzling is on.
            originalChannelGroupBox.Enabled = swizzleBox.Checked;
            newChannelGroup.Enabled = swizzleBox.Checked;

            ColorChannel channel = token.SwizzleTunnel.OriginalChannel;
            // Each radio is set from a comparison, so for any defined channel exactly one radio in
            // the group ends up checked.
            origAlphaRadio.Checked = channel == ColorChannel.Alpha;
            origBlueRadio.Checked = channel == ColorChannel.Blue;
            origGreenRadio.Checked = channel == ColorChannel.Green;
            origRedRadio.Checked = channel == ColorChannel.Red;

            channel = token.SwizzleTunnel.NewChannel;
            newAlphaRadio.Checked = channel == ColorChannel.Alpha;
            newBlueRadio.Checked = channel == ColorChannel.Blue;
            newGreenRadio.Checked = channel == ColorChannel.Green;
            newRedRadio.Checked = channel == ColorChannel.Red;
            emptyValueBox.Enabled = swizzleBox.Checked;
            emptyValueBox.Checked = token.SwizzleTunnel.EmptyValue;
            //do not call this before setting size change consts
            SizeChange(swizzleBox.Checked);
        }

        /// <summary>
        /// True gives a 463-high form with Cancel and OK side by side at y 405 below the swizzle
        /// controls; false shrinks it to 291 and stacks both buttons on the left at y 204 and 233,
        /// which puts the swizzle controls outside the form.
        /// </summary>
        private void SizeChange(bool change)
        {
            if (change)
            {
                Size = new System.Drawing.Size(354, 463);
                okButton.Location = new System.Drawing.Point(261, 405);
                cancelButton.Location = new System.Drawing.Point(12, 405);
            }
            else
            {
                okButton.Location = new System.Drawing.Point(12, 204);
                cancelButton.Location = new System.Drawing.Point(12, 233);
                Size = new System.Drawing.Size(354, 291);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // FinishTokenUpdate runs before the result is set and the form closes.
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) { Close(); }

        /// <summary>
        /// Shared handler for every checkbox, radio, mode list, trackbar and numeric box change.
        /// </summary>
        private void ItemChange(object sender, EventArgs e)
        {
            // InitTokenFromDialog reads opacity only from the trackbar, so a numeric box edit is
            // copied there first.
            if (sender is NumericUpDown)
            {
                opacityBar.Value = (int)opacityNumeric.Value;
            }

            InitTokenFromDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer defaults: all four channel checkboxes checked, Red original and Alpha new
        /// radios checked, empty-value box checked, swizzle groups disabled, and both opacity
        /// controls capped at 255.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.alphaCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.greenCheckBox = new System.Windows.Forms.CheckBox();
            this.blueCheckBox = new System.Windows.Forms.CheckBox();
            this.redCheckBox = new System.Windows.Forms.CheckBox();
            this.modeBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.opacityBar = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.opacityNumeric = new System.Windows.Forms.NumericUpDown();
            this.removeCheckBox = new System.Windows.Forms.CheckBox();
            this.swizzleBox = new System.Windows.Forms.CheckBox();
            this.originalChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.origRedRadio = new System.Windows.Forms.RadioButton();
            this.origBlueRadio = new System.Windows.Forms.RadioButton();
            this.origGreenRadio = new System.Windows.Forms.RadioButton();
            this.origAlphaRadio = new System.Windows.Forms.RadioButton();
            this.newChannelGroup = new System.Windows.Forms.GroupBox();
            this.newRedRadio = new System.Windows.Forms.RadioButton();
            this.newBlueRadio = new System.Windows.Forms.RadioButton();
            this.newGreenRadio = new System.Windows.Forms.RadioButton();
            this.newAlphaRadio = new System.Windows.Forms.RadioButton();
            this.emptyValueBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opacityBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacityNumeric)).BeginInit();
            this.originalChannelGroupBox.SuspendLayout();
            this.newChannelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(261, 405);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(12, 405);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // alphaCheckBox
            // 
            this.alphaCheckBox.AutoSize = true;
            this.alphaCheckBox.Checked = true;
            this.alphaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alphaCheckBox.Location = new System.Drawing.Point(6, 89);
            this.alphaCheckBox.Name = "alphaCheckBox";
            this.alphaCheckBox.Size = new System.Drawing.Size(53, 17);
            this.alphaCheckBox.TabIndex = 4;
            this.alphaCheckBox.Text = "Alpha";
            this.alphaCheckBox.UseVisualStyleBackColor = true;
            this.alphaCheckBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.greenCheckBox);
            this.groupBox1.Controls.Add(this.blueCheckBox);
            this.groupBox1.Controls.Add(this.redCheckBox);
            this.groupBox1.Controls.Add(this.alphaCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(75, 129);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channels";
            // 
            // greenCheckBox
            // 
            this.greenCheckBox.AutoSize = true;
            this.greenCheckBox.Checked = true;
            this.greenCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.greenCheckBox.Location = new System.Drawing.Point(6, 43);
            this.greenCheckBox.Name = "greenCheckBox";
            this.greenCheckBox.Size = new System.Drawing.Size(55, 17);
            this.greenCheckBox.TabIndex = 2;
            this.greenCheckBox.Text = "Green";
            this.greenCheckBox.UseVisualStyleBackColor = true;
            this.greenCheckBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // blueCheckBox
            // 
            this.blueCheckBox.AutoSize = true;
            this.blueCheckBox.Checked = true;
            this.blueCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.blueCheckBox.Location = new System.Drawing.Point(6, 66);
            this.blueCheckBox.Name = "blueCheckBox";
            this.blueCheckBox.Size = new System.Drawing.Size(47, 17);
            this.blueCheckBox.TabIndex = 3;
            this.blueCheckBox.Text = "Blue";
            this.blueCheckBox.UseVisualStyleBackColor = true;
            this.blueCheckBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // redCheckBox
            // 
            this.redCheckBox.AutoSize = true;
            this.redCheckBox.Checked = true;
            this.redCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.redCheckBox.Location = new System.Drawing.Point(7, 20);
            this.redCheckBox.Name = "redCheckBox";
            this.redCheckBox.Size = new System.Drawing.Size(46, 17);
            this.redCheckBox.TabIndex = 1;
            this.redCheckBox.Text = "Red";
            this.redCheckBox.UseVisualStyleBackColor = true;
            this.redCheckBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // modeBox
            // 
            this.modeBox.FormattingEnabled = true;
            this.modeBox.Location = new System.Drawing.Point(139, 16);
            this.modeBox.Name = "modeBox";
            this.modeBox.Size = new System.Drawing.Size(200, 21);
            this.modeBox.TabIndex = 3;
            this.modeBox.SelectedValueChanged += new System.EventHandler(this.ItemChange);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Mode";
            // 
            // opacityBar
            // 
            this.opacityBar.Location = new System.Drawing.Point(93, 211);
            this.opacityBar.Maximum = 255;
            this.opacityBar.Name = "opacityBar";
            this.opacityBar.Size = new System.Drawing.Size(177, 45);
            this.opacityBar.TabIndex = 5;
            this.opacityBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.opacityBar.Scroll += new System.EventHandler(this.ItemChange);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(99, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Final Opacity";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(180, 195);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Opacity Percent";
            // 
            // opacityNumeric
            // 
            this.opacityNumeric.Location = new System.Drawing.Point(267, 211);
            this.opacityNumeric.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.opacityNumeric.Name = "opacityNumeric";
            this.opacityNumeric.Size = new System.Drawing.Size(72, 20);
            this.opacityNumeric.TabIndex = 11;
            this.opacityNumeric.ValueChanged += new System.EventHandler(this.ItemChange);
            // 
            // removeCheckBox
            // 
            this.removeCheckBox.AutoSize = true;
            this.removeCheckBox.Location = new System.Drawing.Point(18, 147);
            this.removeCheckBox.Name = "removeCheckBox";
            this.removeCheckBox.Size = new System.Drawing.Size(170, 17);
            this.removeCheckBox.TabIndex = 12;
            this.removeCheckBox.Text = "Remove Unselected Channels";
            this.removeCheckBox.UseVisualStyleBackColor = true;
            this.removeCheckBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // swizzleBox
            // 
            this.swizzleBox.AutoSize = true;
            this.swizzleBox.Location = new System.Drawing.Point(19, 171);
            this.swizzleBox.Name = "swizzleBox";
            this.swizzleBox.Size = new System.Drawing.Size(93, 17);
            this.swizzleBox.TabIndex = 13;
            this.swizzleBox.Text = "Swizzle Colors";
            this.swizzleBox.UseVisualStyleBackColor = true;
            this.swizzleBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // originalChannelGroupBox
            // 
            this.originalChannelGroupBox.Controls.Add(this.origAlphaRadio);
            this.originalChannelGroupBox.Controls.Add(this.origGreenRadio);
            this.originalChannelGroupBox.Controls.Add(this.origBlueRadio);
            this.originalChannelGroupBox.Controls.Add(this.origRedRadio);
            this.originalChannelGroupBox.Enabled = false;
            this.originalChannelGroupBox.Location = new System.Drawing.Point(12, 262);
            this.originalChannelGroupBox.Name = "originalChannelGroupBox";
            this.originalChannelGroupBox.Size = new System.Drawing.Size(317, 42);
            this.originalChannelGroupBox.TabIndex = 14;
            this.originalChannelGroupBox.TabStop = false;
            this.originalChannelGroupBox.Text = "Original Channel";
            // 
            // origRedRadio
            // 
            this.origRedRadio.AutoSize = true;
            this.origRedRadio.Checked = true;
            this.origRedRadio.Location = new System.Drawing.Point(16, 20);
            this.origRedRadio.Name = "origRedRadio";
            this.origRedRadio.Size = new System.Drawing.Size(45, 17);
            this.origRedRadio.TabIndex = 0;
            this.origRedRadio.TabStop = true;
            this.origRedRadio.Text = "Red";
            this.origRedRadio.UseVisualStyleBackColor = true;
            this.origRedRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // origBlueRadio
            // 
            this.origBlueRadio.AutoSize = true;
            this.origBlueRadio.Location = new System.Drawing.Point(75, 19);
            this.origBlueRadio.Name = "origBlueRadio";
            this.origBlueRadio.Size = new System.Drawing.Size(46, 17);
            this.origBlueRadio.TabIndex = 1;
            this.origBlueRadio.Text = "Blue";
            this.origBlueRadio.UseVisualStyleBackColor = true;
            this.origBlueRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // origGreenRadio
            // 
            this.origGreenRadio.AutoSize = true;
            this.origGreenRadio.Location = new System.Drawing.Point(145, 20);
            this.origGreenRadio.Name = "origGreenRadio";
            this.origGreenRadio.Size = new System.Drawing.Size(54, 17);
            this.origGreenRadio.TabIndex = 2;
            this.origGreenRadio.Text = "Green";
            this.origGreenRadio.UseVisualStyleBackColor = true;
            this.origGreenRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // origAlphaRadio
            // 
            this.origAlphaRadio.AutoSize = true;
            this.origAlphaRadio.Location = new System.Drawing.Point(219, 20);
            this.origAlphaRadio.Name = "origAlphaRadio";
            this.origAlphaRadio.Size = new System.Drawing.Size(52, 17);
            this.origAlphaRadio.TabIndex = 3;
            this.origAlphaRadio.Text = "Alpha";
            this.origAlphaRadio.UseVisualStyleBackColor = true;
            this.origAlphaRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // newChannelGroup
            // 
            this.newChannelGroup.Controls.Add(this.newAlphaRadio);
            this.newChannelGroup.Controls.Add(this.newGreenRadio);
            this.newChannelGroup.Controls.Add(this.newBlueRadio);
            this.newChannelGroup.Controls.Add(this.newRedRadio);
            this.newChannelGroup.Enabled = false;
            this.newChannelGroup.Location = new System.Drawing.Point(12, 319);
            this.newChannelGroup.Name = "newChannelGroup";
            this.newChannelGroup.Size = new System.Drawing.Size(317, 41);
            this.newChannelGroup.TabIndex = 15;
            this.newChannelGroup.TabStop = false;
            this.newChannelGroup.Text = "New Channel";
            // 
            // newRedRadio
            // 
            this.newRedRadio.AutoSize = true;
            this.newRedRadio.Location = new System.Drawing.Point(16, 18);
            this.newRedRadio.Name = "newRedRadio";
            this.newRedRadio.Size = new System.Drawing.Size(45, 17);
            this.newRedRadio.TabIndex = 0;
            this.newRedRadio.Text = "Red";
            this.newRedRadio.UseVisualStyleBackColor = true;
            this.newRedRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // newBlueRadio
            // 
            this.newBlueRadio.AutoSize = true;
            this.newBlueRadio.Location = new System.Drawing.Point(75, 18);
            this.newBlueRadio.Name = "newBlueRadio";
            this.newBlueRadio.Size = new System.Drawing.Size(46, 17);
            this.newBlueRadio.TabIndex = 1;
            this.newBlueRadio.Text = "Blue";
            this.newBlueRadio.UseVisualStyleBackColor = true;
            this.newBlueRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // newGreenRadio
            // 
            this.newGreenRadio.AutoSize = true;
            this.newGreenRadio.Location = new System.Drawing.Point(145, 18);
            this.newGreenRadio.Name = "newGreenRadio";
            this.newGreenRadio.Size = new System.Drawing.Size(54, 17);
            this.newGreenRadio.TabIndex = 2;
            this.newGreenRadio.Text = "Green";
            this.newGreenRadio.UseVisualStyleBackColor = true;
            this.newGreenRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // newAlphaRadio
            // 
            this.newAlphaRadio.AutoSize = true;
            this.newAlphaRadio.Checked = true;
            this.newAlphaRadio.Location = new System.Drawing.Point(219, 18);
            this.newAlphaRadio.Name = "newAlphaRadio";
            this.newAlphaRadio.Size = new System.Drawing.Size(52, 17);
            this.newAlphaRadio.TabIndex = 3;
            this.newAlphaRadio.TabStop = true;
            this.newAlphaRadio.Text = "Alpha";
            this.newAlphaRadio.UseVisualStyleBackColor = true;
            this.newAlphaRadio.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // emptyValueBox
            // 
            this.emptyValueBox.AutoSize = true;
            this.emptyValueBox.Checked = true;
            this.emptyValueBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.emptyValueBox.Enabled = false;
            this.emptyValueBox.Location = new System.Drawing.Point(18, 367);
            this.emptyValueBox.Name = "emptyValueBox";
            this.emptyValueBox.Size = new System.Drawing.Size(135, 17);
            this.emptyValueBox.TabIndex = 16;
            this.emptyValueBox.Text = "Empty Original Channel";
            this.emptyValueBox.UseVisualStyleBackColor = true;
            this.emptyValueBox.CheckedChanged += new System.EventHandler(this.ItemChange);
            // 
            // IntensityEffectConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 431);
            this.Controls.Add(this.emptyValueBox);
            this.Controls.Add(this.newChannelGroup);
            this.Controls.Add(this.originalChannelGroupBox);
            this.Controls.Add(this.swizzleBox);
            this.Controls.Add(this.removeCheckBox);
            this.Controls.Add(this.opacityNumeric);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.opacityBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.modeBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "IntensityEffectConfig";
            this.Text = "IntenColor";
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.modeBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.opacityBar, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.opacityNumeric, 0);
            this.Controls.SetChildIndex(this.removeCheckBox, 0);
            this.Controls.SetChildIndex(this.swizzleBox, 0);
            this.Controls.SetChildIndex(this.originalChannelGroupBox, 0);
            this.Controls.SetChildIndex(this.newChannelGroup, 0);
            this.Controls.SetChildIndex(this.emptyValueBox, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opacityBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacityNumeric)).EndInit();
            this.originalChannelGroupBox.ResumeLayout(false);
            this.originalChannelGroupBox.PerformLayout();
            this.newChannelGroup.ResumeLayout(false);
            this.newChannelGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
