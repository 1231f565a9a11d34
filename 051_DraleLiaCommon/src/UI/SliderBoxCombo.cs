using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A slider paired with a number box. A change in either one is copied to the other, and
    /// ValueChanged is raised.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    [System.ComponentModel.ToolboxItem(true)]
    public class SliderBoxCombo : UserControl
    {
        /// <summary>
        /// This breaks the loop. Setting trackBar in NumericValueChanged would otherwise have its
        /// handler set the number box back.
        /// </summary>
        private bool ignore = false;
        private TrackBar trackBar;
        private NumericUpDown numericUpDown;

        public SliderBoxCombo()
        {
            InitializeComponent();
        }

        public int Minimum
        {
            get { return trackBar.Minimum; }
            set
            {
                trackBar.Minimum = value;
                // Both ranges are kept equal, so copying a value between the two cannot fall
                // outside either range.
                numericUpDown.Minimum = value;
            }
        }

        public int Maximum
        {
            get { return trackBar.Maximum; }
            set
            {
                trackBar.Maximum = value;
                numericUpDown.Maximum = value;
            }
        }

        public int Value
        {
            get { return (int)numericUpDown.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum.
            set { numericUpDown.Value = value; }
        }

        public int Increment
        {
            get { return trackBar.SmallChange; }
            set
            {
                trackBar.SmallChange = value;
                numericUpDown.Increment = value;
            }
        }

        /// <summary>
        /// The value the designer gives the control at start.
        /// </summary>
        public int DefaultValue { get; set; }

        /// <summary>
        /// This is raised only from the number box's handler, once per change, whichever control
        /// moved.
        /// </summary>
        public event EventHandler ValueChanged;

        private void NumericValueChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                ignore = true;
                trackBar.Value = (int)numericUpDown.Value;
                ignore = false;
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private void TrackBarValueChanged(object sender, EventArgs e)
        {
            if (!ignore)
            {
                // This only forwards to the number box. Its ValueChanged handler syncs back and
                // raises the event.
                numericUpDown.Value = trackBar.Value;
            }
        }

        private void InitializeComponent()
        {
            this.trackBar = new TrackBar();
            this.numericUpDown = new NumericUpDown();
            ((ISupportInitialize)(this.trackBar)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.SuspendLayout();
            this.trackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.trackBar.AutoSize = false;
            this.trackBar.Location = new System.Drawing.Point(0, 0);
            this.trackBar.Size = new System.Drawing.Size(140, 30);
            this.trackBar.TickStyle = TickStyle.None;
            this.trackBar.ValueChanged += new EventHandler(this.TrackBarValueChanged);
            this.numericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.numericUpDown.Location = new System.Drawing.Point(146, 4);
            this.numericUpDown.Size = new System.Drawing.Size(54, 20);
            this.numericUpDown.TextAlign = HorizontalAlignment.Right;
            this.numericUpDown.ValueChanged += new EventHandler(this.NumericValueChanged);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.numericUpDown);
            this.Name = "SliderBoxCombo";
            this.Size = new System.Drawing.Size(200, 30);
            ((ISupportInitialize)(this.trackBar)).EndInit();
            ((ISupportInitialize)(this.numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
