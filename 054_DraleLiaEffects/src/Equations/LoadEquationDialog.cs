using System;
using System.Drawing;
using System.Windows.Forms;
using DraleLia.Resources;

namespace DraleLia.Effects.Equations
{
	/// <summary>
	/// Lists the saved equations; Load hands the chosen one back in eq, Delete removes it from the file.
	/// </summary>
	public class LoadEquationDialog : Form
	{
		/// <summary>
		/// Set only when Load closes the dialog with OK. After Cancel it keeps whatever it held
		/// before.
		/// </summary>
		public Equation eq;

		private EquationList equations;
		private ListView listViewEquations;
		private Button buttonLoad;
		private Button buttonDelete;
		private Button buttonCancel;

		public LoadEquationDialog(string path)
		{
			// If no list comes back for this path, the shared favourites list is shown instead. A
			// Delete then saves that list.
			equations = EquationsConfigDialog.LoadEquationList(path);
			if (equations == null)
				equations = EquationsConfigDialog.favEquations;

			listViewEquations = new ListView();
			buttonLoad = new Button();
			buttonDelete = new Button();
			buttonCancel = new Button();
			SuspendLayout();
			listViewEquations.View = View.Details;
			listViewEquations.FullRowSelect = true;
			listViewEquations.MultiSelect = false;
			listViewEquations.HideSelection = false;
			listViewEquations.Location = new Point(8, 8);
			listViewEquations.Size = new Size(504, 272);
			listViewEquations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listViewEquations.Columns.Add(PluginResources.GetString("Effects.Equations.LoadDialog.Equation"), 200);
			listViewEquations.Columns.Add(PluginResources.GetString("Effects.Equations.LoadDialog.EquationDescription"), 200);
			listViewEquations.Columns.Add(PluginResources.GetString("Effects.Equations.LoadDialog.EquationType"), 80);
			// A double-click does the same as Load, including doing nothing when no row is
			// selected.
			listViewEquations.DoubleClick += new EventHandler(buttonLoad_Click);
			buttonLoad.Location = new Point(275, 288);
			buttonLoad.Size = new Size(75, 23);
			buttonLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonLoad.Text = PluginResources.GetString("Effects.Equations.LoadDialog.LoadButton");
			buttonLoad.Click += new EventHandler(buttonLoad_Click);
			buttonDelete.Location = new Point(356, 288);
			buttonDelete.Size = new Size(75, 23);
			buttonDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonDelete.Text = PluginResources.GetString("Effects.Equations.LoadDialog.DeleteButton");
			buttonDelete.Click += new EventHandler(buttonDelete_Click);
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(437, 288);
			buttonCancel.Size = new Size(75, 23);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Text = PluginResources.GetString("Effects.Equations.LoadDialog.CancelButton");
			AcceptButton = buttonLoad;
			CancelButton = buttonCancel;
			ClientSize = new Size(520, 319);
			Controls.Add(listViewEquations);
			Controls.Add(buttonLoad);
			Controls.Add(buttonDelete);
			Controls.Add(buttonCancel);
			StartPosition = FormStartPosition.CenterParent;
			Text = PluginResources.GetString("Effects.Equations.LoadDialog.Title");
			ResumeLayout(false);
			FillList();
		}

		private void FillList()
		{
			listViewEquations.Items.Clear();
			foreach (Equation equation in equations)
			{
				// A parametric equation shows both its parts in one cell, joined by "; ".
				string text = equation.equationType == EquationType.Parametric ? equation.equation1 + "; " + equation.equation2 : equation.equation1;
				listViewEquations.Items.Add(new ListViewItem(new string[] { text, equation.description, equation.equationType.ToString() }));
			}
		}

		private void buttonLoad_Click(object sender, EventArgs e)
		{
			if (listViewEquations.SelectedIndices.Count == 0)
				return;
			// The row index is used directly as a list index. This holds only because FillList
			// adds one row per equation, in list order.
			eq = equations[listViewEquations.SelectedIndices[0]];
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (listViewEquations.SelectedIndices.Count == 0)
				return;
			if (MessageBox.Show(this, PluginResources.GetString("Effects.Equations.LoadDialog.ConfirmDeleteLabel"),
				PluginResources.GetString("Effects.Equations.LoadDialog.ConfirmDeleteTitle"), MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			// The list shown becomes the shared favourites list before saving, because
			// SaveEquationList takes no list or path of its own.
			equations.RemoveAt(listViewEquations.SelectedIndices[0]);
			EquationsConfigDialog.favEquations = equations;
			EquationsConfigDialog.SaveEquationList();
			// The list is refilled so the row indices match the list again after the removal.
			FillList();
		}
	}
}
