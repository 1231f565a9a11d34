// Stand-in for the host editor's API: a round control that picks an angle (-180..180 degrees,
// 0 to the right, counter-clockwise) by clicking or dragging on it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PaintDotNet
{
    public class AngleChooserControl : UserControl
    {
        private double angle;

        public AngleChooserControl()
        {
            DoubleBuffered = true;
        }

        public event EventHandler ValueChanged;

        public int Value
        {
            get { return (int)Math.Round(angle); }
            set { ValueDouble = value; }
        }

        public double ValueDouble
        {
            get { return angle; }
            set
            {
                // Any angle is brought into -180..180.
                double v = value % 360;
                v = v > 180 ? v - 360 : (v < -180 ? v + 360 : v);
                if (v != angle)
                {
                    angle = v;
                    Invalidate();
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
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
            ValueDouble = Math.Round(Math.Atan2(Height / 2.0 - p.Y, p.X - Width / 2.0) * 180 / Math.PI);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float r = Math.Min(Width, Height) / 2f - 1;
            float cx = Width / 2f, cy = Height / 2f;
            e.Graphics.DrawEllipse(Pens.Black, cx - r, cy - r, 2 * r, 2 * r);
            double rad = angle * Math.PI / 180;
            e.Graphics.DrawLine(Pens.Black, cx, cy, cx + (float)(r * Math.Cos(rad)), cy - (float)(r * Math.Sin(rad)));
        }
    }
}
