using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Non-focusable divider that draws a single 1-pixel horizontal line through its vertical
    /// middle.
    /// </summary>
    [ToolboxItem(true)]
    public class SplitterBar : UserControl
    {
        private IContainer components;

        public SplitterBar()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            TabStop = false;
            // Together with TabStop, this keeps the divider out of keyboard focus and tab order.
            SetStyle(ControlStyles.Selectable, false);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Layout always gets a height of 2, whatever height is proposed. Only the width
            // follows the proposal.
            return new Size(proposedSize.Width, 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(217, 226, 231), 1))
            {
                // No anti-aliasing, so the line stays one crisp pixel row instead of blending
                // across two.
                e.Graphics.SmoothingMode = SmoothingMode.None;
                e.Graphics.DrawLine(pen, new Point(0, Height / 2), new Point(Width, Height / 2));
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SplitterBar";
            Size = new Size(150, 3);
            ResumeLayout(false);
        }
    }
}
