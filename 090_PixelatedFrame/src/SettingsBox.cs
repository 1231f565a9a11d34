using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.Effects;

namespace PixelatedFrame {
	/// <summary>
	/// Edits a PixelatedFrameConfigToken: the number of blocks across the image (Pixelation) and
	/// the frame's width in percent of the image size (FrameSize).
	/// </summary>
	public class SettingsBox : EffectConfigDialog {
		private NumericUpDown pixelation;
		private NumericUpDown frameSize;
		private bool loading;

		public SettingsBox() {
			InitializeComponent();
		}

		protected override void InitialInitToken() {
			theEffectToken = new PixelatedFrameConfigToken();
		}

		protected override void InitTokenFromDialog() {
			PixelatedFrameConfigToken token = (PixelatedFrameConfigToken)theEffectToken;
			token.Pixelation = (int)pixelation.Value;
			token.FrameSize = (int)frameSize.Value;
		}

		protected override void InitDialogFromToken(EffectConfigToken effectToken) {
			PixelatedFrameConfigToken token = (PixelatedFrameConfigToken)effectToken;
			// Suppresses Changed, so setting Pixelation does not write the control's old FrameSize
			// into the token before it is loaded.
			loading = true;
			// Token values outside 1..500 and 0..50 make these assignments throw
			// ArgumentOutOfRangeException.
			pixelation.Value = token.Pixelation;
			frameSize.Value = token.FrameSize;
			loading = false;
		}

		private void Changed(object sender, EventArgs e) {
			if (!loading) {
				FinishTokenUpdate();
			}
		}

		private void InitializeComponent() {
			Label lblPixelation = new Label();
			Label lblFrameSize = new Label();
			Button ok = new Button();
			Button cancel = new Button();
			pixelation = new NumericUpDown();
			frameSize = new NumericUpDown();
			lblPixelation.Text = "Pixelation (blocks across):";
			lblPixelation.SetBounds(8, 12, 160, 20);
			// At least one block, since Render divides the image size by it.
			pixelation.Minimum = 1;
			pixelation.Maximum = 500;
			pixelation.Value = 12;
			pixelation.SetBounds(172, 10, 70, 20);
			pixelation.ValueChanged += new EventHandler(Changed);
			lblFrameSize.Text = "Frame size (%):";
			lblFrameSize.SetBounds(8, 42, 160, 20);
			frameSize.Minimum = 0;
			frameSize.Maximum = 50;
			frameSize.Value = 20;
			frameSize.SetBounds(172, 40, 70, 20);
			frameSize.ValueChanged += new EventHandler(Changed);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(86, 76, 75, 25);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(167, 76, 75, 25);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(250, 110);
			Controls.AddRange(new Control[] { lblPixelation, pixelation, lblFrameSize, frameSize, ok, cancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Text = "Add Pixelated Frame";
		}
	}
}
