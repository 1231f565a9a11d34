using System;
using System.Drawing;
using System.Windows.Forms;
using DraleLia.Resources;

namespace DraleLia.Effects.Equations
{
	/// <summary>
	/// Asks for the description under which the current equation is saved.
	/// </summary>
	public class SaveEquationDialog : Form
	{
		/// <summary>
		/// Filled only by the OK button's Click. After Cancel or closing the window it stays null.
		/// </summary>
		public string description;

		private Label labelDescription;
		private TextBox textBoxDescription;
		private Button buttonOK;
		private Button buttonCancel;

		public SaveEquationDialog()
		{
			labelDescription = new Label();
			textBoxDescription = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();
			labelDescription.Location = new Point(8, 8);
			labelDescription.Size = new Size(304, 16);
			labelDescription.Text = PluginResources.GetString("Effects.Equations.SaveDialog.Description");
			textBoxDescription.Location = new Point(8, 28);
			textBoxDescription.Size = new Size(304, 20);
			// Because the button carries DialogResult.OK, the dialog closes after the Click
			// handler has returned. The text is therefore read while the box still holds it.
			// Enter, through AcceptButton, clicks the same button.
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(156, 58);
			buttonOK.Size = new Size(75, 23);
			buttonOK.Text = PluginResources.GetString("Effects.Equations.OKButton");
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(237, 58);
			buttonCancel.Size = new Size(75, 23);
			buttonCancel.Text = PluginResources.GetString("Effects.Equations.CancelButton");
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(320, 89);
			Controls.Add(labelDescription);
			Controls.Add(textBoxDescription);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = PluginResources.GetString("Effects.Equations.SaveDialog.Title");
			ResumeLayout(false);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			description = textBoxDescription.Text;
		}
	}
}
