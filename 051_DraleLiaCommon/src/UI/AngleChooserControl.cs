using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A dial: clicking or dragging picks an angle in degrees, -180..180, counter-clockwise from
    /// the right.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class AngleChooserControl : UserControl
    {
        private double value;

        public AngleChooserControl()
        {
            DoubleBuffered = true;
        }

        public event EventHandler ValueChanged;

        public double ValueDouble
        {
            get { return value; }
            set
            {
                // An exact match neither repaints nor raises ValueChanged.
                if (this.value != value)
                {
                    this.value = value;
                    Invalidate();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int Value
        {
            // Math.Round rounds halves to even, so 2.5 gives 2.
            get { return (int)Math.Round(value); }
            set { ValueDouble = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SetFromPoint(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                SetFromPoint(e.Location);
            }
        }

        private void SetFromPoint(Point p)
        {
            int r = Math.Min(ClientSize.Width, ClientSize.Height) / 2;
            // The centre is (r, r) and y is flipped so that up is positive. A point straight above
            // the centre gives 90. The result is rounded to two decimals.
            ValueDouble = Math.Round(Math.Atan2(r - p.Y, p.X - r) * 180 / Math.PI, 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // One pixel less keeps the circle's right and bottom edges inside the client area.
            int d = Math.Min(ClientSize.Width, ClientSize.Height) - 1;
            float r = d / 2f;
            double a = value * Math.PI / 180;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(SystemPens.ControlDark, 0, 0, d, d);
            // Sin is subtracted because screen y grows downward.
            e.Graphics.DrawLine(SystemPens.ControlText, r, r, r + (float)(r * Math.Cos(a)), r - (float)(r * Math.Sin(a)));
        }
    }
}
