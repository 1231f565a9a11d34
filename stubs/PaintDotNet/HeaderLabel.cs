// Stand-in for the host editor's API: a dialog section heading, its text followed by a rule.
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet
{
    public class HeaderLabel : Control
    {
        public HeaderLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size text = TextRenderer.MeasureText(e.Graphics, Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, Point.Empty, ForeColor);
            int y = text.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, text.Width + 2, y, Width - 1, y);
        }
    }
}
