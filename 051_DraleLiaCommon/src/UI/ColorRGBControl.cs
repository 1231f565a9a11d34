using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DraleLia.Common.Drawing;

namespace DraleLia.Common.UI
{
    [DefaultEvent("ColorChanged")]
    [ToolboxItem(true)]
    public class ColorRGBControl : UserControl
    {
        private ColorSliderCombo blueSlider;
        private ColorSliderCombo greenSlider;
        private ColorSliderCombo redSlider;
        private Label redLabel;
        private Label greenLabel;
        private Label blueLabel;
        private IContainer components;

        public ColorRGBControl()
        {
            InitializeComponent();
        }

        bool ignore = false;
        /// <summary>
        /// Setting a new color moves the sliders, recolors their tracks and raises ColorChanged
        /// once.
        /// </summary>
        public ColorRGB ColorRGB
        {
            get
            {
                return colorRGB;
            }
            set
            {
                if (colorRGB != value)
                {
                    colorRGB = value;
                    UpdateSliderValues();
                    UpdateSliderColors();
                    OnColorChanged();
                }
            }
        }

        ColorRGB colorRGB;

        public event EventHandler ColorChanged;
        protected virtual void OnColorChanged()
        {
            if (ColorChanged != null)
                ColorChanged(this, EventArgs.Empty);
        }

        private void UpdateSliderColors()
        {
            // Each track runs from its channel at 0 to 255 with the other two channels held, so it
            // previews the color a drag would give. All six colors are opaque, so no checker
            // backdrop is drawn.
            redSlider.MaxColor = Color.FromArgb(255, colorRGB.Green, colorRGB.Blue);
            redSlider.MinColor = Color.FromArgb(0, colorRGB.Green, colorRGB.Blue);
            greenSlider.MaxColor = Color.FromArgb(colorRGB.Red, 255, colorRGB.Blue);
            greenSlider.MinColor = Color.FromArgb(colorRGB.Red, 0, colorRGB.Blue);
            blueSlider.MaxColor = Color.FromArgb(colorRGB.Red, colorRGB.Green, 255);
            blueSlider.MinColor = Color.FromArgb(colorRGB.Red, colorRGB.Green, 0);
        }

        private void UpdateSliderValues()
        {
            // While set, the slider handlers skip their work, so loading the three values does not
            // raise ColorChanged three times or rewrite colorRGB one channel at a time.
            ignore = true;
            redSlider.Value = colorRGB.Red;
            greenSlider.Value = colorRGB.Green;
            blueSlider.Value = colorRGB.Blue;
            ignore = false;
        }

        private void RedSliderChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                // A drag changes one channel, then all three tracks are recolored because the
                // other two depend on it.
                colorRGB.Red = redSlider.Value;
                UpdateSliderColors();
                OnColorChanged();
            }
        }

        private void GreenSliderChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                colorRGB.Green = greenSlider.Value;
                UpdateSliderColors();
                OnColorChanged();
            }
        }

        private void BlueSliderChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                colorRGB.Blue = blueSlider.Value;
                UpdateSliderColors();
                OnColorChanged();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.blueSlider = new ColorSliderCombo();
            this.greenSlider = new ColorSliderCombo();
            this.redSlider = new ColorSliderCombo();
            this.redLabel = new System.Windows.Forms.Label();
            this.greenLabel = new System.Windows.Forms.Label();
            this.blueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // blueSlider
            // 
            this.blueSlider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.blueSlider.GradientType = GradientType.Normal;
            this.blueSlider.Increment = 15;
            this.blueSlider.Location = new System.Drawing.Point(27, 52);
            this.blueSlider.MaxColor = System.Drawing.Color.Blue;
            this.blueSlider.MinColor = System.Drawing.Color.Black;
            this.blueSlider.Name = "blueSlider";
            this.blueSlider.Minimum = 0;
            this.blueSlider.Maximum = 255;
            this.blueSlider.Size = new System.Drawing.Size(191, 20);
            this.blueSlider.TabIndex = 34;
            this.blueSlider.Value = 0;
            this.blueSlider.ValueChanged += new System.EventHandler(this.BlueSliderChanged);
            // 
            // greenSlider
            // 
            this.greenSlider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.greenSlider.GradientType = GradientType.Normal;
            this.greenSlider.Increment = 15;
            this.greenSlider.Location = new System.Drawing.Point(27, 26);
            this.greenSlider.MaxColor = System.Drawing.Color.Green;
            this.greenSlider.MinColor = System.Drawing.Color.Black;
            this.greenSlider.Name = "greenSlider";
            this.greenSlider.Minimum = 0;
            this.greenSlider.Maximum = 255;
            this.greenSlider.Size = new System.Drawing.Size(191, 20);
            this.greenSlider.TabIndex = 33;
            this.greenSlider.Value = 0;
            this.greenSlider.ValueChanged += new System.EventHandler(this.GreenSliderChanged);
            // 
            // redSlider
            // 
            this.redSlider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.redSlider.GradientType = GradientType.Normal;
            this.redSlider.Increment = 15;
            this.redSlider.Location = new System.Drawing.Point(27, 0);
            this.redSlider.MaxColor = System.Drawing.Color.Red;
            this.redSlider.MinColor = System.Drawing.Color.Black;
            this.redSlider.Name = "redSlider";
            this.redSlider.Minimum = 0;
            this.redSlider.Maximum = 255;
            this.redSlider.Size = new System.Drawing.Size(191, 20);
            this.redSlider.TabIndex = 32;
            this.redSlider.Value = 0;
            this.redSlider.ValueChanged += new System.EventHandler(this.RedSliderChanged);
            // 
            // redLabel
            // 
            this.redLabel.AutoSize = true;
            this.redLabel.Location = new System.Drawing.Point(3, 2);
            this.redLabel.Name = "redLabel";
            this.redLabel.Size = new System.Drawing.Size(18, 13);
            this.redLabel.TabIndex = 31;
            this.redLabel.Text = "R:";
            // 
            // greenLabel
            // 
            this.greenLabel.AutoSize = true;
            this.greenLabel.Location = new System.Drawing.Point(3, 28);
            this.greenLabel.Name = "greenLabel";
            this.greenLabel.Size = new System.Drawing.Size(18, 13);
            this.greenLabel.TabIndex = 30;
            this.greenLabel.Text = "G:";
            // 
            // blueLabel
            // 
            this.blueLabel.AutoSize = true;
            this.blueLabel.Location = new System.Drawing.Point(4, 54);
            this.blueLabel.Name = "blueLabel";
            this.blueLabel.Size = new System.Drawing.Size(17, 13);
            this.blueLabel.TabIndex = 29;
            this.blueLabel.Text = "B:";
            // 
            // ColorRGBControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.blueSlider);
            this.Controls.Add(this.greenSlider);
            this.Controls.Add(this.redSlider);
            this.Controls.Add(this.redLabel);
            this.Controls.Add(this.greenLabel);
            this.Controls.Add(this.blueLabel);
            this.Name = "ColorRgbControl";
            this.Size = new System.Drawing.Size(218, 72);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
