using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Resources;

namespace DraleLia.Effects.TileImage
{
	/// <summary>
	/// Repetitions across and down, quality, the grid's start and whether tiles join edges.
	/// </summary>
	public class TileImageConfigDialog : EffectConfigDialog
	{
		private GroupBox groupBoxTiles;
		private Label labelHorizontal;
		private Label labelVertical;
		private Label labelQuality;
		private Label labelStartX;
		private Label labelStartY;
		private NumericUpDown numericUpDownHorizontal;
		private NumericUpDown numericUpDownVertical;
		private NumericUpDown numericUpDownQuality;
		private NumericUpDown numericUpDownStartX;
		private NumericUpDown numericUpDownStartY;
		private CheckBox checkBoxJoinEdges;
		private Button buttonOK;
		private Button buttonCancel;
		private bool ignore;

		public TileImageConfigDialog()
		{
			InitializeComponent();
			this.Text = TileImage.StaticName;
			this.groupBoxTiles.Text = PluginResources.GetString("Effects.TileImage.EffectsLabel");
			this.labelHorizontal.Text = PluginResources.GetString("Effects.TileImage.HorizontalRepititionsLabel");
			this.labelVertical.Text = PluginResources.GetString("Effects.TileImage.VerticalRepititionsLabel");
			this.labelQuality.Text = PluginResources.GetString("Effects.TileImage.QualityLabel");
			this.labelStartX.Text = PluginResources.GetString("Effects.TileImage.StartXLabel");
			this.labelStartY.Text = PluginResources.GetString("Effects.TileImage.StartYLabel");
			this.checkBoxJoinEdges.Text = PluginResources.GetString("Effects.TileImage.JoinEdgesCheckBox");
			this.buttonOK.Text = PluginResources.GetString("Effects.TileImage.OKButton");
			this.buttonCancel.Text = PluginResources.GetString("Effects.TileImage.CancelButton");
		}

		/// <summary>
		/// Rows are 26 px apart. The label sits 4 px lower than its box so the two texts line up.
		/// </summary>
		private NumericUpDown AddRow(Label label, int row, int minimum, int maximum)
		{
			NumericUpDown upDown = new NumericUpDown();
			label.Location = new Point(8, 22 + row * 26);
			label.Size = new Size(136, 16);
			upDown.Location = new Point(148, 18 + row * 26);
			upDown.Size = new Size(64, 20);
			upDown.Minimum = minimum;
			upDown.Maximum = maximum;
			// Every box in the group pushes a token update on each change.
			upDown.ValueChanged += new EventHandler(ValueChanged);
			this.groupBoxTiles.Controls.Add(label);
			this.groupBoxTiles.Controls.Add(upDown);
			return upDown;
		}

		/// <summary>
		/// Row ranges: repetitions 1-100, quality 1-5, start offsets 0-10000. InitDialogFromToken
		/// clamps to the same limits.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxTiles = new GroupBox();
			this.labelHorizontal = new Label();
			this.labelVertical = new Label();
			this.labelQuality = new Label();
			this.labelStartX = new Label();
			this.labelStartY = new Label();
			this.checkBoxJoinEdges = new CheckBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.groupBoxTiles.Location = new Point(8, 8);
			this.groupBoxTiles.Size = new Size(224, 176);
			this.numericUpDownHorizontal = AddRow(this.labelHorizontal, 0, 1, 100);
			this.numericUpDownVertical = AddRow(this.labelVertical, 1, 1, 100);
			this.numericUpDownQuality = AddRow(this.labelQuality, 2, 1, 5);
			this.numericUpDownStartX = AddRow(this.labelStartX, 3, 0, 10000);
			this.numericUpDownStartY = AddRow(this.labelStartY, 4, 0, 10000);
			this.checkBoxJoinEdges.Location = new Point(8, 148);
			this.checkBoxJoinEdges.Size = new Size(204, 20);
			this.checkBoxJoinEdges.CheckedChanged += new EventHandler(ValueChanged);
			this.groupBoxTiles.Controls.Add(this.checkBoxJoinEdges);
			this.buttonOK.Location = new Point(76, 192);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Click += new EventHandler(buttonOK_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(157, 192);
			this.buttonCancel.Size = new Size(75, 23);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(240, 223);
			this.Controls.Add(this.groupBoxTiles);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ResumeLayout(false);
		}

		protected override void InitialInitToken()
		{
			theEffectToken = new TileImageConfigToken();
		}

		protected override void InitTokenFromDialog()
		{
			TileImageConfigToken token = (TileImageConfigToken)theEffectToken;
			token.horizontal = (int)numericUpDownHorizontal.Value;
			token.vertical = (int)numericUpDownVertical.Value;
			token.quality = (int)numericUpDownQuality.Value;
			// Offsets larger than the selection wrap round in SourceCoordinate, so only the offset
			// modulo the width or height matters.
			token.startx = (int)numericUpDownStartX.Value;
			token.starty = (int)numericUpDownStartY.Value;
			token.joinEdges = checkBoxJoinEdges.Checked;
		}

		protected override void InitDialogFromToken(EffectConfigToken effectToken)
		{
			TileImageConfigToken token = (TileImageConfigToken)effectToken;
			// Without this guard, each box set below would raise ValueChanged and push a
			// half-loaded token.
			ignore = true;
			// NumericUpDown.Value throws outside Minimum..Maximum, so each stored value is clamped
			// first.
			numericUpDownHorizontal.Value = Math.Max(1, Math.Min(100, token.horizontal));
			numericUpDownVertical.Value = Math.Max(1, Math.Min(100, token.vertical));
			numericUpDownQuality.Value = Math.Max(1, Math.Min(5, token.quality));
			numericUpDownStartX.Value = Math.Max(0, Math.Min(10000, token.startx));
			numericUpDownStartY.Value = Math.Max(0, Math.Min(10000, token.starty));
			checkBoxJoinEdges.Checked = token.joinEdges;
			ignore = false;
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			if (!ignore)
			{
				FinishTokenUpdate();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The token is rebuilt from the boxes before closing, even if no value changed while
			// the dialog was open.
			FinishTokenUpdate();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
