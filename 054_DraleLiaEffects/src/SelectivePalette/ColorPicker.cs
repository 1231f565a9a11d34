using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using DraleLia.Resources;
using DraleLia.Common.Drawing;
using DraleLia.Common.UI;

namespace DraleLia.Effects.SelectivePalette
{
	/// <summary>
	/// Picks one colour with red, green, blue, alpha, hue, saturation and value sliders. The RGB
	/// and HSV sliders follow each other; Reset goes back to the colour last set by code.
	/// </summary>
	public class ColorPicker : UserControl
	{
		private ColorRectangle swatch;
		private ColorSliderCombo[] sliders;
		private Button buttonReset;
		private Button buttonAddColor;
		private Color resetColor = Color.White;
		private bool ignore;

		public ColorPicker() {
			InitializeComponent();
			ColorBgra = ColorBgra.White;
		}

		public event EventHandler AddColorButtonClicked;

		public Color Color {
			get { return ColorBgra.ToColor(); }
			set {
				// Only this setter moves the Reset target. Assigning ColorBgra directly, as Reset
				// itself does, leaves it alone.
				resetColor = value;
				ColorBgra = ColorBgra.FromColor(value);
			}
		}

		public ColorBgra ColorBgra {
			// Sliders 0 to 3 are R, G, B and A, but FromBgra takes blue first, hence the order 2,
			// 1, 0, 3.
			get { return ColorBgra.FromBgra((byte)sliders[2].Value, (byte)sliders[1].Value, (byte)sliders[0].Value, (byte)sliders[3].Value); }
			set {
				// ignore stops RgbChanged and HsvChanged from rewriting sliders while all of them
				// are being set.
				ignore = true;
				sliders[0].Value = value.R;
				sliders[1].Value = value.G;
				sliders[2].Value = value.B;
				sliders[3].Value = value.A;
				SyncHsvFromRgb();
				ignore = false;
			}
		}

		private void SyncHsvFromRgb() {
			ColorHSV hsv = ColorHSV.FromColor(ColorBgra.ToColor());
			sliders[4].Value = hsv.Hue;
			sliders[5].Value = hsv.Saturation;
			sliders[6].Value = hsv.Value;
			swatch.Color = ColorBgra.ToColor();
		}

		private void RgbChanged(object sender, EventArgs e) {
			if (!ignore) {
				ignore = true;
				SyncHsvFromRgb();
				ignore = false;
			}
		}

		private void HsvChanged(object sender, EventArgs e) {
			if (!ignore) {
				ignore = true;
				// Only R, G and B are rewritten from HSV, so the alpha slider keeps its value.
				Color c = new ColorHSV(sliders[4].Value, sliders[5].Value, sliders[6].Value).ToColor();
				sliders[0].Value = c.R;
				sliders[1].Value = c.G;
				sliders[2].Value = c.B;
				swatch.Color = ColorBgra.ToColor();
				ignore = false;
			}
		}

		/// <summary>
		/// Slider order is R, G, B, A, H, S, V. Hue runs 0-360, saturation and value 0-100, and the
		/// rest 0-255.
		/// </summary>
		private void InitializeComponent() {
			string[] labels = { "RedLabel", "GreenLabel", "BlueLabel", "AlphaLabel", "HueLabel", "SaturationLabel", "ValueLabel" };
			Color[] maxColors = { Color.Red, Color.Lime, Color.Blue, Color.Black, Color.Black, Color.Red, Color.White };
			this.SuspendLayout();
			this.swatch = new ColorRectangle();
			this.swatch.Location = new Point(0, 0);
			this.swatch.Size = new Size(157, 40);
			this.Controls.Add(this.swatch);
			this.sliders = new ColorSliderCombo[labels.Length];
			for (int i = 0; i < labels.Length; i++) {
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(0, 50 + i * 44);
				label.Text = PluginResources.GetString("Effects.SelectivePalette.ColorPicker." + labels[i]);
				ColorSliderCombo slider = new ColorSliderCombo();
				slider.Location = new Point(0, 66 + i * 44);
				slider.Size = new Size(157, 20);
				slider.Minimum = 0;
				slider.Maximum = i == 4 ? 360 : i > 4 ? 100 : 255;
				slider.Increment = 1;
				slider.GradientType = i == 4 ? GradientType.Hue : GradientType.Normal;
				slider.MinColor = Color.Black;
				slider.MaxColor = maxColors[i];
				slider.ValueChanged += i < 4 ? new EventHandler(RgbChanged) : new EventHandler(HsvChanged);
				this.sliders[i] = slider;
				this.Controls.Add(label);
				this.Controls.Add(slider);
			}
			this.buttonReset = new Button();
			this.buttonReset.Location = new Point(0, 372);
			this.buttonReset.Size = new Size(75, 23);
			this.buttonReset.Text = PluginResources.GetString("Effects.SelectivePalette.ColorPicker.ResetButton");
			this.buttonReset.Click += (s, e) => ColorBgra = ColorBgra.FromColor(resetColor);
			this.buttonAddColor = new Button();
			this.buttonAddColor.Location = new Point(82, 372);
			this.buttonAddColor.Size = new Size(75, 23);
			this.buttonAddColor.Text = PluginResources.GetString("Effects.SelectivePalette.ColorPicker.AddColorButton");
			this.buttonAddColor.Click += (s, e) => { if (AddColorButtonClicked != null) AddColorButtonClicked(this, EventArgs.Empty); };
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.buttonAddColor);
			this.Name = "ColorPicker";
			this.Size = new Size(157, 398);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
