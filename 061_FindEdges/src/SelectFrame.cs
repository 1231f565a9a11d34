using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace FindEdges
{
    /// <summary>
    /// Edits a FrameConfigToken: the grey-level difference that makes an edge (Tolerance) and
    /// whether each pixel is compared with its left (x) and upper (y) neighbour.
    /// </summary>
    public class SelectFrame : EffectConfigDialog
    {
        private NumericUpDown tolerance;
        private CheckBox compareLeft;
        private CheckBox compareUp;
        /// <summary>
        /// Set while InitDialogFromToken fills the controls, so their change events don't call
        /// FinishTokenUpdate with half-loaded values.
        /// </summary>
        private bool loading;

        public SelectFrame()
        {
            InitializeComponent();
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new FrameConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            FrameConfigToken token = (FrameConfigToken)theEffectToken;
            token.Tolerance = (int)tolerance.Value;
            token.x = compareLeft.Checked;
            token.y = compareUp.Checked;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            FrameConfigToken token = (FrameConfigToken)effectToken;
            loading = true;
            // A token Tolerance outside 0..255 throws here, because NumericUpDown rejects values
            // out of its range.
            tolerance.Value = token.Tolerance;
            compareLeft.Checked = token.x;
            compareUp.Checked = token.y;
            loading = false;
        }

        private void Changed(object sender, EventArgs e)
        {
            if (!loading)
            {
                // Each edit writes the controls into the token as soon as it is made.
                FinishTokenUpdate();
            }
        }

        private void InitializeComponent()
        {
            Label lblTolerance = new Label();
            Button ok = new Button();
            Button cancel = new Button();
            tolerance = new NumericUpDown();
            compareLeft = new CheckBox();
            compareUp = new CheckBox();
            lblTolerance.Text = "Tolerance:";
            lblTolerance.SetBounds(8, 12, 80, 20);
            tolerance.Minimum = 0;
            tolerance.Maximum = 255;
            tolerance.Value = 20;
            tolerance.SetBounds(92, 10, 70, 20);
            tolerance.ValueChanged += new EventHandler(Changed);
            compareLeft.Text = "Compare with the left pixel";
            compareLeft.Checked = true;
            compareLeft.SetBounds(8, 40, 220, 22);
            compareLeft.CheckedChanged += new EventHandler(Changed);
            compareUp.Text = "Compare with the upper pixel";
            compareUp.Checked = true;
            compareUp.SetBounds(8, 64, 220, 22);
            compareUp.CheckedChanged += new EventHandler(Changed);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(76, 96, 75, 25);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(157, 96, 75, 25);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(240, 130);
            Controls.AddRange(new Control[] { lblTolerance, tolerance, compareLeft, compareUp, ok, cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Find Edges";
        }
    }
}
