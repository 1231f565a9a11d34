using System;
using System.Windows.Forms;

namespace SBCommon.Lib
{
    /// <summary>
    /// A vertical zoom slider, highest zoom at the top.
    /// </summary>
    public class ZoomControl : UserControl
    {
        private TrackBar trackBar;

        public ZoomControl()
        {
            trackBar = new TrackBar();
            // A vertical track bar puts its Minimum at the bottom, which gives the highest zoom at
            // the top.
            trackBar.Orientation = Orientation.Vertical;
            trackBar.TickStyle = TickStyle.None;
            trackBar.Dock = DockStyle.Fill;
            // The event is raised again with this control as sender, so handlers never see the
            // inner TrackBar.
            trackBar.ValueChanged += delegate(object sender, EventArgs e)
            {
                if (ValueChanged != null)
                    ValueChanged(this, e);
            };
            Controls.Add(trackBar);
        }

        public event EventHandler ValueChanged;

        public int Minimum
        {
            get { return trackBar.Minimum; }
            set { trackBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return trackBar.Maximum; }
            set { trackBar.Maximum = value; }
        }

        public int Value
        {
            get { return trackBar.Value; }
            // The track bar throws if the value is outside Minimum to Maximum.
            set { trackBar.Value = value; }
        }
    }
}
