using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Windows.Forms;

namespace Pellano
{
    public class EngraveEmbossEffectConfigDialog : EffectConfigDialog
    {
        private const string EffectStyleKey = "EffectStyle";
        private const string EffectWidthKey = "EffectWidth";

        private System.ComponentModel.IContainer components;
        private TrackBar TrackBarWidth;
        private NumericUpDown UpDownWidth;
        private HeaderLabel HeaderLabelWidth;
        private RadioButton ButtonEngrave;
        private RadioButton ButtonEmboss;
        private Button ButtonOK;
        private Button ButtonCancel;
        private Label LabelWidth;
        private HeaderLabel HeaderLabelStyle;

        private IniFile LanguageIniFile = IniFile.GetLanguageIniFile();
        private IniFile ConfigurationIniFile = IniFile.GetConfigurationIniFile();

        public EngraveEmbossEffectConfigDialog()
        {
            InitializeComponent();
            Initialize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.TrackBarWidth = new System.Windows.Forms.TrackBar();
            this.UpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.HeaderLabelWidth = new PaintDotNet.HeaderLabel();
            this.LabelWidth = new System.Windows.Forms.Label();
            this.HeaderLabelStyle = new PaintDotNet.HeaderLabel();
            this.ButtonEngrave = new System.Windows.Forms.RadioButton();
            this.ButtonEmboss = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(8, 166);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(80, 24);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(96, 166);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // TrackBarWidth
            // 
            this.TrackBarWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TrackBarWidth.Location = new System.Drawing.Point(0, 116);
            this.TrackBarWidth.Maximum = 16;
            this.TrackBarWidth.Minimum = 1;
            this.TrackBarWidth.Name = "TrackBarWidth";
            this.TrackBarWidth.Size = new System.Drawing.Size(184, 37);
            this.TrackBarWidth.TabIndex = 3;
            this.TrackBarWidth.Value = 2;
            this.TrackBarWidth.ValueChanged += new System.EventHandler(this.TrackBarWidth_ValueChanged);
            // 
            // UpDownWidth
            // 
            this.UpDownWidth.Location = new System.Drawing.Point(16, 88);
            this.UpDownWidth.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.UpDownWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.UpDownWidth.Name = "UpDownWidth";
            this.UpDownWidth.Size = new System.Drawing.Size(64, 20);
            this.UpDownWidth.TabIndex = 2;
            this.UpDownWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.UpDownWidth.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.UpDownWidth.Enter += new System.EventHandler(this.UpDownWidth_Enter);
            this.UpDownWidth.ValueChanged += new System.EventHandler(this.UpDownWidth_ValueChanged);
            this.UpDownWidth.Leave += new System.EventHandler(this.UpDownWidth_Leave);
            // 
            // HeaderLabelWidth
            // 
            this.HeaderLabelWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderLabelWidth.Location = new System.Drawing.Point(8, 64);
            this.HeaderLabelWidth.Name = "HeaderLabelWidth";
            this.HeaderLabelWidth.Size = new System.Drawing.Size(176, 16);
            this.HeaderLabelWidth.TabIndex = 7;
            this.HeaderLabelWidth.TabStop = false;
            this.HeaderLabelWidth.Text = "Width";
            // 
            // LabelWidth
            // 
            this.LabelWidth.Location = new System.Drawing.Point(88, 88);
            this.LabelWidth.Name = "LabelWidth";
            this.LabelWidth.Size = new System.Drawing.Size(64, 20);
            this.LabelWidth.TabIndex = 8;
            this.LabelWidth.Text = "pixels";
            this.LabelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HeaderLabelStyle
            // 
            this.HeaderLabelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderLabelStyle.Location = new System.Drawing.Point(8, 8);
            this.HeaderLabelStyle.Name = "HeaderLabelStyle";
            this.HeaderLabelStyle.Size = new System.Drawing.Size(176, 16);
            this.HeaderLabelStyle.TabIndex = 6;
            this.HeaderLabelStyle.TabStop = false;
            this.HeaderLabelStyle.Text = "Style";
            // 
            // ButtonEngrave
            // 
            this.ButtonEngrave.Checked = true;
            this.ButtonEngrave.FlatAppearance.BorderSize = 0;
            this.ButtonEngrave.Location = new System.Drawing.Point(16, 32);
            this.ButtonEngrave.Name = "ButtonEngrave";
            this.ButtonEngrave.Size = new System.Drawing.Size(72, 20);
            this.ButtonEngrave.TabIndex = 0;
            this.ButtonEngrave.TabStop = true;
            this.ButtonEngrave.Text = "En&grave";
            this.ButtonEngrave.UseVisualStyleBackColor = true;
            this.ButtonEngrave.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
            // 
            // ButtonEmboss
            // 
            this.ButtonEmboss.FlatAppearance.BorderSize = 0;
            this.ButtonEmboss.Location = new System.Drawing.Point(96, 32);
            this.ButtonEmboss.Name = "ButtonEmboss";
            this.ButtonEmboss.Size = new System.Drawing.Size(76, 20);
            this.ButtonEmboss.TabIndex = 1;
            this.ButtonEmboss.Text = "Em&boss";
            this.ButtonEmboss.UseVisualStyleBackColor = true;
            this.ButtonEmboss.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
            // 
            // EngraveEffectConfigDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(186, 200);
            this.Controls.Add(this.HeaderLabelStyle);
            this.Controls.Add(this.LabelWidth);
            this.Controls.Add(this.HeaderLabelWidth);
            this.Controls.Add(this.TrackBarWidth);
            this.Controls.Add(this.UpDownWidth);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonEngrave);
            this.Controls.Add(this.ButtonEmboss);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EngraveEffectConfigDialog";
            this.Text = " Engrave / Emboss";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Controls.SetChildIndex(this.ButtonEmboss, 0);
            this.Controls.SetChildIndex(this.ButtonEngrave, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.UpDownWidth, 0);
            this.Controls.SetChildIndex(this.TrackBarWidth, 0);
            this.Controls.SetChildIndex(this.HeaderLabelWidth, 0);
            this.Controls.SetChildIndex(this.LabelWidth, 0);
            this.Controls.SetChildIndex(this.HeaderLabelStyle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Variables

        /// <summary>
        /// This value lives in the track bar, whose range is 1 to 16. Setting a value outside that
        /// range throws.
        /// </summary>
        private int EffectWidth
        {
            get { return TrackBarWidth.Value; }

            set { TrackBarWidth.Value = value; }
        }

        /// <summary>
        /// Styles map to radio buttons by TabIndex, so those TabIndex values must stay equal to the
        /// enum values. The getter returns Engrave when no button is checked, and the setter checks
        /// nothing for a style that has no button.
        /// </summary>
        private EngraveEmbossStyles EffectStyle
        {
            get
            {
                foreach (Control component in this.Controls)
                {
                    if (component is RadioButton && (component as RadioButton).Checked)
                    {
                        return (EngraveEmbossStyles)component.TabIndex;
                    }
                }

                return EngraveEmbossStyles.Engrave;
            }

            set
            {
                foreach (Control component in this.Controls)
                {
                    if (component is RadioButton && component.TabIndex == (int)value)
                    {
                        (component as RadioButton).Checked = true;
                    }
                }
            }
        }

        #endregion Variables

        #region Initialization

        private void Initialize()
        {
            Text = " " + EngraveEmbossEffect.PluginName;

            LanguageIniFile.ReadControlText(ButtonOK);
            LanguageIniFile.ReadControlText(ButtonCancel);
            LanguageIniFile.ReadControlText(HeaderLabelWidth);
            LanguageIniFile.ReadControlText(HeaderLabelStyle);
            LanguageIniFile.ReadControlText(ButtonEngrave);
            LanguageIniFile.ReadControlText(ButtonEmboss);
            LanguageIniFile.ReadControlText(LabelWidth);
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new EngraveEmbossEffectConfigToken();
        }

        protected override void InitDialogFromToken(EffectConfigToken effectTokenCopy)
        {
            base.InitDialogFromToken(effectTokenCopy);

            EffectWidth = ((EngraveEmbossEffectConfigToken)theEffectToken).Width;
            EffectStyle = ((EngraveEmbossEffectConfigToken)theEffectToken).Style;
        }

        protected override void InitTokenFromDialog()
        {
            base.InitTokenFromDialog();

            ((EngraveEmbossEffectConfigToken)theEffectToken).Width = EffectWidth;
            ((EngraveEmbossEffectConfigToken)theEffectToken).Style = EffectStyle;
        }

        #endregion Initialization

        #region Event Handler

        /// <summary>
        /// Values from the settings file override what the controls show. Each assignment fires
        /// that control's change handler, which pushes the value into the token.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            ConfigurationIniFile.ReadFormLocation(this);
            EffectStyle = (EngraveEmbossStyles)ConfigurationIniFile.ReadInteger(EffectStyleKey, (int)EngraveEmbossStyles.Engrave);
            EffectWidth = ConfigurationIniFile.ReadInteger(EffectWidthKey, 2);
        }

        /// <summary>
        /// This runs on every close, Cancel included, so the last shown style, width and position
        /// are stored either way.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            ConfigurationIniFile.WriteFormLocation(this);
            ConfigurationIniFile.WriteInteger(EffectStyleKey, (int)EffectStyle);
            ConfigurationIniFile.WriteInteger(EffectWidthKey, EffectWidth);
        }

        /// <summary>
        /// This fires for the button being unchecked as well as for the one being checked.
        /// </summary>
        private void Button_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // This takes in text still being typed in the up-down box before the token is
            // finished, since the OK click can come before the box loses focus.
            UpDownWidth_Leave(sender, e);

            FinishTokenUpdate();
        }

        private void TrackBarWidth_ValueChanged(object sender, EventArgs e)
        {
            // The inequality check stops the two width handlers from updating each other in a
            // loop. The second call sees equal values and returns.
            if (TrackBarWidth.Value != (int)UpDownWidth.Value)
            {
                UpDownWidth.Value = TrackBarWidth.Value;
                FinishTokenUpdate();
            }
        }

        private void UpDownWidth_ValueChanged(object sender, EventArgs e)
        {
            if (TrackBarWidth.Value != (int)UpDownWidth.Value)
            {
                TrackBarWidth.Value = (int)UpDownWidth.Value;
                FinishTokenUpdate();
            }
        }

        private void UpDownWidth_Enter(object sender, EventArgs e)
        {
            // Selecting all the text lets typing replace the current width.
            UpDownWidth.Select(0, UpDownWidth.Text.Length);
        }

        private void UpDownWidth_Leave(object sender, EventArgs e)
        {
            Utility.ClipNumericUpDown(UpDownWidth);

            if (Utility.CheckNumericUpDown(UpDownWidth) == true)
            {
                UpDownWidth.Value = decimal.Parse(UpDownWidth.Text);
            }
        }

        #endregion Event Handler
    }
}
