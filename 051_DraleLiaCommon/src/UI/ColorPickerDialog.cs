using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DraleLia.Common.Drawing;
using PaintDotNet;
using DraleLia.Resources;
using Math = System.Math;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Dialog that keeps RGB (0–255), HSV (hue 0–360, saturation and value 0–100) and alpha in sync
    /// across the wheel, the sliders and the swatch. The chosen colour is read from the public
    /// fields after the dialog closes.
    /// </summary>
    public class ColorPickerDialog : Form
    {
        /// <summary>
        /// Set while the sliders are written from code. Every slider assignment raises
        /// ValueChanged, and without this flag each handler would recompute the colour and call
        /// UpdateColors again.
        /// </summary>
        private bool ignore;
        public int hue;
        public int saturation;
        private ColorWheel colorWheel;
        private ColorSliderCombo redSlider;
        private ColorRectangle colorRectangle;
        private ColorSliderCombo greenSlider;
        private ColorSliderCombo blueSlider;
        private ColorSliderCombo hueSlider;
        private ColorSliderCombo saturationSlider;
        private ColorSliderCombo valueSlider;
        private ColorSliderCombo alphaSlider;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Button buttonCancel;
        private Button buttonOK;
        private IContainer components;
        public int blue = 255;
        public int green = 255;
        public int red = 255;
        public int alpha = 255;
        public int value = 100;

        #region Constructor, Dispose

        public ColorPickerDialog()
        {
            InitializeComponent();
            Icon = PluginResources.GetIcon("ColorWheelIcon");
        }

        protected override void OnLoad(EventArgs e)
        {
            UpdateColors();
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Form Methods

        private void UpdateColors()
        {
            ignore = true;
            blueSlider.Value = blue;
            greenSlider.Value = green;
            redSlider.Value = red;
            alphaSlider.Value = alpha;
            hueSlider.Value = hue;
            saturationSlider.Value = saturation;
            valueSlider.Value = value;

            // Pure black forces the S and V sliders to 0. This holds even when the saturation
            // field still carries a value set from the HSV side.
            if (red == 0 && green == 0 && blue == 0)
            {
                saturationSlider.Value = 0;
                valueSlider.Value = 0;
            }
            alphaSlider.MinColor = Color.Transparent;
            alphaSlider.MaxColor = Color.FromArgb(red, green, blue);
            redSlider.MaxColor = Color.FromArgb(255, green, blue);
            redSlider.MinColor = Color.FromArgb(0, green, blue);
            greenSlider.MaxColor = Color.FromArgb(red, 255, blue);
            greenSlider.MinColor = Color.FromArgb(red, 0, blue);
            blueSlider.MaxColor = Color.FromArgb(red, green, 255);
            blueSlider.MinColor = Color.FromArgb(red, green, 0);
            // These gradients use the current hue, so the track shows where each slider position
            // would land.
            saturationSlider.MinColor = new ColorHSV(hue, 0, value).ToColor();
            saturationSlider.MaxColor = new ColorHSV(hue, 100, value).ToColor();
            valueSlider.MaxColor = new ColorHSV(hue, saturation, 100).ToColor();
            valueSlider.MinColor = new ColorHSV(hue, saturation, 0).ToColor();
            colorWheel.ColorHsv = new ColorHSV(hue, saturation, value);
            colorRectangle.Color = Color.FromArgb(alpha, red, green, blue);

            // With no saturation the hue is undefined. The hue slider is shown at 0 while the hue
            // field keeps its value. The saturation track is given a red end so it is not a flat
            // grey.
            if (saturation == 0)
            {
                hueSlider.Value = 0;
                saturationSlider.MaxColor = Color.Red;
            }

            // The slider handlers also clear the flag after this call, so it is already false by
            // then.
            ignore = false;
        }

        /// <summary>
        /// Converts RGB to HSV, truncating each result to an integer. Example: (255,128,0) gives
        /// max 1, delta 1 and h = 0.502 × 60 = 30.1, which yields hue 30, saturation 100, value
        /// 100.
        /// </summary>
        private void SyncHsvFromRgb()
        {
            double min, max, delta;
            double r = red / 255.0;
            double g = green / 255.0;
            double b = blue / 255.0;

            min = Math.Min(Math.Min(r, g), b);
            max = Math.Max(Math.Max(r, g), b);

            double h, s;

            double v = max;
            delta = max - min;

            // Black and greys have no hue, so both hue and saturation become 0.
            if (max == 0.0 || delta == 0.0)
            {
                s = 0.0;
                h = 0.0;
            }
            else
            {
                s = delta / max;

                if (r == max)
                {
                    h = (g - b) / delta;		// between yellow & magenta
                }
                else if (g == max)
                {
                    h = 2.0 + (b - r) / delta;	// between cyan & yellow
                }
                else
                {
                    h = 4.0 + (r - g) / delta;	// between magenta & cyan
                }
            }

            h *= 60.0;

            // When red is the maximum and blue exceeds green, h is negative. Example: (255,0,128)
            // gives -30.1 + 360 = 329.9, which truncates to hue 329.
            if (h < 0.0)
            {
                h += 360.0;
            }

            hue = (int)(h);
            saturation = (int)(s * 100.0);
            value = (int)(v * 100.0);
        }

        /// <summary>
        /// Taking the hue modulo 360 makes the slider maximum of 360 behave like 0.
        /// </summary>
        private void SyncRgbFromHsv()
        {
            double r = 0;
            double g = 0;
            double b = 0;
            double h = hue % 360.0;
            double s = saturation / 100.0;
            double v = value / 100.0;

            if (s == 0.0)
            {
                r = v;
                g = v;
                b = v;
            }
            else
            {
                // the color wheel has six sectors.
                double fSector = h / 60.0;                          // sector 0 to 5
                // A hue of 0–359 yields sectors 0–5. Any other sector hits the default case and
                // leaves r, g and b at 0.
                int iSector = (int)Math.Floor(fSector);     // integer part of h (0,1,2,3,4,5 or 6)
                double fPart = fSector - iSector;                   // fractional part of h (0 to 1)

                // Example: hue 30 with s = v = 1 gives sector 0, fPart 0.5, p = 0 and t = 0.5. The
                // result is (255,127,0), because the byte cast truncates.
                double p = v * (1.0 - s);
                double q = v * (1.0 - s * fPart);
                double t = v * (1.0 - s * (1 - fPart));

                switch (iSector)
                {
                    case 0:
                        r = v;
                        g = t;
                        b = p;
                        break;

                    case 1:
                        r = q;
                        g = v;
                        b = p;
                        break;

                    case 2:
                        r = p;
                        g = v;
                        b = t;
                        break;

                    case 3:
                        r = p;
                        g = q;
                        b = v;
                        break;

                    case 4:
                        r = t;
                        g = p;
                        b = v;
                        break;

                    case 5:
                        r = v;
                        g = p;
                        b = q;
                        break;

                    default:
                        break;
                }
            }

            blue = (byte)(b * 255);
            green = (byte)(g * 255);
            red = (byte)(r * 255);
        }

        #endregion

        #region Color Controls

        /// <summary>
        /// Only hue and saturation come from the wheel; value keeps its slider setting.
        /// UpdateColors sets and clears the ignore flag itself.
        /// </summary>
        private void ColorWheelChanged(object sender, EventArgs e)
        {
            if (ignore) return;

            hue = colorWheel.ColorHsv.Hue;
            saturation = colorWheel.ColorHsv.Saturation;
            SyncRgbFromHsv();
            UpdateColors();
        }

        private void RedSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;

            ignore = true;

            red = redSlider.Value;
            SyncHsvFromRgb();
            UpdateColors();

            ignore = false;
        }

        private void GreenSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;
            
            ignore = true;

            green = greenSlider.Value;
            SyncHsvFromRgb();
            UpdateColors();

            ignore = false;
        }

        private void BlueSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;

            ignore = true;

            blue = blueSlider.Value;
            SyncHsvFromRgb();
            UpdateColors();

            ignore = false;
        }

        private void HueSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;

            ignore = true;

            hue = hueSlider.Value;
            SyncRgbFromHsv();
            UpdateColors();

            ignore = false;
        }

        private void SaturationSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;

            ignore = true;

            saturation = saturationSlider.Value;
            SyncRgbFromHsv();
            UpdateColors();

            ignore = false;
        }

        private void ValueSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;

            ignore = true;

            value = valueSlider.Value;
            SyncRgbFromHsv();
            UpdateColors();

            ignore = false;
        }

        private void AlphaSliderChanged(object sender, EventArgs e)
        {
            if (ignore) return;
            
            ignore = true;

            // Alpha changes only the swatch. RGB, HSV and the other sliders' gradients stay as
            // they are.
            alpha = alphaSlider.Value;
            colorRectangle.Color = Color.FromArgb(alpha, red, green, blue);
            
            ignore = false;
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorPickerDialog));
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            buttonCancel = new Button();
            buttonOK = new Button();
            alphaSlider = new ColorSliderCombo();
            valueSlider = new ColorSliderCombo();
            saturationSlider = new ColorSliderCombo();
            hueSlider = new ColorSliderCombo();
            blueSlider = new ColorSliderCombo();
            greenSlider = new ColorSliderCombo();
            colorRectangle = new ColorRectangle();
            redSlider = new ColorSliderCombo();
            colorWheel = new ColorWheel();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(198, 14);
            label1.Name = "label1";
            label1.Size = new Size(18, 13);
            label1.TabIndex = 16;
            label1.Text = "R:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(198, 40);
            label2.Name = "label2";
            label2.Size = new Size(18, 13);
            label2.TabIndex = 17;
            label2.Text = "G:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(198, 66);
            label3.Name = "label3";
            label3.Size = new Size(17, 13);
            label3.TabIndex = 18;
            label3.Text = "B:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(198, 92);
            label4.Name = "label4";
            label4.Size = new Size(18, 13);
            label4.TabIndex = 19;
            label4.Text = "H:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(198, 118);
            label5.Name = "label5";
            label5.Size = new Size(17, 13);
            label5.TabIndex = 20;
            label5.Text = "S:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(198, 144);
            label6.Name = "label6";
            label6.Size = new Size(17, 13);
            label6.TabIndex = 21;
            label6.Text = "V:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(198, 169);
            label7.Name = "label7";
            label7.Size = new Size(17, 13);
            label7.TabIndex = 22;
            label7.Text = "A:";
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.FlatStyle = FlatStyle.System;
            buttonCancel.Location = new Point(336, 200);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 23;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.FlatStyle = FlatStyle.System;
            buttonOK.Location = new Point(255, 200);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 24;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // alphaSlider
            // 
            alphaSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            alphaSlider.GradientType = GradientType.Normal;
            alphaSlider.Increment = 15;
            alphaSlider.Location = new Point(222, 168);
            alphaSlider.MaxColor = Color.Black;
            alphaSlider.Maximum = 255;
            alphaSlider.MinColor = Color.Transparent;
            alphaSlider.Minimum = 0;
            alphaSlider.Name = "alphaSlider";
            alphaSlider.Size = new Size(189, 20);
            alphaSlider.TabIndex = 8;
            alphaSlider.Value = 0;
            alphaSlider.ValueChanged += AlphaSliderChanged;
            // 
            // valueSlider
            // 
            valueSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueSlider.GradientType = GradientType.Normal;
            valueSlider.Increment = 10;
            valueSlider.Location = new Point(222, 142);
            valueSlider.MaxColor = Color.White;
            valueSlider.Maximum = 100;
            valueSlider.MinColor = Color.Black;
            valueSlider.Minimum = 0;
            valueSlider.Name = "valueSlider";
            valueSlider.Size = new Size(189, 20);
            valueSlider.TabIndex = 7;
            valueSlider.Value = 0;
            valueSlider.ValueChanged += ValueSliderChanged;
            // 
            // saturationSlider
            // 
            saturationSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            saturationSlider.GradientType = GradientType.Normal;
            saturationSlider.Increment = 10;
            saturationSlider.Location = new Point(222, 116);
            saturationSlider.MaxColor = Color.Black;
            saturationSlider.Maximum = 100;
            saturationSlider.MinColor = Color.Black;
            saturationSlider.Minimum = 0;
            saturationSlider.Name = "saturationSlider";
            saturationSlider.Size = new Size(189, 20);
            saturationSlider.TabIndex = 6;
            saturationSlider.Value = 0;
            saturationSlider.ValueChanged += SaturationSliderChanged;
            // 
            // hueSlider
            // 
            hueSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            hueSlider.GradientType = GradientType.Hue;
            hueSlider.Increment = 15;
            hueSlider.Location = new Point(222, 90);
            hueSlider.MaxColor = Color.Black;
            hueSlider.Maximum = 360;
            hueSlider.MinColor = Color.White;
            hueSlider.Minimum = 0;
            hueSlider.Name = "hueSlider";
            hueSlider.Size = new Size(189, 20);
            hueSlider.TabIndex = 5;
            hueSlider.Value = 0;
            hueSlider.ValueChanged += HueSliderChanged;
            // 
            // blueSlider
            // 
            blueSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            blueSlider.GradientType = GradientType.Normal;
            blueSlider.Increment = 15;
            blueSlider.Location = new Point(222, 64);
            blueSlider.MaxColor = Color.Blue;
            blueSlider.Maximum = 255;
            blueSlider.MinColor = Color.Black;
            blueSlider.Minimum = 0;
            blueSlider.Name = "blueSlider";
            blueSlider.Size = new Size(189, 20);
            blueSlider.TabIndex = 4;
            blueSlider.Value = 0;
            blueSlider.ValueChanged += BlueSliderChanged;
            // 
            // greenSlider
            // 
            greenSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            greenSlider.GradientType = GradientType.Normal;
            greenSlider.Increment = 15;
            greenSlider.Location = new Point(222, 38);
            greenSlider.MaxColor = Color.Green;
            greenSlider.Maximum = 255;
            greenSlider.MinColor = Color.Black;
            greenSlider.Minimum = 0;
            greenSlider.Name = "greenSlider";
            greenSlider.Size = new Size(189, 20);
            greenSlider.TabIndex = 3;
            greenSlider.Value = 0;
            greenSlider.ValueChanged += GreenSliderChanged;
            // 
            // colorRectangle
            // 
            colorRectangle.Color = Color.White;
            colorRectangle.DrawBorder = true;
            colorRectangle.EdgeStyle = EdgeStyle.SolidBox;
            colorRectangle.GradientAngle = -90f;
            colorRectangle.HatchColor1 = Color.Silver;
            colorRectangle.HatchColor2 = Color.White;
            colorRectangle.InsideEdgeColor = Color.White;
            colorRectangle.Location = new Point(12, 12);
            colorRectangle.Name = "colorRectangle";
            colorRectangle.OutsideEdgeColor = Color.Black;
            colorRectangle.Size = new Size(28, 28);
            colorRectangle.TabIndex = 2;
            // 
            // redSlider
            // 
            redSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            redSlider.GradientType = GradientType.Normal;
            redSlider.Increment = 15;
            redSlider.Location = new Point(222, 12);
            redSlider.MaxColor = Color.Red;
            redSlider.Maximum = 255;
            redSlider.MinColor = Color.Black;
            redSlider.Minimum = 0;
            redSlider.Name = "redSlider";
            redSlider.Size = new Size(189, 20);
            redSlider.TabIndex = 1;
            redSlider.Value = 0;
            redSlider.ValueChanged += RedSliderChanged;
            // 
            // colorWheel
            // 
            colorWheel.BackgroundImage = (Image)resources.GetObject("colorWheel.BackgroundImage");
            colorWheel.BorderColor = Color.DarkGray;
            colorWheel.BorderWidth = 2f;
            colorWheel.CircleColor = Color.Black;
            colorWheel.CircleRadius = 4f;
            colorWheel.CircleWidth = 1f;
            colorWheel.ClampDotColor = Color.DarkGray;
            colorWheel.ClampDotWidth = 6f;
            colorWheel.ClampLineColor = Color.LightGray;
            colorWheel.ClampLineWidth = 2f;
            colorWheel.ColorHsv = (ColorHSV)resources.GetObject("colorWheel.ColorHsv");
            colorWheel.Location = new Point(12, 12);
            colorWheel.MinimumSize = new Size(50, 50);
            colorWheel.Name = "colorWheel";
            colorWheel.Size = new Size(180, 180);
            colorWheel.TabIndex = 0;
            colorWheel.ColorChanged += ColorWheelChanged;
            // 
            // ColorPickerDialog
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(423, 235);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(alphaSlider);
            Controls.Add(valueSlider);
            Controls.Add(saturationSlider);
            Controls.Add(hueSlider);
            Controls.Add(blueSlider);
            Controls.Add(greenSlider);
            Controls.Add(colorRectangle);
            Controls.Add(redSlider);
            Controls.Add(colorWheel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ColorPickerDialog";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Color Picker";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
