using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraleLia.Resources;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A range chosen with two colour sliders, Min and Max. With EnforceMinMax, moving one past
    /// the other moves the other along.
    /// </summary>
    [DefaultEvent("MinValueChanged")]
    [System.ComponentModel.ToolboxItem(true)]
    public class ColorSliderMinMaxCombo : UserControl
    {
        private Label labelMin;
        private Label labelMax;
        private ColorSliderCombo minCombo;
        private ColorSliderCombo maxCombo;

        public ColorSliderMinMaxCombo()
        {
            InitializeComponent();
            // The labels exist only after InitializeComponent, so their text is set afterwards.
            labelMin.Text = PluginResources.GetString("Controls.ColorSliderMinMaxCombo.MinLabel");
            labelMax.Text = PluginResources.GetString("Controls.ColorSliderMinMaxCombo.MaxLabel");
        }

        public event EventHandler MinValueChanged;
        public event EventHandler MaxValueChanged;

        /// <summary>
        /// This only acts on the next change. Turning it on leaves a current min above max as it
        /// is.
        /// </summary>
        public bool EnforceMinMax { get; set; } = true;

        public int Minimum
        {
            // The shared settings are read from minCombo alone. The setters write both combos, so
            // they stay equal.
            get { return minCombo.Minimum; }
            set { minCombo.Minimum = value; maxCombo.Minimum = value; }
        }

        public int Maximum
        {
            get { return minCombo.Maximum; }
            set { minCombo.Maximum = value; maxCombo.Maximum = value; }
        }

        public int MinValue
        {
            get { return minCombo.Value; }
            set { minCombo.Value = value; }
        }

        public int MaxValue
        {
            get { return maxCombo.Value; }
            set { maxCombo.Value = value; }
        }

        public int Increment
        {
            get { return minCombo.Increment; }
            set { minCombo.Increment = value; maxCombo.Increment = value; }
        }

        public Color MinColor
        {
            get { return minCombo.MinColor; }
            set { minCombo.MinColor = value; maxCombo.MinColor = value; }
        }

        public Color MaxColor
        {
            get { return minCombo.MaxColor; }
            set { minCombo.MaxColor = value; maxCombo.MaxColor = value; }
        }

        public GradientType GradientType
        {
            get { return minCombo.GradientType; }
            set { minCombo.GradientType = value; maxCombo.GradientType = value; }
        }

        private void MinChanged(object sender, EventArgs e)
        {
            // The max is pushed up to meet the min and the min is never pulled back. Equal values
            // are allowed.
            if (EnforceMinMax && minCombo.Value > maxCombo.Value)
            {
                maxCombo.Value = minCombo.Value;
            }
            MinValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void MaxChanged(object sender, EventArgs e)
        {
            // The min is pulled down to meet the max, mirroring MinChanged.
            if (EnforceMinMax && maxCombo.Value < minCombo.Value)
            {
                minCombo.Value = maxCombo.Value;
            }
            MaxValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.labelMin = new Label();
            this.labelMax = new Label();
            this.minCombo = new ColorSliderCombo();
            this.maxCombo = new ColorSliderCombo();
            this.SuspendLayout();
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new Point(0, 8);
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new Point(0, 40);
            this.minCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.minCombo.Location = new Point(40, 4);
            this.minCombo.Size = new Size(246, 20);
            this.minCombo.ValueChanged += new EventHandler(this.MinChanged);
            this.maxCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.maxCombo.Location = new Point(40, 36);
            this.maxCombo.Size = new Size(246, 20);
            this.maxCombo.ValueChanged += new EventHandler(this.MaxChanged);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.minCombo);
            this.Controls.Add(this.maxCombo);
            this.Name = "ColorSliderMinMaxCombo";
            this.Size = new Size(287, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
