using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace NormalMap
{
    /// <summary>
    /// Edits the light vector of EffectPluginConfigToken: one number box per component. Every
    /// change pushes the three values into the token through FinishTokenUpdate.
    /// </summary>
    public class EffectPluginConfigDialog
        : EffectConfigDialog
    {
        private Label labelX;
        private Label labelY;
        private Label labelZ;
        private NumericUpDown lightX;
        private NumericUpDown lightY;
        private NumericUpDown lightZ;
        private Button buttonOK;
        private Button buttonCancel;

        public EffectPluginConfigDialog()
        {
            InitializeComponent();
            // The boxes start from the token made in InitialInitToken.
            InitDialogFromToken(theEffectToken);
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new EffectPluginConfigToken();
        }

        /// <summary>
        /// Decimal box values go to float; two decimal places within -10..10 carry over.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            ((EffectPluginConfigToken)EffectToken).lightX = (float)lightX.Value;
            ((EffectPluginConfigToken)EffectToken).lightY = (float)lightY.Value;
            ((EffectPluginConfigToken)EffectToken).lightZ = (float)lightZ.Value;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            // Each box change writes all three boxes into the token, so the values are read first.
            EffectPluginConfigToken token = (EffectPluginConfigToken)effectToken;
            // A component outside -10..10 makes the box's Value setter throw
            // ArgumentOutOfRangeException.
            decimal x = (decimal)token.lightX, y = (decimal)token.lightY, z = (decimal)token.lightZ;
            lightX.Value = x;
            lightY.Value = y;
            lightZ.Value = z;
        }

        private void light_ValueChanged(object sender, EventArgs e)
        {
            // FinishTokenUpdate reads all three boxes back through InitTokenFromDialog, so one
            // handler serves every box.
            FinishTokenUpdate();
        }

        private void InitializeComponent()
        {
            this.labelX = new Label();
            this.labelY = new Label();
            this.labelZ = new Label();
            this.lightX = new NumericUpDown();
            this.lightY = new NumericUpDown();
            this.lightZ = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            Label[] labels = { labelX, labelY, labelZ };
            NumericUpDown[] boxes = { lightX, lightY, lightZ };
            string[] names = { "Light X (red weight)", "Light Y (green weight)", "Light Z (blue weight)" };
            for (int i = 0; i < 3; ++i)
            {
                labels[i].Text = names[i];
                labels[i].Location = new Point(12, 15 + i * 30);
                labels[i].Size = new Size(150, 20);
                boxes[i].DecimalPlaces = 2;
                boxes[i].Increment = 0.01M;
                boxes[i].Minimum = -10M;
                boxes[i].Maximum = 10M;
                boxes[i].Location = new Point(170, 12 + i * 30);
                boxes[i].Size = new Size(80, 20);
                boxes[i].ValueChanged += new EventHandler(this.light_ValueChanged);
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(94, 108);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(175, 108);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(262, 143);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EffectPluginConfigDialog";
            this.Text = "Normal Map";
            this.ResumeLayout(false);
        }
    }
}
