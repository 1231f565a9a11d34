using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanviVio.UI
{
    /// <summary>
    /// A dial for an angle in degrees, counter-clockwise from the right-hand side: click or drag to
    /// point it. Value stays within -360..360 as the number box beside it does.
    /// </summary>
    public class AngleChooserControl : UserControl
    {
        private double angle;

        public AngleChooserControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler ValueChanged;

        public double Value
        {
            get { return angle; }
            set
            {
                // Clamped to -360..360; an unchanged value raises no event, so the dialog's
                // write-back to this control ends here.
                double v = Math.Max(-360, Math.Min(360, value));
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
            PointAt(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                PointAt(e);
            }
        }

        private void PointAt(MouseEventArgs e)
        {
            double dx = e.X - ClientSize.Width / 2.0;
            // Screen y grows downward, so it is flipped: angles run counter-clockwise, and a click
            // straight above the centre gives 90.
            double dy = ClientSize.Height / 2.0 - e.Y;
            // Atan2 yields -180..180, so values beyond ±180 come only through Value, never from
            // the mouse.
            Value = Math.Round(Math.Atan2(dy, dx) * 180 / Math.PI);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Two pixels less keeps the circle's outline inside the control.
            int size = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            float cx = ClientSize.Width / 2f;
            float cy = ClientSize.Height / 2f;
            double rad = angle * Math.PI / 180;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(SystemPens.ControlDark, cx - size / 2f, cy - size / 2f, size, size);
            e.Graphics.DrawLine(SystemPens.ControlText, cx, cy, cx + (float)(Math.Cos(rad) * size / 2), cy - (float)(Math.Sin(rad) * size / 2));
        }
    }
}
