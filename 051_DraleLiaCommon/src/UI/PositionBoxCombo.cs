namespace DraleLia.Common.UI {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DraleLia.Common.Drawing;
    using DraleLia.Resources;

    [ToolboxItem(true)]
    [DefaultEvent("PointChanged")]
    public class PositionBoxCombo : UserControl {
        private System.ComponentModel.IContainer components;
        private PositionBox positionBox;
        private SliderBoxCombo sliderBoxComboX;
        private SliderBoxCombo sliderBoxComboY;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        /// <summary>
        /// Set while one side is pushing a value into the other. The resulting change event then
        /// returns early instead of echoing back and raising PointChanged a second time.
        /// </summary>
        private bool ignore;

        public PositionBoxCombo() {
            InitializeComponent();
            ignore = false;
            labelX.Text = PluginResources.GetString("Controls.PositionBoxCombo.XLabel");
            labelY.Text = PluginResources.GetString("Controls.PositionBoxCombo.YLabel");

        }

        public event EventHandler PointChanged;
        protected virtual void OnPointChanged() {
            if(PointChanged != null)
                PointChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The value must not be null. The box is fitted to the image's aspect ratio and centred on
        /// (50, 50). For example, a 200x100 image with a box width of 100 gives a height of 50 at
        /// location (0, 25).
        /// </summary>
        public Bitmap Image {
            set {
                if(value.Width > value.Height) {
                    positionBox.Size = new Size(100, (int)System.Math.Round(100.0 * (double)value.Height / (double)value.Width));
                }
                else {
                    positionBox.Size = new Size((int)System.Math.Round(100.0 * (double)value.Width / (double)value.Height), 100);
                }
                positionBox.Location = new Point(50 - positionBox.Width / 2, 50 - positionBox.Height / 2);
                positionBox.Image = value;
            }
        }

        /// <summary>
        /// The getter reads the sliders, so the point comes back rounded to whole units. The setter
        /// writes only the box.
        /// </summary>
        public Point Point {
            get { return new Point(sliderBoxComboX.Value, sliderBoxComboY.Value); }
            set {
                positionBox.Point = new PointF((float)value.X, (float)value.Y);
            }
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionBoxCombo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.sliderBoxComboX = new SliderBoxCombo();
            this.sliderBoxComboY = new SliderBoxCombo();
            this.positionBox = new PositionBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.labelY);
            this.panel1.Controls.Add(this.labelX);
            this.panel1.Controls.Add(this.sliderBoxComboX);
            this.panel1.Controls.Add(this.sliderBoxComboY);
            this.panel1.Location = new System.Drawing.Point(106, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 102);
            this.panel1.TabIndex = 4;
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(3, 46);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 13);
            this.labelY.TabIndex = 4;
            this.labelY.Text = "Y:";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 10);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(17, 13);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "X:";
            // 
            // sliderBoxComboX
            // 
            this.sliderBoxComboX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderBoxComboX.DefaultValue = 0;
            this.sliderBoxComboX.Increment = 1;
            this.sliderBoxComboX.Location = new System.Drawing.Point(17, 3);
            this.sliderBoxComboX.Maximum = 100;
            this.sliderBoxComboX.Minimum = -100;
            this.sliderBoxComboX.Name = "sliderBoxComboX";
            this.sliderBoxComboX.Size = new System.Drawing.Size(204, 30);
            this.sliderBoxComboX.TabIndex = 1;
            this.sliderBoxComboX.Value = 0;
            this.sliderBoxComboX.ValueChanged += new System.EventHandler(this.SliderChanged);
            // 
            // sliderBoxComboY
            // 
            this.sliderBoxComboY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sliderBoxComboY.DefaultValue = 0;
            this.sliderBoxComboY.Increment = 1;
            this.sliderBoxComboY.Location = new System.Drawing.Point(17, 39);
            this.sliderBoxComboY.Maximum = 100;
            this.sliderBoxComboY.Minimum = -100;
            this.sliderBoxComboY.Name = "sliderBoxComboY";
            this.sliderBoxComboY.Size = new System.Drawing.Size(204, 30);
            this.sliderBoxComboY.TabIndex = 2;
            this.sliderBoxComboY.Value = 0;
            this.sliderBoxComboY.ValueChanged += new System.EventHandler(this.SliderChanged);
            // 
            // positionBox
            // 
            this.positionBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.positionBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.positionBox.Image = null;
            this.positionBox.Location = new System.Drawing.Point(0, 0);
            this.positionBox.MinimumSize = new System.Drawing.Size(10, 10);
            this.positionBox.Name = "positionBox";
            this.positionBox.Point = ((System.Drawing.PointF)(resources.GetObject("positionBox.Point")));
            this.positionBox.Size = new System.Drawing.Size(100, 100);
            this.positionBox.TabIndex = 3;
            this.positionBox.PointChanged += new System.EventHandler(this.PositionBoxPointChanged);
            // 
            // PositionBoxCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.positionBox);
            this.MinimumSize = new System.Drawing.Size(0, 55);
            this.Name = "PositionBoxCombo";
            this.Size = new System.Drawing.Size(330, 102);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The box holds a float point, but the sliders take integers, so each coordinate is
        /// rounded.
        /// </summary>
        private void PositionBoxPointChanged(object sender, EventArgs e) {
            if(!ignore) {
                ignore = true;
                sliderBoxComboX.Value = (int)System.Math.Round((double)positionBox.Point.X);
                sliderBoxComboY.Value = (int)System.Math.Round((double)positionBox.Point.Y);
                OnPointChanged();
                ignore = false;
            }
        }

        private void SliderChanged(object sender, EventArgs e) {
            if(!ignore) {
                ignore = true;
                positionBox.Point = new PointF(sliderBoxComboX.Value, sliderBoxComboY.Value);
                OnPointChanged();
                ignore = false;
            }
        }
    }
}
