using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Draws the header text at the top left and a horizontal rule at half height, running from the
    /// end of the text to the right edge.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class SplitterLabel : UserControl
    {
        private string header;

        public SplitterLabel()
        {
            this.InitializeComponent();
        }

        public string Header
        {
            get
            {
                return this.header;
            }

            set
            {
                // Setting the header or the font changes the measured text, so the minimum size is
                // recomputed before the repaint. ForeColor only needs a repaint.
                this.header = value;
                this.UpdateSize();
                this.Invalidate(true);
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
                this.UpdateSize();
                this.Invalidate(true);
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                base.ForeColor = value;
                this.Invalidate(true);
            }
        }

        private void UpdateSize()
        {
            // The minimum size follows the measured header so the text is never clipped. The
            // height is kept at 3 pixels or more.
            Size s = TextRenderer.MeasureText(header, this.Font);
            s.Height = Math.Max(s.Height, 3);
            this.MinimumSize = s;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Size textSize = TextRenderer.MeasureText(header, this.Font);

            using (Pen pen = new Pen(Color.FromArgb(217, 226, 231), 1f))
            {
                e.Graphics.SmoothingMode = SmoothingMode.None;
                // The rule starts at the measured text width so it does not run through the text.
                e.Graphics.DrawLine(pen, new Point(textSize.Width, this.Height / 2), new Point(this.Width, this.Height / 2));
            }

            TextRenderer.DrawText(e.Graphics, header, this.Font, new Point(), this.ForeColor);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplitterLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SplitterLabel";
            this.Size = new System.Drawing.Size(270, 15);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
