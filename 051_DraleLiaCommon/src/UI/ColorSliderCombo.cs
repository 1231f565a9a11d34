using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PaintDotNet.Effects;
using System.Drawing.Imaging;
using DraleLia;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A slider paired with a number box. A change in either one is copied to the other, and
    /// ValueChanged is raised.
    /// </summary>
    [DefaultEvent("PointChanged")]
    [System.ComponentModel.ToolboxItem(true)]
    public class ColorSliderCombo : UserControl
    {
        /// <summary>
        /// Set while code writes one control, so the other control's handler does not copy the
        /// value back and loop.
        /// </summary>
        public bool ignore = false;

        public ColorSliderCombo()
        {
            InitializeComponent();
        }

        public int Minimum
        {
            get 
            {
                return this.colorSlider.Minimum;
            }
            set
            {
                // The range is set on both controls so they accept the same values. The designer
                // defaults differ: the slider allows -32768..32767 and the box allows 0..360.
                this.colorSlider.Minimum = value;
                this.numericUpDown.Minimum = value;
                this.Invalidate(true);
            }
        }

        public int Maximum
        {
            get
            {
                return this.colorSlider.Maximum;
            }
            set
            {
                this.colorSlider.Maximum = value;
                this.numericUpDown.Maximum = value;
                this.Invalidate(true);
            }
        }


        public int Value
        {
            get
            {
                return (int)numericUpDown.Value;
            }
            set
            {
                // The box is written first, so a value outside its range throws from NumericUpDown
                // before the slider changes. Each control's own handler also raises ValueChanged,
                // so subscribers can see it more than once per set.
                ignore = true;
                numericUpDown.Value = value;
                colorSlider.Value = value;
                OnValueChanged();
                ignore = false;
            }
        }

        public event EventHandler ValueChanged;
        private void OnValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

        public GradientType GradientType
        {
            get
            {
                return this.colorSlider.GradientType;
            }
            set
            {
                // The setter forwards the value only when it differs.
                if (this.GradientType != value)
                {
                    this.colorSlider.GradientType = value;
                }
            }
        }

        public Color MaxColor
        {
            get
            {
                return this.colorSlider.MaxColor;
            }
            set
            {
                if (this.colorSlider.MaxColor != value)
                {
                    this.colorSlider.MaxColor = value;
                }
            }
        }

        public Color MinColor
        {
            get
            {
                return this.colorSlider.MinColor;
            }
            set
            {
                if (this.colorSlider.MinColor != value)
                {
                    this.colorSlider.MinColor = value;
                }
            }
        }

        public int Increment
        {
            get
            {
                return this.colorSlider.Increment;
            }
            set
            {
                this.colorSlider.Increment = value;
            }
        }        

        private void NumericValueChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                ignore = true;
                this.colorSlider.Value = (int)this.numericUpDown.Value;
                ignore = false;
            }
            // This is raised whether or not ignore was set.
            OnValueChanged();
        }

        private void SliderValueChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                ignore = true;
                this.numericUpDown.Value = this.colorSlider.Value;
                ignore = false;
            }
            OnValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.NumericUpDown numericUpDown;
        private ColorSlider colorSlider;

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.colorSlider = new DraleLia.Common.UI.ColorSlider();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown
            // 
            this.numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown.InterceptArrowKeys = false;
            this.numericUpDown.Location = new System.Drawing.Point(188, 0);
            this.numericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(58, 20);
            this.numericUpDown.TabIndex = 1;
            this.numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown.ValueChanged += new System.EventHandler(this.NumericValueChanged);
            // 
            // colorSlider
            // 
            this.colorSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colorSlider.EdgeStyle = DraleLia.Common.UI.EdgeStyle.SolidBox;
            this.colorSlider.GradientType = DraleLia.Common.UI.GradientType.Normal;
            this.colorSlider.HatchColor1 = System.Drawing.Color.Silver;
            this.colorSlider.HatchColor2 = System.Drawing.Color.White;
            this.colorSlider.Increment = 15;
            this.colorSlider.InsideEdgeColor = System.Drawing.Color.White;
            this.colorSlider.LineColor = System.Drawing.Color.DarkGray;
            this.colorSlider.LineWidth = 1;
            this.colorSlider.Location = new System.Drawing.Point(0, 0);
            this.colorSlider.MaxColor = System.Drawing.Color.Black;
            this.colorSlider.Maximum = 32767;
            this.colorSlider.MinColor = System.Drawing.Color.White;
            this.colorSlider.Minimum = -32768;
            this.colorSlider.Name = "colorSlider";
            this.colorSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.colorSlider.OutsideEdgeColor = System.Drawing.Color.DarkGray;
            this.colorSlider.Size = new System.Drawing.Size(182, 20);
            this.colorSlider.TabIndex = 2;
            this.colorSlider.Value = 0;
            this.colorSlider.ValueChanged += new System.EventHandler(this.SliderValueChanged);
            // 
            // ColorSliderCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorSlider);
            this.Controls.Add(this.numericUpDown);
            this.Name = "ColorSliderCombo";
            this.Size = new System.Drawing.Size(246, 20);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
