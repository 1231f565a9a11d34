using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace ClearBackgroundPlugin
{
    /// <summary>
    /// Maps the controls to EffectPluginConfigToken and back. Every control change pushes the whole
    /// dialog state into the token through FinishTokenUpdate.
    /// </summary>
    public class EffectPluginConfigDialog 
        : EffectConfigDialog
    {
        private Button buttonOK;
        private GroupBox groupBox1;
        private RadioButton black;
        private RadioButton white;
        private RadioButton standard;
        private RadioButton botLeft;
        private RadioButton topLeft;
        private GroupBox groupBox2;
        private CheckBox checkHoles;
        private CheckBox checkBorders;
        private Label label2;
        private TextBox edgeWidth;
        private Label label1;
        private GroupBox groupBox3;
        private RadioButton byDistance;
        private RadioButton byColor;
        private Button buttonCancel;

        public EffectPluginConfigDialog()
        {
            InitializeComponent();
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new EffectPluginConfigToken();
        }

        #region Misc. Routines

        /// <summary>
        /// The radio buttons are tested in order, and anything unmatched falls back to TopLeft.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            if (botLeft.Checked)
            {
                ((EffectPluginConfigToken)EffectToken).backgroundSource = EffectPluginConfigToken.BackgroundSource.BottomLeft;
            }
            else if (standard.Checked)
            {
                ((EffectPluginConfigToken)EffectToken).backgroundSource = EffectPluginConfigToken.BackgroundSource.Standard;
            }
            else if (white.Checked)
            {
                ((EffectPluginConfigToken)EffectToken).backgroundSource = EffectPluginConfigToken.BackgroundSource.White;
            }
            else if (black.Checked)
            {
                ((EffectPluginConfigToken)EffectToken).backgroundSource = EffectPluginConfigToken.BackgroundSource.Black;
            }
            else
            {
                ((EffectPluginConfigToken)EffectToken).backgroundSource = EffectPluginConfigToken.BackgroundSource.TopLeft;
            }

            ((EffectPluginConfigToken)EffectToken).checkSides = checkBorders.Checked;
            ((EffectPluginConfigToken)EffectToken).checkHoles = checkHoles.Checked;
            ((EffectPluginConfigToken)EffectToken).byDistance = byDistance.Checked;
            // Text that does not parse resets the width to 1.5 rather than keeping the last value.
            // Zero and negative values are accepted. Parsing uses the current culture, so the
            // decimal separator follows the user's locale.
            float f;
            if (float.TryParse(edgeWidth.Text, out f))
            {
                ((EffectPluginConfigToken)EffectToken).edgeWidth = f;
            }
            else
            {
                ((EffectPluginConfigToken)EffectToken).edgeWidth = 1.5f;
            }

        }

        /// <summary>
        /// The default branch covers both TopLeft and Specified, so a Specified token shows as Top
        /// Left.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)effectToken;
            switch(token.backgroundSource)
            {
                case EffectPluginConfigToken.BackgroundSource.BottomLeft:
                    botLeft.Checked = true;
                    break;
                case EffectPluginConfigToken.BackgroundSource.Standard:
                    standard.Checked = true;
                    break;
                case EffectPluginConfigToken.BackgroundSource.White:
                    white.Checked = true;
                    break;
                case EffectPluginConfigToken.BackgroundSource.Black:
                    black.Checked = true;
                    break;
                default:
                    topLeft.Checked = true;
                    break;
            }
            checkBorders.Checked = token.checkSides;
            checkHoles.Checked = token.checkHoles;
            byDistance.Checked = token.byDistance;
            // Both buttons are set explicitly so the edge group always has exactly one choice
            // checked.
            byColor.Checked = !token.byDistance;
            // Shown to one decimal place in the current culture, the same culture TryParse reads
            // back.
            edgeWidth.Text = String.Format("{0:F1}", token.edgeWidth);
        }
        #endregion

        #region Windows Forms Designer
        private void InitializeComponent()
        {
		    this.buttonCancel = new System.Windows.Forms.Button();
		    this.buttonOK = new System.Windows.Forms.Button();
		    this.groupBox1 = new System.Windows.Forms.GroupBox();
		    this.black = new System.Windows.Forms.RadioButton();
		    this.white = new System.Windows.Forms.RadioButton();
		    this.standard = new System.Windows.Forms.RadioButton();
		    this.botLeft = new System.Windows.Forms.RadioButton();
		    this.topLeft = new System.Windows.Forms.RadioButton();
		    this.groupBox2 = new System.Windows.Forms.GroupBox();
		    this.label2 = new System.Windows.Forms.Label();
		    this.edgeWidth = new System.Windows.Forms.TextBox();
		    this.label1 = new System.Windows.Forms.Label();
		    this.checkHoles = new System.Windows.Forms.CheckBox();
		    this.checkBorders = new System.Windows.Forms.CheckBox();
		    this.groupBox3 = new System.Windows.Forms.GroupBox();
		    this.byColor = new System.Windows.Forms.RadioButton();
		    this.byDistance = new System.Windows.Forms.RadioButton();
		    this.groupBox1.SuspendLayout();
		    this.groupBox2.SuspendLayout();
		    this.groupBox3.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // buttonCancel
		    // 
		    this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
		    this.buttonCancel.Location = new System.Drawing.Point(138, 339);
		    this.buttonCancel.Name = "buttonCancel";
		    this.buttonCancel.Size = new System.Drawing.Size(75, 23);
		    this.buttonCancel.TabIndex = 5;
		    this.buttonCancel.Text = "Cancel";
		    this.buttonCancel.UseVisualStyleBackColor = true;
		    this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
		    // 
		    // buttonOK
		    // 
		    this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
		    this.buttonOK.Location = new System.Drawing.Point(57, 339);
		    this.buttonOK.Name = "buttonOK";
		    this.buttonOK.Size = new System.Drawing.Size(75, 23);
		    this.buttonOK.TabIndex = 4;
		    this.buttonOK.Text = "OK";
		    this.buttonOK.UseVisualStyleBackColor = true;
		    this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		    // 
		    // groupBox1
		    // 
		    this.groupBox1.Controls.Add(this.black);
		    this.groupBox1.Controls.Add(this.white);
		    this.groupBox1.Controls.Add(this.standard);
		    this.groupBox1.Controls.Add(this.botLeft);
		    this.groupBox1.Controls.Add(this.topLeft);
		    this.groupBox1.Location = new System.Drawing.Point(12, 12);
		    this.groupBox1.Name = "groupBox1";
		    this.groupBox1.Size = new System.Drawing.Size(201, 132);
		    this.groupBox1.TabIndex = 1;
		    this.groupBox1.TabStop = false;
		    this.groupBox1.Text = "Background Color";
		    // 
		    // black
		    // 
		    this.black.AutoSize = true;
		    this.black.Location = new System.Drawing.Point(17, 104);
		    this.black.Name = "black";
		    this.black.Size = new System.Drawing.Size(52, 17);
		    this.black.TabIndex = 4;
		    this.black.TabStop = true;
		    this.black.Text = "Black";
		    this.black.UseVisualStyleBackColor = true;
		    this.black.CheckedChanged += new System.EventHandler(this.black_CheckedChanged);
		    // 
		    // white
		    // 
		    this.white.AutoSize = true;
		    this.white.Location = new System.Drawing.Point(17, 83);
		    this.white.Name = "white";
		    this.white.Size = new System.Drawing.Size(53, 17);
		    this.white.TabIndex = 3;
		    this.white.TabStop = true;
		    this.white.Text = "White";
		    this.white.UseVisualStyleBackColor = true;
		    this.white.CheckedChanged += new System.EventHandler(this.white_CheckedChanged);
		    // 
		    // standard
		    // 
		    this.standard.AutoSize = true;
		    this.standard.Location = new System.Drawing.Point(17, 62);
		    this.standard.Name = "standard";
		    this.standard.Size = new System.Drawing.Size(140, 17);
		    this.standard.TabIndex = 2;
		    this.standard.TabStop = true;
		    this.standard.Text = "Standard  (192,192,192)";
		    this.standard.UseVisualStyleBackColor = true;
		    this.standard.CheckedChanged += new System.EventHandler(this.standard_CheckedChanged);
		    // 
		    // botLeft
		    // 
		    this.botLeft.AutoSize = true;
		    this.botLeft.Location = new System.Drawing.Point(17, 41);
		    this.botLeft.Name = "botLeft";
		    this.botLeft.Size = new System.Drawing.Size(104, 17);
		    this.botLeft.TabIndex = 1;
		    this.botLeft.TabStop = true;
		    this.botLeft.Text = "Bottom Left Pixel";
		    this.botLeft.UseVisualStyleBackColor = true;
		    this.botLeft.CheckedChanged += new System.EventHandler(this.botLeft_CheckedChanged);
		    // 
		    // topLeft
		    // 
		    this.topLeft.AutoSize = true;
		    this.topLeft.Location = new System.Drawing.Point(17, 20);
		    this.topLeft.Name = "topLeft";
		    this.topLeft.Size = new System.Drawing.Size(90, 17);
		    this.topLeft.TabIndex = 0;
		    this.topLeft.TabStop = true;
		    this.topLeft.Text = "Top Left Pixel";
		    this.topLeft.UseVisualStyleBackColor = true;
		    this.topLeft.CheckedChanged += new System.EventHandler(this.topLeft_CheckedChanged);
		    // 
		    // groupBox2
		    // 
		    this.groupBox2.Controls.Add(this.checkHoles);
		    this.groupBox2.Controls.Add(this.checkBorders);
		    this.groupBox2.Location = new System.Drawing.Point(12, 150);
		    this.groupBox2.Name = "groupBox2";
		    this.groupBox2.Size = new System.Drawing.Size(201, 70);
		    this.groupBox2.TabIndex = 2;
		    this.groupBox2.TabStop = false;
		    this.groupBox2.Text = "Background Scan";
		    // 
		    // label2
		    // 
		    this.label2.AutoSize = true;
		    this.label2.Location = new System.Drawing.Point(144, 67);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(33, 13);
		    this.label2.TabIndex = 4;
		    this.label2.Text = "pixels";
		    // 
		    // edgeWidth
		    // 
		    this.edgeWidth.Location = new System.Drawing.Point(107, 64);
		    this.edgeWidth.Name = "edgeWidth";
		    this.edgeWidth.Size = new System.Drawing.Size(34, 20);
		    this.edgeWidth.TabIndex = 3;
		    this.edgeWidth.TextChanged += new System.EventHandler(this.edgeWidth_TextChanged);
		    // 
		    // label1
		    // 
		    this.label1.AutoSize = true;
		    this.label1.Location = new System.Drawing.Point(17, 67);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(83, 13);
		    this.label1.TabIndex = 2;
		    this.label1.Text = "Width of Edges:";
		    // 
		    // checkHoles
		    // 
		    this.checkHoles.AutoSize = true;
		    this.checkHoles.Location = new System.Drawing.Point(17, 43);
		    this.checkHoles.Name = "checkHoles";
		    this.checkHoles.Size = new System.Drawing.Size(100, 17);
		    this.checkHoles.TabIndex = 1;
		    this.checkHoles.Text = "Check for holes";
		    this.checkHoles.UseVisualStyleBackColor = true;
		    this.checkHoles.CheckedChanged += new System.EventHandler(this.checkHoles_CheckedChanged);
		    // 
		    // checkBorders
		    // 
		    this.checkBorders.AutoSize = true;
		    this.checkBorders.Checked = true;
		    this.checkBorders.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.checkBorders.Location = new System.Drawing.Point(17, 20);
		    this.checkBorders.Name = "checkBorders";
		    this.checkBorders.Size = new System.Drawing.Size(124, 17);
		    this.checkBorders.TabIndex = 0;
		    this.checkBorders.Text = "Check along borders";
		    this.checkBorders.UseVisualStyleBackColor = true;
		    this.checkBorders.CheckedChanged += new System.EventHandler(this.checkBorders_CheckedChanged);
		    // 
		    // groupBox3
		    // 
		    this.groupBox3.Controls.Add(this.byDistance);
		    this.groupBox3.Controls.Add(this.byColor);
		    this.groupBox3.Controls.Add(this.edgeWidth);
		    this.groupBox3.Controls.Add(this.label2);
		    this.groupBox3.Controls.Add(this.label1);
		    this.groupBox3.Location = new System.Drawing.Point(12, 226);
		    this.groupBox3.Name = "groupBox3";
		    this.groupBox3.Size = new System.Drawing.Size(201, 103);
		    this.groupBox3.TabIndex = 3;
		    this.groupBox3.TabStop = false;
		    this.groupBox3.Text = "Edge Transparency";
		    // 
		    // byColor
		    // 
		    this.byColor.AutoSize = true;
		    this.byColor.Location = new System.Drawing.Point(17, 20);
		    this.byColor.Name = "byColor";
		    this.byColor.Size = new System.Drawing.Size(64, 17);
		    this.byColor.TabIndex = 0;
		    this.byColor.TabStop = true;
		    this.byColor.Text = "By Color";
		    this.byColor.UseVisualStyleBackColor = true;
		    this.byColor.CheckedChanged += new System.EventHandler(this.byColor_CheckedChanged);
		    // 
		    // byDistance
		    // 
		    this.byDistance.AutoSize = true;
		    this.byDistance.Location = new System.Drawing.Point(17, 41);
		    this.byDistance.Name = "byDistance";
		    this.byDistance.Size = new System.Drawing.Size(82, 17);
		    this.byDistance.TabIndex = 1;
		    this.byDistance.TabStop = true;
		    this.byDistance.Text = "By Distance";
		    this.byDistance.UseVisualStyleBackColor = true;
		    this.byDistance.CheckedChanged += new System.EventHandler(this.byDistance_CheckedChanged);
		    // 
		    // EffectPluginConfigDialog
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.ClientSize = new System.Drawing.Size(225, 374);
		    this.Controls.Add(this.groupBox3);
		    this.Controls.Add(this.groupBox1);
		    this.Controls.Add(this.buttonOK);
		    this.Controls.Add(this.groupBox2);
		    this.Controls.Add(this.buttonCancel);
		    this.Name = "EffectPluginConfigDialog";
		    this.Controls.SetChildIndex(this.buttonCancel, 0);
		    this.Controls.SetChildIndex(this.groupBox2, 0);
		    this.Controls.SetChildIndex(this.buttonOK, 0);
		    this.Controls.SetChildIndex(this.groupBox1, 0);
		    this.Controls.SetChildIndex(this.groupBox3, 0);
		    this.groupBox1.ResumeLayout(false);
		    this.groupBox1.PerformLayout();
		    this.groupBox2.ResumeLayout(false);
		    this.groupBox2.PerformLayout();
		    this.groupBox3.ResumeLayout(false);
		    this.groupBox3.PerformLayout();
		    this.ResumeLayout(false);
		}


        // Routines to handle buttons
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Pushes the final control state into the token before the dialog reports OK.
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each handler copies the controls into the token so the token follows every edit.
        /// Switching a radio button fires twice, once for the button cleared and once for the one
        /// set.
        /// </summary>
        private void topLeft_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void botLeft_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void standard_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }
        private void white_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }
        private void black_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void checkBorders_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void checkHoles_CheckedChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }
        /// <summary>
        /// Fires on every keystroke. Partly typed text that fails to parse sets the width to 1.5
        /// until it parses again.
        /// </summary>
        private void edgeWidth_TextChanged(object sender, System.EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void byColor_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void byDistance_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        #endregion
    }
}
