using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraleLia.Common.Drawing;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Lets the user pick a colour as four shares from 0 to 100 each. Every slider is shaded to
    /// show what moving that slider alone would give.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("ColorChanged")]
    public class ColorCMYKControl : UserControl
    {
        private ColorCMYK colorCMYK;
        /// <summary>
        /// Set while UpdateSliderValues writes the sliders, so their ValueChanged handlers do not
        /// write the values back or raise ColorChanged once per slider.
        /// </summary>
        private bool ignore;

        private ColorSliderCombo yellowSlider;
        private ColorSliderCombo magentaSlider;
        private ColorSliderCombo cyanSlider;
        private Label cyanLabel;
        private Label magentaLabel;
        private Label yellowLabel;
        private ColorSliderCombo keySlider;
        private Label keyLabel;
        private IContainer components;

        public ColorCMYKControl()
        {
            this.InitializeComponent();
        }

        public ColorCMYK ColorCMYK
        {
            get { return this.colorCMYK; }
            set
            {
                // An equal value changes nothing and raises no event. Sliders get their values
                // before their gradients are rebuilt, and ColorChanged is raised once at the end.
                if (this.colorCMYK != value)
                {
                    this.colorCMYK = value;
                    this.UpdateSliderValues();
                    this.UpdateSliderColors();
                    this.OnColorChanged();
                }
            }
        }

        public event EventHandler ColorChanged;

        protected virtual void OnColorChanged()
        {
            EventHandler handler = this.ColorChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each slider runs from its channel at 0 to its channel at 100, with the other three held
        /// at the current values. With M=50, Y=0 and K=0, the cyan bar goes from (0,50,0,0) to
        /// (100,50,0,0). Call this again after any channel changes.
        /// </summary>
        private void UpdateSliderColors()
        {
            this.cyanSlider.MaxColor = new ColorCMYK(100, this.colorCMYK.Magenta, this.colorCMYK.Yellow, this.colorCMYK.Key).ToColor();
            this.cyanSlider.MinColor = new ColorCMYK(0, this.colorCMYK.Magenta, this.colorCMYK.Yellow, this.colorCMYK.Key).ToColor();
            this.magentaSlider.MaxColor = new ColorCMYK(this.colorCMYK.Cyan, 100, this.colorCMYK.Yellow, this.colorCMYK.Key).ToColor();
            this.magentaSlider.MinColor = new ColorCMYK(this.colorCMYK.Cyan, 0, this.colorCMYK.Yellow, this.colorCMYK.Key).ToColor();
            this.yellowSlider.MaxColor = new ColorCMYK(this.colorCMYK.Cyan, this.colorCMYK.Magenta, 100, this.colorCMYK.Key).ToColor();
            this.yellowSlider.MinColor = new ColorCMYK(this.colorCMYK.Cyan, this.colorCMYK.Magenta, 0, this.colorCMYK.Key).ToColor();
            this.keySlider.MaxColor = new ColorCMYK(this.colorCMYK.Cyan, this.colorCMYK.Magenta, this.colorCMYK.Yellow, 100).ToColor();
            this.keySlider.MinColor = new ColorCMYK(this.colorCMYK.Cyan, this.colorCMYK.Magenta, this.colorCMYK.Yellow, 0).ToColor();
        }

        private void UpdateSliderValues()
        {
            this.ignore = true;
            this.cyanSlider.Value = this.colorCMYK.Cyan;
            this.magentaSlider.Value = this.colorCMYK.Magenta;
            this.yellowSlider.Value = this.colorCMYK.Yellow;
            this.keySlider.Value = this.colorCMYK.Key;
            this.ignore = false;
        }

        /// <summary>
        /// Changes one channel from the slider and re-shades all four bars. It is raised on every
        /// slider move, with no equality check, unlike the ColorCMYK setter.
        /// </summary>
        private void CyanSliderChanged(object sender, EventArgs e)
        {
            if (!this.ignore)
            {
                this.colorCMYK.Cyan = this.cyanSlider.Value;
                this.UpdateSliderColors();
                this.OnColorChanged();
            }
        }

        private void MagentaSliderChanged(object sender, EventArgs e)
        {
            if (!this.ignore)
            {
                this.colorCMYK.Magenta = this.magentaSlider.Value;
                this.UpdateSliderColors();
                this.OnColorChanged();
            }
        }

        private void YellowSliderChanged(object sender, EventArgs e)
        {
            if (!this.ignore)
            {
                this.colorCMYK.Yellow = this.yellowSlider.Value;
                this.UpdateSliderColors();
                this.OnColorChanged();
            }
        }

        private void KeySliderChanged(object sender, EventArgs e)
        {
            if (!this.ignore)
            {
                this.colorCMYK.Key = this.keySlider.Value;
                this.UpdateSliderColors();
                this.OnColorChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.yellowSlider = new ColorSliderCombo();
            this.magentaSlider = new ColorSliderCombo();
            this.cyanSlider = new ColorSliderCombo();
            this.cyanLabel = new Label();
            this.magentaLabel = new Label();
            this.yellowLabel = new Label();
            this.keySlider = new ColorSliderCombo();
            this.keyLabel = new Label();
            this.SuspendLayout();
            // 
            // yellowSlider
            // 
            this.yellowSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.yellowSlider.GradientType = GradientType.Normal;
            this.yellowSlider.Increment = 15;
            this.yellowSlider.Location = new Point(26, 52);
            this.yellowSlider.MaxColor = Color.Yellow;
            this.yellowSlider.Maximum = 100;
            this.yellowSlider.MinColor = Color.White;
            this.yellowSlider.Minimum = 0;
            this.yellowSlider.Name = "yellowSlider";
            this.yellowSlider.Size = new Size(191, 20);
            this.yellowSlider.TabIndex = 40;
            this.yellowSlider.Value = 0;
            this.yellowSlider.ValueChanged += new EventHandler(this.YellowSliderChanged);
            // 
            // magentaSlider
            // 
            this.magentaSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.magentaSlider.GradientType = GradientType.Normal;
            this.magentaSlider.Increment = 15;
            this.magentaSlider.Location = new Point(26, 26);
            this.magentaSlider.MaxColor = Color.Magenta;
            this.magentaSlider.Maximum = 100;
            this.magentaSlider.MinColor = Color.White;
            this.magentaSlider.Minimum = 0;
            this.magentaSlider.Name = "magentaSlider";
            this.magentaSlider.Size = new Size(191, 20);
            this.magentaSlider.TabIndex = 39;
            this.magentaSlider.Value = 0;
            this.magentaSlider.ValueChanged += new EventHandler(this.MagentaSliderChanged);
            // 
            // cyanSlider
            // 
            this.cyanSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cyanSlider.GradientType = GradientType.Normal;
            this.cyanSlider.Increment = 15;
            this.cyanSlider.Location = new Point(26, 0);
            this.cyanSlider.MaxColor = Color.Cyan;
            this.cyanSlider.Maximum = 100;
            this.cyanSlider.MinColor = Color.White;
            this.cyanSlider.Minimum = 0;
            this.cyanSlider.Name = "cyanSlider";
            this.cyanSlider.Size = new Size(191, 20);
            this.cyanSlider.TabIndex = 38;
            this.cyanSlider.Value = 0;
            this.cyanSlider.ValueChanged += new EventHandler(this.CyanSliderChanged);
            // 
            // cyanLabel
            // 
            this.cyanLabel.AutoSize = true;
            this.cyanLabel.Location = new Point(2, 2);
            this.cyanLabel.Name = "cyanLabel";
            this.cyanLabel.Size = new Size(17, 13);
            this.cyanLabel.TabIndex = 37;
            this.cyanLabel.Text = "C:";
            // 
            // magentaLabel
            // 
            this.magentaLabel.AutoSize = true;
            this.magentaLabel.Location = new Point(2, 28);
            this.magentaLabel.Name = "magentaLabel";
            this.magentaLabel.Size = new Size(19, 13);
            this.magentaLabel.TabIndex = 36;
            this.magentaLabel.Text = "M:";
            // 
            // yellowLabel
            // 
            this.yellowLabel.AutoSize = true;
            this.yellowLabel.Location = new Point(3, 54);
            this.yellowLabel.Name = "yellowLabel";
            this.yellowLabel.Size = new Size(17, 13);
            this.yellowLabel.TabIndex = 35;
            this.yellowLabel.Text = "Y:";
            // 
            // keySlider
            // 
            this.keySlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.keySlider.GradientType = GradientType.Normal;
            this.keySlider.Increment = 15;
            this.keySlider.Location = new Point(26, 78);
            this.keySlider.MaxColor = Color.Black;
            this.keySlider.Maximum = 100;
            this.keySlider.MinColor = Color.White;
            this.keySlider.Minimum = 0;
            this.keySlider.Name = "keySlider";
            this.keySlider.Size = new Size(191, 20);
            this.keySlider.TabIndex = 42;
            this.keySlider.Value = 0;
            this.keySlider.ValueChanged += new EventHandler(this.KeySliderChanged);
            // 
            // keyLabel
            // 
            this.keyLabel.AutoSize = true;
            this.keyLabel.Location = new Point(3, 80);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new Size(17, 13);
            this.keyLabel.TabIndex = 41;
            this.keyLabel.Text = "K:";
            // 
            // ColorCMYKControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.keySlider);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.yellowSlider);
            this.Controls.Add(this.magentaSlider);
            this.Controls.Add(this.cyanSlider);
            this.Controls.Add(this.cyanLabel);
            this.Controls.Add(this.magentaLabel);
            this.Controls.Add(this.yellowLabel);
            this.Name = "ColorCMYKControl";
            this.Size = new Size(218, 98);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
