using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.AppModel;
using DraleLia.Common.Drawing;
using DraleLia.Common.UI;
using DraleLia.Resources;

namespace DraleLia.Effects.SelectivePalette {
    /// <summary>
    /// Settings dialog that edits the palette and dither method held in a
    /// SelectivePalateConfigToken. Save Palette is enabled only while the colour list is non-empty.
    /// </summary>
    public class SelectivePaletteConfigDialog : EffectConfigDialog {
        private SelectivePalateConfigToken token;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonOpenFile;
        private Button buttonSaveFile;
        private Button buttonSortList;
        private Button buttonClearList;
        private Button buttonRandomColors;
		private NumericUpDown numericUpDownRandom;
		private CheckBox checkBoxRandomAlpha;
		private Button buttonCleanList;
		private GroupBox groupBoxColorPicker;
		private GroupBox groupBoxColorList;
		private GroupBox groupBoxListOptions;
		private GroupBox groupBoxAddRandomColors;
		private Label labelDeleteColor;
		private Label labelSeeValues;
		private Label labelAmount;
		private GroupBox groupBoxDithering;
		private RadioButton radioButtonClosestColorDithering;
		private RadioButton radioButtonFloydSteinbergDithering;
		private GroupBox groupBoxAddColorPalette;
		private ItemList<ColorBgra> colorList;
		private Button buttonAddColorPalette;
		private NumericUpDown numericUpDownBitsPerPixel;
		private Label labelBitsPerPixel;
		private Panel panel1;
		private Label labelMoveColor;
		private GroupBox groupBoxUserPalettes;
		private RadioButton radioButtonBayerDithering;
		private RadioButton radioButtonAtkinsonDithering;
		private ColorPicker colorPicker;

		#region Localized Strings
		/// <summary>
		/// These defaults are replaced in the constructor by the localized resource strings.
		/// </summary>
		private string openErrorDescriptionInt = "Make sure the filename is properly formatted. The filename should contain a list of Blue, Green, Red and Alpha integer values in that order between 0 and 255 inclusive for each color, each separated by a space, one color per line";
		private string openErrorDescriptionHex = "Make sure the filename is properly formatted. The filename should contain a list of 8 digit hexadecimal numbers in the form AARRGGBB with one color per line.";
		private string openErrorDescriptionValues = "Make sure all values are between 0 and 255 inclusive.";
		private string openErrorTitle = "Error opening filename";
		private string saveErrorDescription = "Could not save filename.";
		private string saveErrorTitle = "Error saving filename";

		/// <summary>
		/// Every header line starts with ';' and none is blank, so ReadFromHexFile skips the
		/// header. A blank line would end the read before any colour is reached.
		/// </summary>
		private string paletteHeader = @"; Paint.NET Palette File
; Lines that start with a semicolon are comments
; Colors are written as 8-digit hexadecimal numbers: aarrggbb
; For example, this would specify green: FF00FF00
; The alpha ('aa') value specifies how transparent a color is. FF is fully opaque, 00 is fully transparent.
; A palette must consist of ninety six (96) colors. If there are less than this, the remaining color
; slots will be set to white (FFFFFFFF). If there are more, then the remaining colors will be ignored.";
		#endregion

		public SelectivePaletteConfigDialog() {
			InitializeComponent();
			colorList = new ItemList<ColorBgra>();
			colorList.BackColor = SystemColors.Control;
			colorList.Border = 1;
			colorList.Dock = DockStyle.Fill;
			colorList.DrawItem = new DrawItem<ColorBgra>(DrawColorSquare);
			colorList.ItemClicked += new ItemClickedEventHandler<ColorBgra>(colorList_ItemClicked);
			colorList.ItemHeight = 30;
			colorList.ItemSpacing = 1;
			colorList.ItemWidth = 30;
			colorList.Name = "itemList1";
			colorList.TabIndex = 0;
			colorList.Text = "itemList1";
			// The colour list is built in code and can only be added after InitializeComponent has
			// created panel1.
			panel1.Controls.Add(colorList);

			openErrorDescriptionInt = PluginResources.GetString("Effects.SelectivePalette.OpenErrorInt");
			openErrorDescriptionHex = PluginResources.GetString("Effects.SelectivePalette.OpenErrorHex");
			openErrorDescriptionValues = PluginResources.GetString("Effects.SelectivePalette.OpenErrorValues");
			openErrorTitle = PluginResources.GetString("Effects.SelectivePalette.OpenErrorTitle");
			saveErrorDescription = PluginResources.GetString("Effects.SelectivePalette.SaveErrorDescription");
			saveErrorTitle = PluginResources.GetString("Effects.SelectivePalette.SaveErrorTitle");
			paletteHeader = PluginResources.GetString("Effects.SelectivePalette.PaletteFileHeader");
			ToolTip toolTip1 = new ToolTip();
			toolTip1.SetToolTip(this.buttonCleanList, PluginResources.GetString("Effects.SelectivePalette.CleanListToolTip"));
			ToolTip toolTip2 = new ToolTip();
			toolTip2.SetToolTip(this.buttonSortList, PluginResources.GetString("Effects.SelectivePalette.SortListToolTip"));
			buttonCancel.Text = PluginResources.GetString("Effects.SelectivePalette.CancelButton");
			buttonOK.Text = PluginResources.GetString("Effects.SelectivePalette.OKButton");
			buttonOpenFile.Text = PluginResources.GetString("Effects.SelectivePalette.OpenPaletteButton");
			buttonSaveFile.Text = PluginResources.GetString("Effects.SelectivePalette.SavePaletteButton");
			buttonSortList.Text = PluginResources.GetString("Effects.SelectivePalette.SortListButton");
			buttonClearList.Text = PluginResources.GetString("Effects.SelectivePalette.ClearListButton");
			buttonRandomColors.Text = PluginResources.GetString("Effects.SelectivePalette.RandomButton");
			checkBoxRandomAlpha.Text = PluginResources.GetString("Effects.SelectivePalette.RandomAlphaCheckBox");
			buttonCleanList.Text = PluginResources.GetString("Effects.SelectivePalette.CleanListButton");
			groupBoxColorPicker.Text = PluginResources.GetString("Effects.SelectivePalette.ColorPickerLabel");
			groupBoxColorList.Text = PluginResources.GetString("Effects.SelectivePalette.ColorListLabel");
			groupBoxListOptions.Text = PluginResources.GetString("Effects.SelectivePalette.ListOptionsLabel");
			labelDeleteColor.Text = PluginResources.GetString("Effects.SelectivePalette.DeleteColorLabel");
			labelSeeValues.Text = PluginResources.GetString("Effects.SelectivePalette.SeeValuesLabel");
			groupBoxAddRandomColors.Text = PluginResources.GetString("Effects.SelectivePalette.AddColorLabel");
			labelAmount.Text = PluginResources.GetString("Effects.SelectivePalette.AmountLabel");
			labelMoveColor.Text = PluginResources.GetString("Effects.SelectivePalette.MoveColorLabel");
			groupBoxAddColorPalette.Text = PluginResources.GetString("Effects.SelectivePalette.AddColorPaletteGroupBox");
			labelBitsPerPixel.Text = PluginResources.GetString("Effects.SelectivePalette.BitsPerPixelLabel");
			buttonAddColorPalette.Text = PluginResources.GetString("Effects.SelectivePalette.AddColorPaletteButton");
			groupBoxDithering.Text = PluginResources.GetString("Effects.SelectivePalette.DitheringGroupBox");
			groupBoxUserPalettes.Text = PluginResources.GetString("Effects.SelectivePalette.UserPalettesGroupBox");
			this.radioButtonClosestColorDithering.Text = PluginResources.GetEnumName(typeof(DraleLia.Common.Drawing.DitherMethod), DraleLia.Common.Drawing.DitherMethod.Threshold);
			this.radioButtonBayerDithering.Text = PluginResources.GetEnumName(typeof(DraleLia.Common.Drawing.DitherMethod), DraleLia.Common.Drawing.DitherMethod.Bayer);
			this.radioButtonFloydSteinbergDithering.Text = PluginResources.GetEnumName(typeof(DraleLia.Common.Drawing.DitherMethod), DraleLia.Common.Drawing.DitherMethod.FloydSteinberg);
			this.radioButtonAtkinsonDithering.Text = PluginResources.GetEnumName(typeof(DraleLia.Common.Drawing.DitherMethod), DraleLia.Common.Drawing.DitherMethod.Atkinson);
			this.Text = PluginResources.GetString("Effects.SelectivePalette.Name");
		}

		private string PalettesDirectory {
			// Used only as the starting folder of the open and save dialogs.
			get { return Path.Combine(this.Services.GetService<IAppInfoService>().UserDataDirectory, "Palettes"); }
		}

		protected override void InitialInitToken() {
			theEffectToken = new SelectivePalateConfigToken();
		}

		protected override void InitTokenFromDialog() {
            ((SelectivePalateConfigToken)EffectToken).Colors = colorList.GetItems();
			// If no radio button is checked, the token keeps its previous DitherMethod.
			if (radioButtonClosestColorDithering.Checked)
				((SelectivePalateConfigToken)EffectToken).DitherMethod = DraleLia.Common.Drawing.DitherMethod.Threshold;
			else if (radioButtonFloydSteinbergDithering.Checked)
				((SelectivePalateConfigToken)EffectToken).DitherMethod = DraleLia.Common.Drawing.DitherMethod.FloydSteinberg;
			else if (radioButtonBayerDithering.Checked)
				((SelectivePalateConfigToken)EffectToken).DitherMethod = DraleLia.Common.Drawing.DitherMethod.Bayer;
			else if (radioButtonAtkinsonDithering.Checked)
				((SelectivePalateConfigToken)EffectToken).DitherMethod = DraleLia.Common.Drawing.DitherMethod.Atkinson;
			CheckCanSave();
		}

		protected override void InitDialogFromToken(EffectConfigToken effectToken) {
			token = (SelectivePalateConfigToken)effectToken;
			colorList.SetItems(token.Colors);
			// A DitherMethod with no matching case leaves the radio buttons as they were.
			switch (token.DitherMethod) {
				case DraleLia.Common.Drawing.DitherMethod.Threshold:
					radioButtonClosestColorDithering.Checked = true;
					break;
				case DraleLia.Common.Drawing.DitherMethod.FloydSteinberg:
					radioButtonFloydSteinbergDithering.Checked = true;
					break;
				case DraleLia.Common.Drawing.DitherMethod.Bayer:
					radioButtonBayerDithering.Checked = true;
					break;
				case DraleLia.Common.Drawing.DitherMethod.Atkinson:
					radioButtonAtkinsonDithering.Checked = true;
					break;
			}
			CheckCanSave();
		}

		public void CheckCanSave() {
			if (colorList.Count == 0) {
				buttonSaveFile.Enabled = false;
				return;
			}
			buttonSaveFile.Enabled = true;
		}

		public void Sort() {
			colorList.Sort(new Comparison<ColorBgra>(Compare));
		}

		/**
		 * Compare by hue, then saturation, then value
		 **/
		public int Compare(ColorBgra col1, ColorBgra col2) {
			// Equal colours return 0 before any HSV conversion. Otherwise the order is ascending
			// hue, then saturation, then value.
			if (col1 == col2)
				return 0;

			HsvColor hsv1 = HsvColor.FromColor(col1.ToColor());
			HsvColor hsv2 = HsvColor.FromColor(col2.ToColor());

			if (hsv1.Hue < hsv2.Hue)
				return -1;
			if (hsv1.Hue == hsv2.Hue) {
				if (hsv1.Saturation < hsv2.Saturation)
					return -1;
				if (hsv1.Saturation == hsv2.Saturation) {
					if (hsv1.Value < hsv2.Value)
						return -1;
					if (hsv1.Value == hsv2.Value)
						return 0;
					return 1;
				}
				return 1;
			}
			return 1;
		}

		private void DrawColorSquare(Graphics g, ColorBgra color, Rectangle rect, float opacity) {
			// Anchoring the pattern origin at each square keeps the checkerboard aligned the same
			// way in every cell.
			g.RenderingOrigin = rect.Location;

			//HatchBrush to show the alpha where needed
			if (color.A != 255) {
				// The checkerboard is drawn only behind colours that are not fully opaque, so
				// their transparency stays visible.
				using (HatchBrush hb = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.FromArgb((int)(255 * opacity),Color.White), Color.FromArgb((int)(255 * opacity), Color.Silver)))
					g.FillRectangle(hb, rect);
			}
			// The gradient runs from fully opaque at the top to the colour's own alpha at the
			// bottom, both scaled by opacity. With A = 128 and opacity 1, it fades from 255 down
			// to 128.
			using (LinearGradientBrush lgb = new LinearGradientBrush(rect, Color.FromArgb((int)(255 * opacity), color.ToColor()), Color.FromArgb((int)(color.A * opacity ), color.ToColor()), LinearGradientMode.Vertical))
				g.FillRectangle(lgb, rect);

			// Squares of 10 pixels or less get no border. DrawRectangle covers Width + 1 pixels,
			// so the rectangle is shrunk by one to stay inside the cell. The inner white line sits
			// one pixel inside the black one.
			if (rect.Width > 10 && rect.Height > 10) {
				Rectangle offsetRect = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				using (Pen pen = new Pen(Color.FromArgb((int)(255 * opacity),Color.Black), 1))
					g.DrawRectangle(pen, offsetRect);
				using (Pen pen = new Pen(Color.FromArgb((int)(255 * opacity),Color.White), 1))
					g.DrawRectangle(pen, Rectangle.Inflate(offsetRect, -1, -1));
			}
		}

		/**
		 * Removes any colors from the current colorList that aren't the closest
		 * match of a pixel of EffectSourceSurface
		 * */
		public void DeleteUnused() {
            // Keeps only palette colours that are the closest match for at least one pixel of the
            // whole source surface. Survivors are reordered by the row-major position of their
            // first matching pixel, not by their old list order.
            ColorBgra[] listCopy = colorList.GetItems();
			ColorMatcher matcher = new DraleLia.Common.Drawing.ColorMatcher(listCopy);
			Surface src = EffectSourceSurface;
			List<ColorBgra> matches = new List<ColorBgra>();

			for (int y = 0; y < src.Height; y++) {
				for (int x = 0; x < src.Width; x++) {
					ColorBgra match = matcher.GetClosestColor(src.GetPointUnchecked(x, y));
					if (!matches.Contains(match))
						matches.Add(match);
				}
			}
			colorList.SetItems(matches);
			CheckCanSave();
		}

		/**
		 * Adds a color directly to the list
		 * */
		public void AddColor(ColorBgra col) {
			if (!colorList.Contains(col))
			    colorList.AddItem(col);
			CheckCanSave();
		}

		/**
		 * Adds <amount> new random colors to the current colorList
		 * */
		public void AddRandomColors(int amount) {
			Random random = new Random();
			// AddColor skips duplicates, so the loop keeps drawing until the list really has grown
			// by amount distinct colours. An amount of 0 adds nothing.
			int maxCount = colorList.Count + amount;
			byte[] bytes = new byte[4];
			while (colorList.Count < maxCount) {
				random.NextBytes(bytes);
				// Alpha is forced to 255 unless Random Alpha is checked.
				if (!checkBoxRandomAlpha.Checked)
					bytes[3] = 255;
				AddColor(ColorBgra.FromBgra(bytes[0], bytes[1], bytes[2], bytes[3]));
			}
			CheckCanSave();
		}

		/**
		 * Open a filename and detect wether it's a Bgra value file or a hex file
		 **/
		public void ReadFromFile(string filename) {
			if (filename == null || filename.Equals("")) {
				return;
			} else {
				TextReader tr = new StreamReader(filename);
				// Only the first line is checked. An exact "bgra" marker selects the integer
				// format, and anything else, including an empty file, is read as hex.
				string line = tr.ReadLine();
				tr.Close();
				if (line != null && line.Equals(@"bgra"))
					ReadFromBgraFile(filename);
				else
					ReadFromHexFile(filename);
			}
		}

		/**
		 * Write to a filename hex format
		 **/
		public void WriteToFile(string filename) {
			// With exportAsHex set to true, saving always writes the hex format. ReadFromFile
			// still accepts both formats.
			bool exportAsHex = true;
			if (exportAsHex)
				WriteToHexFile(filename);
			else
				WriteToBgraFile(filename);
		}

		/**
		 * Open a filename with the format:
		 * per line color code aarrggbb in hex
		 * */
		public void ReadFromHexFile(string filename) {
			if (filename == null || filename.Equals("")) {
				return;
			}
			try {
				int blue;
				int green;
				int red;
				int alpha;
				TextReader tr = new StreamReader(filename);
				string line;
				while ((line = tr.ReadLine()) != null) {
					// An empty line ends the whole read, so colours after it are ignored.
					if (line.Equals(""))
						break;
					if (line.StartsWith(";"))
						continue;
					// Each colour line must be exactly eight characters, AARRGGBB. "FF10A0C8"
					// gives alpha 255, red 16, green 160, blue 200.
					if (line.Length != 8) {
						throw new Exception(openErrorDescriptionHex);
					}
					string[] colorSplit = { line.Substring(0,2),line.Substring(2,2),line.Substring(4,2),line.Substring(6,2)};
					try {
						alpha = int.Parse(colorSplit[0], NumberStyles.HexNumber);
						red = int.Parse(colorSplit[1], NumberStyles.HexNumber);
						green = int.Parse(colorSplit[2], NumberStyles.HexNumber);
						blue = int.Parse(colorSplit[3], NumberStyles.HexNumber);
					} catch (Exception) {
						throw new Exception(openErrorDescriptionHex);
					}
					if (blue < 0 || blue > 255 ||
						green < 0 || green > 255 ||
						red < 0 || red > 255 ||
						alpha < 0 || alpha > 255) {
						throw new Exception(openErrorDescriptionValues);
					}
					// Colours added before a bad line stay in the list, because the exception is
					// caught only after the loop. Duplicates are dropped by AddColor.
					AddColor(ColorBgra.FromBgraClamped(blue, green, red, alpha));
				}
				tr.Close();
			} catch (Exception e) {
				MessageBox.Show(e.Message, openErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			CheckCanSave();
		}

		/**
		 * Write a filename in hex format:
		 * the palette header, then per line color code aarrggbb
		 **/
		public void WriteToHexFile(string filename) {
			try {
				TextWriter writer = new StreamWriter(filename);
				writer.Write(paletteHeader);
				writer.WriteLine();
				foreach (ColorBgra color in colorList.GetItems()) {
					// "X2" pads each channel to two uppercase digits. A = 255, R = 16, G = 0, B =
					// 171 is written as "FF1000AB", which ReadFromHexFile accepts.
					string line = color.A.ToString("X2") + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
					writer.WriteLine(line);
				}
				writer.Close();
			} catch (Exception) {
				// Any failure to write, not only an I/O error, is reported to the user.
				MessageBox.Show(saveErrorDescription, saveErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			// The token is brought up to date before the dialog closes, so it holds the final list
			// and dither method.
			FinishTokenUpdate();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			Close();
		}

		private void buttonOpenFile_Click(object sender, EventArgs e) {
			OpenFileDialog open = new OpenFileDialog();
			// Each selected file is appended in turn, and the token is updated once after all of
			// them are read.
			open.Multiselect = true;
			open.Filter = "Text files (*.txt)|*.txt";
			open.InitialDirectory = PalettesDirectory;
			if (open.ShowDialog() != DialogResult.OK)
				return;
			foreach (string fileName in open.FileNames)
				ReadFromFile(fileName);
			FinishTokenUpdate();
		}

		private void buttonSaveFile_Click(object sender, EventArgs e) {
			SaveFileDialog save = new SaveFileDialog();
			save.AddExtension = true;
			save.Filter = "Text files (*.txt)|*.txt";
			save.DefaultExt = "txt";
			save.InitialDirectory = PalettesDirectory;
			if (save.ShowDialog() != DialogResult.OK)
				return;
			string filename = save.FileName;
			if (filename != null)
				WriteToFile(filename);
		}

		private void buttonSort_Click(object sender, EventArgs e) {
			Sort();
		}

		private void buttonClear_Click(object sender, EventArgs e) {
			colorList.Clear();
			FinishTokenUpdate();
		}

		private void buttonRandom_Click(object sender, EventArgs e) {
			AddRandomColors((int)numericUpDownRandom.Value);
			FinishTokenUpdate();
		}

		private void buttonDeleteUnused_Click(object sender, EventArgs e) {
			DeleteUnused();
		}

		/// <summary>
		/// Shows the colour in the picker.
		/// </summary>
		public void SetColor(ColorBgra color) {
			colorPicker.ColorBgra = color;
		}

		private void colorPicker_AddColorButtonClicked(object sender, EventArgs e) {
			AddColor(colorPicker.ColorBgra);
			FinishTokenUpdate();
		}

		private void colorList_ItemClicked(object sender, ItemClickedEventArgs<ColorBgra> e) {
			// A left click loads the colour into the picker, and a right click removes it from the
			// list.
			if (e.Button == MouseButtons.Left)
				colorPicker.ColorBgra = e.Item;
			else if (e.Button == MouseButtons.Right) {
				colorList.RemoveAt(e.Index);
				FinishTokenUpdate();
			}
		}

		private void checkBoxRandomAlpha_CheckedChanged(object sender, EventArgs e) {
			FinishTokenUpdate();
		}

		private void radioButtonNoDithering_CheckedChanged(object sender, EventArgs e) {
			FinishTokenUpdate();
		}

		private void radioButtonFloydSteinbergDithering_CheckedChanged(object sender, EventArgs e) {
			FinishTokenUpdate();
		}

		private void radioButtonBayerDithering_CheckedChanged(object sender, EventArgs e) {
			FinishTokenUpdate();
		}

		private void radioButtonAtkinsonDithering_CheckedChanged(object sender, EventArgs e) {
			FinishTokenUpdate();
		}

		private void buttonAddColorPalette_Click(object sender, EventArgs e) {
			// The spinner limits bits per pixel to 1 through 12. Colours already in the list are
			// not added again.
			ColorBgra[] palette = DitherOps.GetColorPalette((int)numericUpDownBitsPerPixel.Value);
			foreach (ColorBgra c in palette) {
				if (!colorList.Contains(c))
					colorList.AddItem(c);
			}
			FinishTokenUpdate();
		}

        /**
         * Open a filename that uses Bgra values
         */
		public void ReadFromBgraFile(string filename) {
			if (filename == null || filename.Equals("")) {
				return;
			}
			try {
				TextReader tr = new StreamReader(filename);
				// The first line is the "bgra" format marker and carries no colour.
				string line = tr.ReadLine();//Read format line but ignore it
				while ((line = tr.ReadLine()) != null) {
					if (line.Equals(""))
						break;
					char[] splitter = { ' ' };
					line = line.Trim();
					// Values must be separated by single spaces in B G R A order. A double space
					// makes an empty field, which fails to parse. Fewer than four fields raise the
					// integer-format error, and fields after the fourth are ignored.
					string[] colorSplit = line.Split(splitter);
					int blue;
					int green;
					int red;
					int alpha;
					try {
						blue = int.Parse(colorSplit[0]);
						green = int.Parse(colorSplit[1]);
						red = int.Parse(colorSplit[2]);
						alpha = int.Parse(colorSplit[3]);
					} catch (Exception) {
						throw new Exception(openErrorDescriptionInt);
					}
					if (blue < 0 || blue > 255 ||
						green < 0 || green > 255 ||
						red < 0 || red > 255 ||
						alpha < 0 || alpha > 255) {
						throw new Exception(openErrorDescriptionValues);
					}
					AddColor(ColorBgra.FromBgraClamped(blue, green, red, alpha));
				}
				tr.Close();
			} catch (Exception e) {
				MessageBox.Show(e.Message, openErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			CheckCanSave();
		}

		/**
		 * Write a filename in Bgra format
		 **/
		public void WriteToBgraFile(string filename) {
			try {
				TextWriter writer = new StreamWriter(filename);
				// This marker on the first line is what makes ReadFromFile choose
				// ReadFromBgraFile.
				writer.WriteLine(@"bgra");
                ColorBgra[] colors = colorList.GetItems();
                for (int i = 0; i < colors.Length; i++) {
					string line = colors[i].B + " " + colors[i].G + " " + colors[i].R + " " + colors[i].A;
					writer.WriteLine(line);
				}
				writer.Close();
			} catch (Exception) {
				MessageBox.Show(saveErrorDescription, saveErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void InitializeComponent() {
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonOpenFile = new System.Windows.Forms.Button();
			this.buttonSaveFile = new System.Windows.Forms.Button();
			this.buttonSortList = new System.Windows.Forms.Button();
			this.buttonClearList = new System.Windows.Forms.Button();
			this.buttonRandomColors = new System.Windows.Forms.Button();
			this.numericUpDownRandom = new System.Windows.Forms.NumericUpDown();
			this.checkBoxRandomAlpha = new System.Windows.Forms.CheckBox();
			this.buttonCleanList = new System.Windows.Forms.Button();
			this.groupBoxColorPicker = new System.Windows.Forms.GroupBox();
			this.groupBoxColorList = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBoxListOptions = new System.Windows.Forms.GroupBox();
			this.labelMoveColor = new System.Windows.Forms.Label();
			this.labelDeleteColor = new System.Windows.Forms.Label();
			this.labelSeeValues = new System.Windows.Forms.Label();
			this.groupBoxAddRandomColors = new System.Windows.Forms.GroupBox();
			this.labelAmount = new System.Windows.Forms.Label();
			this.groupBoxDithering = new System.Windows.Forms.GroupBox();
			this.radioButtonBayerDithering = new System.Windows.Forms.RadioButton();
			this.radioButtonFloydSteinbergDithering = new System.Windows.Forms.RadioButton();
			this.radioButtonClosestColorDithering = new System.Windows.Forms.RadioButton();
			this.groupBoxAddColorPalette = new System.Windows.Forms.GroupBox();
			this.buttonAddColorPalette = new System.Windows.Forms.Button();
			this.numericUpDownBitsPerPixel = new System.Windows.Forms.NumericUpDown();
			this.labelBitsPerPixel = new System.Windows.Forms.Label();
			this.groupBoxUserPalettes = new System.Windows.Forms.GroupBox();
			this.radioButtonAtkinsonDithering = new System.Windows.Forms.RadioButton();
			this.colorPicker = new DraleLia.Effects.SelectivePalette.ColorPicker();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRandom)).BeginInit();
			this.groupBoxColorPicker.SuspendLayout();
			this.groupBoxColorList.SuspendLayout();
			this.groupBoxListOptions.SuspendLayout();
			this.groupBoxAddRandomColors.SuspendLayout();
			this.groupBoxDithering.SuspendLayout();
			this.groupBoxAddColorPalette.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBitsPerPixel)).BeginInit();
			this.groupBoxUserPalettes.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(647, 429);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonOK.FlatStyle = FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(566, 429);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// buttonOpenFile
			// 
			this.buttonOpenFile.FlatStyle = FlatStyle.System;
			this.buttonOpenFile.Location = new System.Drawing.Point(6, 19);
			this.buttonOpenFile.Name = "buttonOpenFile";
			this.buttonOpenFile.Size = new System.Drawing.Size(75, 23);
			this.buttonOpenFile.TabIndex = 4;
			this.buttonOpenFile.Text = "Open Palette";
			this.buttonOpenFile.UseVisualStyleBackColor = true;
			this.buttonOpenFile.Click += new EventHandler(this.buttonOpenFile_Click);
			// 
			// buttonSaveFile
			// 
			this.buttonSaveFile.FlatStyle = FlatStyle.System;
			this.buttonSaveFile.Location = new System.Drawing.Point(87, 19);
			this.buttonSaveFile.Name = "buttonSaveFile";
			this.buttonSaveFile.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveFile.TabIndex = 6;
			this.buttonSaveFile.Text = "Save Palette";
			this.buttonSaveFile.UseVisualStyleBackColor = true;
			this.buttonSaveFile.Click += new EventHandler(this.buttonSaveFile_Click);
			// 
			// buttonSortList
			// 
			this.buttonSortList.FlatStyle = FlatStyle.System;
			this.buttonSortList.Location = new System.Drawing.Point(6, 19);
			this.buttonSortList.Name = "buttonSortList";
			this.buttonSortList.Size = new System.Drawing.Size(75, 23);
			this.buttonSortList.TabIndex = 10;
			this.buttonSortList.Text = "Sort List";
			this.buttonSortList.UseVisualStyleBackColor = true;
			this.buttonSortList.Click += new EventHandler(this.buttonSort_Click);
			// 
			// buttonClearList
			// 
			this.buttonClearList.FlatStyle = FlatStyle.System;
			this.buttonClearList.Location = new System.Drawing.Point(168, 19);
			this.buttonClearList.Name = "buttonClearList";
			this.buttonClearList.Size = new System.Drawing.Size(75, 23);
			this.buttonClearList.TabIndex = 11;
			this.buttonClearList.Text = "Clear List";
			this.buttonClearList.UseVisualStyleBackColor = true;
			this.buttonClearList.Click += new EventHandler(this.buttonClear_Click);
			// 
			// buttonRandomColors
			// 
			this.buttonRandomColors.FlatStyle = FlatStyle.System;
			this.buttonRandomColors.Location = new System.Drawing.Point(168, 19);
			this.buttonRandomColors.Name = "buttonRandomColors";
			this.buttonRandomColors.Size = new System.Drawing.Size(75, 23);
			this.buttonRandomColors.TabIndex = 13;
			this.buttonRandomColors.Text = "Add Colors";
			this.buttonRandomColors.UseVisualStyleBackColor = true;
			this.buttonRandomColors.Click += new EventHandler(this.buttonRandom_Click);
			// 
			// numericUpDownRandom
			// 
			this.numericUpDownRandom.Location = new System.Drawing.Point(87, 22);
			this.numericUpDownRandom.Name = "numericUpDownRandom";
			this.numericUpDownRandom.Size = new System.Drawing.Size(75, 20);
			this.numericUpDownRandom.TabIndex = 14;
			this.numericUpDownRandom.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownRandom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// checkBoxRandomAlpha
			// 
			this.checkBoxRandomAlpha.AutoSize = true;
			this.checkBoxRandomAlpha.Location = new System.Drawing.Point(9, 47);
			this.checkBoxRandomAlpha.Name = "checkBoxRandomAlpha";
			this.checkBoxRandomAlpha.Size = new System.Drawing.Size(96, 17);
			this.checkBoxRandomAlpha.TabIndex = 18;
			this.checkBoxRandomAlpha.Text = "Random Alpha";
			this.checkBoxRandomAlpha.UseVisualStyleBackColor = true;
			this.checkBoxRandomAlpha.CheckedChanged += new EventHandler(this.checkBoxRandomAlpha_CheckedChanged);
			// 
			// buttonCleanList
			// 
			this.buttonCleanList.FlatStyle = FlatStyle.System;
			this.buttonCleanList.Location = new System.Drawing.Point(87, 19);
			this.buttonCleanList.Name = "buttonCleanList";
			this.buttonCleanList.Size = new System.Drawing.Size(75, 23);
			this.buttonCleanList.TabIndex = 20;
			this.buttonCleanList.Text = "Clean List";
			this.buttonCleanList.UseVisualStyleBackColor = true;
			this.buttonCleanList.Click += new EventHandler(this.buttonDeleteUnused_Click);
			// 
			// groupBoxColorPicker
			// 
			this.groupBoxColorPicker.Controls.Add(this.colorPicker);
			this.groupBoxColorPicker.Location = new System.Drawing.Point(13, 13);
			this.groupBoxColorPicker.Name = "groupBoxColorPicker";
			this.groupBoxColorPicker.Size = new System.Drawing.Size(170, 422);
			this.groupBoxColorPicker.TabIndex = 22;
			this.groupBoxColorPicker.TabStop = false;
			this.groupBoxColorPicker.Text = "Color Picker";
			// 
			// groupBoxColorList
			// 
			this.groupBoxColorList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.groupBoxColorList.Controls.Add(this.panel1);
			this.groupBoxColorList.Location = new System.Drawing.Point(189, 13);
			this.groupBoxColorList.Name = "groupBoxColorList";
			this.groupBoxColorList.Size = new System.Drawing.Size(278, 422);
			this.groupBoxColorList.TabIndex = 23;
			this.groupBoxColorList.TabStop = false;
			this.groupBoxColorList.Text = "Color List";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.panel1.Location = new System.Drawing.Point(6, 19);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(266, 397);
			this.panel1.TabIndex = 0;
			// 
			// groupBoxListOptions
			// 
			this.groupBoxListOptions.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.groupBoxListOptions.Controls.Add(this.labelMoveColor);
			this.groupBoxListOptions.Controls.Add(this.labelDeleteColor);
			this.groupBoxListOptions.Controls.Add(this.labelSeeValues);
			this.groupBoxListOptions.Controls.Add(this.buttonSortList);
			this.groupBoxListOptions.Controls.Add(this.buttonClearList);
			this.groupBoxListOptions.Controls.Add(this.buttonCleanList);
			this.groupBoxListOptions.Location = new System.Drawing.Point(473, 13);
			this.groupBoxListOptions.Name = "groupBoxListOptions";
			this.groupBoxListOptions.Size = new System.Drawing.Size(249, 107);
			this.groupBoxListOptions.TabIndex = 24;
			this.groupBoxListOptions.TabStop = false;
			this.groupBoxListOptions.Text = "List Options";
			// 
			// labelMoveColor
			// 
			this.labelMoveColor.AutoSize = true;
			this.labelMoveColor.Location = new System.Drawing.Point(6, 86);
			this.labelMoveColor.Margin = new Padding(3);
			this.labelMoveColor.Name = "labelMoveColor";
			this.labelMoveColor.Size = new System.Drawing.Size(203, 13);
			this.labelMoveColor.TabIndex = 23;
			this.labelMoveColor.Text = "Left click and drag a box to move a color.";
			// 
			// labelDeleteColor
			// 
			this.labelDeleteColor.AutoSize = true;
			this.labelDeleteColor.Location = new System.Drawing.Point(6, 67);
			this.labelDeleteColor.Margin = new Padding(3);
			this.labelDeleteColor.Name = "labelDeleteColor";
			this.labelDeleteColor.Size = new System.Drawing.Size(186, 13);
			this.labelDeleteColor.TabIndex = 22;
			this.labelDeleteColor.Text = "Double click a box to delete the color.";
			// 
			// labelSeeValues
			// 
			this.labelSeeValues.AutoSize = true;
			this.labelSeeValues.Location = new System.Drawing.Point(6, 48);
			this.labelSeeValues.Margin = new Padding(3);
			this.labelSeeValues.Name = "labelSeeValues";
			this.labelSeeValues.Size = new System.Drawing.Size(187, 13);
			this.labelSeeValues.TabIndex = 21;
			this.labelSeeValues.Text = "Left click a box to see its color values.";
			// 
			// groupBoxAddRandomColors
			// 
			this.groupBoxAddRandomColors.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.groupBoxAddRandomColors.Controls.Add(this.labelAmount);
			this.groupBoxAddRandomColors.Controls.Add(this.buttonRandomColors);
			this.groupBoxAddRandomColors.Controls.Add(this.numericUpDownRandom);
			this.groupBoxAddRandomColors.Controls.Add(this.checkBoxRandomAlpha);
			this.groupBoxAddRandomColors.Location = new System.Drawing.Point(473, 126);
			this.groupBoxAddRandomColors.Name = "groupBoxAddRandomColors";
			this.groupBoxAddRandomColors.Size = new System.Drawing.Size(249, 70);
			this.groupBoxAddRandomColors.TabIndex = 25;
			this.groupBoxAddRandomColors.TabStop = false;
			this.groupBoxAddRandomColors.Text = "Add Random Colors";
			// 
			// labelAmount
			// 
			this.labelAmount.AutoSize = true;
			this.labelAmount.Location = new System.Drawing.Point(6, 24);
			this.labelAmount.Name = "labelAmount";
			this.labelAmount.Size = new System.Drawing.Size(79, 13);
			this.labelAmount.TabIndex = 19;
			this.labelAmount.Text = "Amount to add:";
			// 
			// groupBoxDithering
			// 
			this.groupBoxDithering.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.groupBoxDithering.Controls.Add(this.radioButtonAtkinsonDithering);
			this.groupBoxDithering.Controls.Add(this.radioButtonBayerDithering);
			this.groupBoxDithering.Controls.Add(this.radioButtonFloydSteinbergDithering);
			this.groupBoxDithering.Controls.Add(this.radioButtonClosestColorDithering);
			this.groupBoxDithering.Location = new System.Drawing.Point(473, 254);
			this.groupBoxDithering.Name = "groupBoxDithering";
			this.groupBoxDithering.Size = new System.Drawing.Size(249, 114);
			this.groupBoxDithering.TabIndex = 26;
			this.groupBoxDithering.TabStop = false;
			this.groupBoxDithering.Text = "Dithering Method";
			// 
			// radioButtonBayerDithering
			// 
			this.radioButtonBayerDithering.AutoSize = true;
			this.radioButtonBayerDithering.Location = new System.Drawing.Point(9, 42);
			this.radioButtonBayerDithering.Name = "radioButtonBayerDithering";
			this.radioButtonBayerDithering.Size = new System.Drawing.Size(52, 17);
			this.radioButtonBayerDithering.TabIndex = 2;
			this.radioButtonBayerDithering.Text = "Bayer";
			this.radioButtonBayerDithering.UseVisualStyleBackColor = true;
			this.radioButtonBayerDithering.CheckedChanged += new EventHandler(this.radioButtonBayerDithering_CheckedChanged);
			// 
			// radioButtonFloydSteinbergDithering
			// 
			this.radioButtonFloydSteinbergDithering.AutoSize = true;
			this.radioButtonFloydSteinbergDithering.Location = new System.Drawing.Point(9, 65);
			this.radioButtonFloydSteinbergDithering.Name = "radioButtonFloydSteinbergDithering";
			this.radioButtonFloydSteinbergDithering.Size = new System.Drawing.Size(98, 17);
			this.radioButtonFloydSteinbergDithering.TabIndex = 1;
			this.radioButtonFloydSteinbergDithering.Text = "Floyd-Steinberg";
			this.radioButtonFloydSteinbergDithering.UseVisualStyleBackColor = true;
			this.radioButtonFloydSteinbergDithering.CheckedChanged += new EventHandler(this.radioButtonFloydSteinbergDithering_CheckedChanged);
			// 
			// radioButtonClosestColorDithering
			// 
			this.radioButtonClosestColorDithering.AutoSize = true;
			this.radioButtonClosestColorDithering.Checked = true;
			this.radioButtonClosestColorDithering.Location = new System.Drawing.Point(9, 19);
			this.radioButtonClosestColorDithering.Name = "radioButtonClosestColorDithering";
			this.radioButtonClosestColorDithering.Size = new System.Drawing.Size(72, 17);
			this.radioButtonClosestColorDithering.TabIndex = 0;
			this.radioButtonClosestColorDithering.TabStop = true;
			this.radioButtonClosestColorDithering.Text = "Threshold";
			this.radioButtonClosestColorDithering.UseVisualStyleBackColor = true;
			this.radioButtonClosestColorDithering.CheckedChanged += new EventHandler(this.radioButtonNoDithering_CheckedChanged);
			// 
			// groupBoxAddColorPalette
			// 
			this.groupBoxAddColorPalette.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.groupBoxAddColorPalette.Controls.Add(this.buttonAddColorPalette);
			this.groupBoxAddColorPalette.Controls.Add(this.numericUpDownBitsPerPixel);
			this.groupBoxAddColorPalette.Controls.Add(this.labelBitsPerPixel);
			this.groupBoxAddColorPalette.Location = new System.Drawing.Point(473, 202);
			this.groupBoxAddColorPalette.Name = "groupBoxAddColorPalette";
			this.groupBoxAddColorPalette.Size = new System.Drawing.Size(249, 46);
			this.groupBoxAddColorPalette.TabIndex = 27;
			this.groupBoxAddColorPalette.TabStop = false;
			this.groupBoxAddColorPalette.Text = "Add Color Palette";
			// 
			// buttonAddColorPalette
			// 
			this.buttonAddColorPalette.FlatStyle = FlatStyle.System;
			this.buttonAddColorPalette.Location = new System.Drawing.Point(168, 16);
			this.buttonAddColorPalette.Name = "buttonAddColorPalette";
			this.buttonAddColorPalette.Size = new System.Drawing.Size(75, 23);
			this.buttonAddColorPalette.TabIndex = 20;
			this.buttonAddColorPalette.Text = "Add Colors";
			this.buttonAddColorPalette.UseVisualStyleBackColor = true;
			this.buttonAddColorPalette.Click += new EventHandler(this.buttonAddColorPalette_Click);
			// 
			// numericUpDownBitsPerPixel
			// 
			this.numericUpDownBitsPerPixel.Location = new System.Drawing.Point(87, 19);
			this.numericUpDownBitsPerPixel.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numericUpDownBitsPerPixel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownBitsPerPixel.Name = "numericUpDownBitsPerPixel";
			this.numericUpDownBitsPerPixel.Size = new System.Drawing.Size(75, 20);
			this.numericUpDownBitsPerPixel.TabIndex = 20;
			this.numericUpDownBitsPerPixel.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownBitsPerPixel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelBitsPerPixel
			// 
			this.labelBitsPerPixel.AutoSize = true;
			this.labelBitsPerPixel.Location = new System.Drawing.Point(6, 21);
			this.labelBitsPerPixel.Name = "labelBitsPerPixel";
			this.labelBitsPerPixel.Size = new System.Drawing.Size(69, 13);
			this.labelBitsPerPixel.TabIndex = 0;
			this.labelBitsPerPixel.Text = "Bits per pixel:";
			// 
			// groupBoxUserPalettes
			// 
			this.groupBoxUserPalettes.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.groupBoxUserPalettes.Controls.Add(this.buttonOpenFile);
			this.groupBoxUserPalettes.Controls.Add(this.buttonSaveFile);
			this.groupBoxUserPalettes.Location = new System.Drawing.Point(473, 374);
			this.groupBoxUserPalettes.Name = "groupBoxUserPalettes";
			this.groupBoxUserPalettes.Size = new System.Drawing.Size(249, 49);
			this.groupBoxUserPalettes.TabIndex = 27;
			this.groupBoxUserPalettes.TabStop = false;
			this.groupBoxUserPalettes.Text = "User Palettes";
			// 
			// radioButtonAtkinsonDithering
			// 
			this.radioButtonAtkinsonDithering.AutoSize = true;
			this.radioButtonAtkinsonDithering.Location = new System.Drawing.Point(9, 88);
			this.radioButtonAtkinsonDithering.Name = "radioButtonAtkinsonDithering";
			this.radioButtonAtkinsonDithering.Size = new System.Drawing.Size(66, 17);
			this.radioButtonAtkinsonDithering.TabIndex = 3;
			this.radioButtonAtkinsonDithering.Text = "Atkinson";
			this.radioButtonAtkinsonDithering.UseVisualStyleBackColor = true;
			this.radioButtonAtkinsonDithering.CheckedChanged += new EventHandler(this.radioButtonAtkinsonDithering_CheckedChanged);
			// 
			// colorPicker
			// 
			this.colorPicker.Color = System.Drawing.Color.FromArgb(255, 255, 255);
			this.colorPicker.Location = new System.Drawing.Point(6, 19);
			this.colorPicker.Name = "colorPicker";
			this.colorPicker.Size = new System.Drawing.Size(157, 398);
			this.colorPicker.TabIndex = 17;
			this.colorPicker.AddColorButtonClicked += new EventHandler(this.colorPicker_AddColorButtonClicked);
			// 
			// SelectivePaletteConfigDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(734, 464);
			this.Controls.Add(this.groupBoxUserPalettes);
			this.Controls.Add(this.groupBoxDithering);
			this.Controls.Add(this.groupBoxAddColorPalette);
			this.Controls.Add(this.groupBoxAddRandomColors);
			this.Controls.Add(this.groupBoxListOptions);
			this.Controls.Add(this.groupBoxColorList);
			this.Controls.Add(this.groupBoxColorPicker);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximumSize = new System.Drawing.Size(1920, 500);
			this.MinimumSize = new System.Drawing.Size(750, 500);
			this.Name = "SelectivePaletteConfigDialog";
			this.ShowInTaskbar = false;
			this.Text = "Selective Palette";
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.groupBoxColorPicker, 0);
			this.Controls.SetChildIndex(this.groupBoxColorList, 0);
			this.Controls.SetChildIndex(this.groupBoxListOptions, 0);
			this.Controls.SetChildIndex(this.groupBoxAddRandomColors, 0);
			this.Controls.SetChildIndex(this.groupBoxAddColorPalette, 0);
			this.Controls.SetChildIndex(this.groupBoxDithering, 0);
			this.Controls.SetChildIndex(this.groupBoxUserPalettes, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRandom)).EndInit();
			this.groupBoxColorPicker.ResumeLayout(false);
			this.groupBoxColorList.ResumeLayout(false);
			this.groupBoxListOptions.ResumeLayout(false);
			this.groupBoxListOptions.PerformLayout();
			this.groupBoxAddRandomColors.ResumeLayout(false);
			this.groupBoxAddRandomColors.PerformLayout();
			this.groupBoxDithering.ResumeLayout(false);
			this.groupBoxDithering.PerformLayout();
			this.groupBoxAddColorPalette.ResumeLayout(false);
			this.groupBoxAddColorPalette.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBitsPerPixel)).EndInit();
			this.groupBoxUserPalettes.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
