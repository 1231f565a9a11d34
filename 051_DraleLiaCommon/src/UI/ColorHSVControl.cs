namespace DraleLia.Common.UI {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DraleLia.Common.Drawing;

    [DefaultEvent("ColorChanged")]
    [ToolboxItem(true)]
    public class ColorHSVControl : UserControl {

        /// <summary>
        /// True while UpdateSliderValues fills the sliders. This keeps the slider handlers from
        /// writing back into colorHSV or raising ColorChanged once per slider.
        /// </summary>
        private bool ignore;
        private ColorSliderCombo valueSlider;
        private ColorSliderCombo saturationSlider;
        private ColorSliderCombo hueSlider;
        private System.Windows.Forms.Label hueLabel;
        private System.Windows.Forms.Label saturationLabel;
        private System.Windows.Forms.Label valueLabel;
        private System.ComponentModel.IContainer components;
        private ColorHSV colorHSV;

        public ColorHSVControl() {
            InitializeComponent();
        }

        public ColorHSV ColorHSV {
            get { return colorHSV; }
            // Assigning an equal colour does nothing and raises no event.
            set {
                if(colorHSV != value) {
                    colorHSV = value;
                    UpdateSliderValues();
                    UpdateSliderColors();
                    OnColorChanged();
                }
            }
        }

        public event EventHandler ColorChanged;
        protected virtual void OnColorChanged() {
            if(ColorChanged != null)
                ColorChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The saturation gradient runs from grey (S 0) to full colour at the current H and V. The
        /// value gradient runs from black (V 0) to full brightness at the current H and S.
        /// </summary>
        private void UpdateSliderColors() {
            saturationSlider.MinColor = new ColorHSV(colorHSV.Hue, 0, colorHSV.Value).ToColor();
            saturationSlider.MaxColor = new ColorHSV(colorHSV.Hue, 100, colorHSV.Value).ToColor();

            valueSlider.MaxColor = new ColorHSV(colorHSV.Hue, colorHSV.Saturation, 100).ToColor();
            valueSlider.MinColor = new ColorHSV(colorHSV.Hue, colorHSV.Saturation, 0).ToColor();
        }

        /// <summary>
        /// Setting the slider values raises their ValueChanged events, which the flag suppresses.
        /// </summary>
        private void UpdateSliderValues() {
            ignore = true;
            hueSlider.Value = colorHSV.Hue;
            saturationSlider.Value = colorHSV.Saturation;
            valueSlider.Value = colorHSV.Value;
            ignore = false;
        }

        /// <summary>
        /// The Hue setter clamps to 0..360, matching the slider's range.
        /// </summary>
        private void HueSliderChanged(object sender, EventArgs e) {
            if(!ignore) {
                colorHSV.Hue = hueSlider.Value;
                UpdateSliderColors();
                OnColorChanged();
            }
        }

        private void SaturationSliderChanged(object sender, EventArgs e) {
            if(!ignore) {
                colorHSV.Saturation = saturationSlider.Value;
                UpdateSliderColors();
                OnColorChanged();
            }
        }

        private void ValueSliderChanged(object sender, EventArgs e) {
            if(!ignore) {
                colorHSV.Value = valueSlider.Value;
                UpdateSliderColors();
                OnColorChanged();
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.hueLabel = new System.Windows.Forms.Label();
            this.saturationLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.valueSlider = new ColorSliderCombo();
            this.saturationSlider = new ColorSliderCombo();
            this.hueSlider = new ColorSliderCombo();
            this.SuspendLayout();
            // 
            // hueLabel
            // 
            this.hueLabel.AutoSize = true;
            this.hueLabel.Location = new System.Drawing.Point(3, 2);
            this.hueLabel.Name = "hueLabel";
            this.hueLabel.Size = new System.Drawing.Size(18, 13);
            this.hueLabel.TabIndex = 37;
            this.hueLabel.Text = "H:";
            // 
            // saturationLabel
            // 
            this.saturationLabel.AutoSize = true;
            this.saturationLabel.Location = new System.Drawing.Point(3, 28);
            this.saturationLabel.Name = "saturationLabel";
            this.saturationLabel.Size = new System.Drawing.Size(17, 13);
            this.saturationLabel.TabIndex = 36;
            this.saturationLabel.Text = "S:";
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(4, 54);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(17, 13);
            this.valueLabel.TabIndex = 35;
            this.valueLabel.Text = "V:";
            // 
            // valueSlider
            // 
            this.valueSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.valueSlider.GradientType = GradientType.Normal;
            this.valueSlider.Increment = 5;
            this.valueSlider.Location = new System.Drawing.Point(27, 52);
            this.valueSlider.MaxColor = System.Drawing.Color.White;
            this.valueSlider.MinColor = System.Drawing.Color.Black;
            this.valueSlider.Name = "valueSlider";
            this.valueSlider.Minimum = 0;
            this.valueSlider.Maximum = 100;
            this.valueSlider.Size = new System.Drawing.Size(191, 20);
            this.valueSlider.TabIndex = 40;
            this.valueSlider.Value = 0;
            this.valueSlider.ValueChanged += new System.EventHandler(this.ValueSliderChanged);
            // 
            // saturationSlider
            // 
            this.saturationSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.saturationSlider.GradientType = GradientType.Normal;
            this.saturationSlider.Increment = 5;
            this.saturationSlider.Location = new System.Drawing.Point(27, 26);
            this.saturationSlider.MaxColor = System.Drawing.Color.Black;
            this.saturationSlider.MinColor = System.Drawing.Color.Black;
            this.saturationSlider.Name = "saturationSlider";
            this.saturationSlider.Minimum = 0;
            this.saturationSlider.Maximum = 100;
            this.saturationSlider.Size = new System.Drawing.Size(191, 20);
            this.saturationSlider.TabIndex = 39;
            this.saturationSlider.Value = 0;
            this.saturationSlider.ValueChanged += new System.EventHandler(this.SaturationSliderChanged);
            // 
            // hueSlider
            // 
            this.hueSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hueSlider.GradientType = GradientType.Hue;
            this.hueSlider.Increment = 15;
            this.hueSlider.Location = new System.Drawing.Point(27, 0);
            this.hueSlider.MaxColor = System.Drawing.Color.Red;
            this.hueSlider.MinColor = System.Drawing.Color.Black;
            this.hueSlider.Name = "hueSlider";
            this.hueSlider.Minimum = 0;
            this.hueSlider.Maximum = 360;
            this.hueSlider.Size = new System.Drawing.Size(191, 20);
            this.hueSlider.TabIndex = 38;
            this.hueSlider.Value = 0;
            this.hueSlider.ValueChanged += new System.EventHandler(this.HueSliderChanged);
            // 
            // ColorHSVControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.valueSlider);
            this.Controls.Add(this.saturationSlider);
            this.Controls.Add(this.hueSlider);
            this.Controls.Add(this.hueLabel);
            this.Controls.Add(this.saturationLabel);
            this.Controls.Add(this.valueLabel);
            this.Name = "ColorHSVControl";
            this.Size = new System.Drawing.Size(218, 72);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
