using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Resources;

namespace DraleLia.Effects.Jumble
{
    /// <summary>
    /// Block counts across and down; "Jumble" shuffles the blocks anew (every block is moved to
    /// the place of another, chosen at random).
    /// </summary>
    public class JumbleConfigDialog : EffectConfigDialog
    {
        private Label labelHorizontal;
        private Label labelVertical;
        private NumericUpDown numericUpDownHorizontal;
        private NumericUpDown numericUpDownVertical;
        private Button buttonJumble;
        private Button buttonOK;
        private Button buttonCancel;
        private bool ignore;

        public JumbleConfigDialog()
        {
            InitializeComponent();
            this.Text = Jumble.StaticName;
            this.labelHorizontal.Text = PluginResources.GetString("Effects.Jumble.HorizontalBlocksLabel");
            this.labelVertical.Text = PluginResources.GetString("Effects.Jumble.VerticalBlocksLabel");
            this.buttonJumble.Text = PluginResources.GetString("Effects.Jumble.JumbleButton");
            this.buttonOK.Text = PluginResources.GetString("Effects.Jumble.OKButton");
            this.buttonCancel.Text = PluginResources.GetString("Effects.Jumble.CancelButton");
        }

        private void InitializeComponent()
        {
            this.labelHorizontal = new Label();
            this.labelVertical = new Label();
            this.numericUpDownHorizontal = new NumericUpDown();
            this.numericUpDownVertical = new NumericUpDown();
            this.buttonJumble = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelHorizontal.Location = new Point(8, 12);
            this.labelHorizontal.Size = new Size(120, 16);
            this.numericUpDownHorizontal.Location = new Point(136, 8);
            this.numericUpDownHorizontal.Size = new Size(64, 20);
            this.numericUpDownHorizontal.Minimum = 1;
            this.numericUpDownHorizontal.Maximum = 100;
            this.numericUpDownHorizontal.Value = 4;
            this.numericUpDownHorizontal.ValueChanged += new EventHandler(BlockCountChanged);
            this.labelVertical.Location = new Point(8, 40);
            this.labelVertical.Size = new Size(120, 16);
            this.numericUpDownVertical.Location = new Point(136, 36);
            this.numericUpDownVertical.Size = new Size(64, 20);
            this.numericUpDownVertical.Minimum = 1;
            this.numericUpDownVertical.Maximum = 100;
            this.numericUpDownVertical.Value = 4;
            this.numericUpDownVertical.ValueChanged += new EventHandler(BlockCountChanged);
            this.buttonJumble.Location = new Point(8, 68);
            this.buttonJumble.Size = new Size(192, 23);
            this.buttonJumble.Click += new EventHandler(BlockCountChanged);
            this.buttonOK.Location = new Point(44, 100);
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Click += new EventHandler(buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(125, 100);
            this.buttonCancel.Size = new Size(75, 23);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(208, 131);
            this.Controls.Add(this.labelHorizontal);
            this.Controls.Add(this.numericUpDownHorizontal);
            this.Controls.Add(this.labelVertical);
            this.Controls.Add(this.numericUpDownVertical);
            this.Controls.Add(this.buttonJumble);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ResumeLayout(false);
        }

        protected override void InitialInitToken()
        {
            JumbleConfigToken token = new JumbleConfigToken();
            token.horizontal = 4;
            token.vertical = 4;
            // Shuffling here means the first token already holds from and to lists before anything
            // renders.
            Shuffle(token);
            theEffectToken = token;
        }

        protected override void InitTokenFromDialog()
        {
            JumbleConfigToken token = (JumbleConfigToken)theEffectToken;
            token.horizontal = (int)numericUpDownHorizontal.Value;
            token.vertical = (int)numericUpDownVertical.Value;
            // Every token update from the dialog reshuffles: changing a count, or pressing Jumble,
            // gives a new random order.
            Shuffle(token);
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            JumbleConfigToken token = (JumbleConfigToken)effectToken;
            // Setting the boxes would raise ValueChanged and reshuffle, replacing the order held
            // in the token being loaded.
            ignore = true;
            // NumericUpDown.Value throws outside Minimum..Maximum, so stored counts are clamped to
            // 1..100 first.
            numericUpDownHorizontal.Value = Math.Max(1, Math.Min(100, token.horizontal));
            numericUpDownVertical.Value = Math.Max(1, Math.Min(100, token.vertical));
            ignore = false;
        }

        /// <summary>
        /// from lists every block (1-based grid coordinates); to is the same list in random order.
        /// </summary>
        private static void Shuffle(JumbleConfigToken token)
        {
            // At most 100 x 100 = 10000 blocks.
            int count = token.horizontal * token.vertical;
            Point[] from = new Point[count];
            for (int i = 0; i < count; ++i)
            {
                // Row-major, 1-based: with horizontal 4, i = 5 gives (2, 2).
                from[i] = new Point(i % token.horizontal + 1, i / token.horizontal + 1);
            }
            Point[] to = (Point[])from.Clone();
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                // Fisher-Yates shuffle: j is drawn from 0..i, and position i is then fixed.
                for (int i = count - 1; i > 0; --i)
                {
                    rng.GetBytes(bytes);
                    int j = (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(i + 1));
                    Point t = to[i];
                    to[i] = to[j];
                    to[j] = t;
                }
            }
            token.from = from;
            token.to = to;
        }

        private void BlockCountChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                FinishTokenUpdate();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OK does not call FinishTokenUpdate, so the order last previewed is kept.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
