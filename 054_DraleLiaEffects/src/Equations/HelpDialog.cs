using System;
using System.Drawing;
using System.Windows.Forms;
using DraleLia.Resources;

namespace DraleLia.Effects.Equations
{
	/// <summary>
	/// Shows the help text on writing equations.
	/// </summary>
	public class HelpDialog : Form
	{
		private TextBox textBoxHelp;
		private Button buttonOK;

		public HelpDialog()
		{
			textBoxHelp = new TextBox();
			buttonOK = new Button();
			SuspendLayout();
			textBoxHelp.Multiline = true;
			textBoxHelp.ReadOnly = true;
			textBoxHelp.ScrollBars = ScrollBars.Vertical;
			textBoxHelp.Location = new Point(8, 8);
			textBoxHelp.Size = new Size(424, 312);
			// Anchoring all four sides lets the help text grow with the sizable window, while the
			// OK button stays at the bottom right.
			textBoxHelp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			textBoxHelp.Text = PluginResources.GetString("EquationsHelp");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(357, 328);
			buttonOK.Size = new Size(75, 23);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Text = PluginResources.GetString("Effects.Equations.HelpDialog.OKButton");
			AcceptButton = buttonOK;
			// The only button doubles as the cancel button, so Escape closes the dialog with OK
			// just as Enter does.
			CancelButton = buttonOK;
			ClientSize = new Size(440, 359);
			Controls.Add(textBoxHelp);
			Controls.Add(buttonOK);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			Text = PluginResources.GetString("Effects.Equations.Name");
			ResumeLayout(false);
		}
	}
}
