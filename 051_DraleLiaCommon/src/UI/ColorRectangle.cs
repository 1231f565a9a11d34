using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// Swatch control: shows a checkerboard behind see-through colors, a gradient fill, and an
    /// optional edit-box or group-box border.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class ColorRectangle : UserControl
    {
        private System.ComponentModel.IContainer components;
        private EdgeStyle edgeStyle;
        private Color insideEdgeColor = Color.White;
        private Color outsideEdgeColor = Color.Black;
        private Color color = Color.White;
        private Color hatchColor1 = Color.Silver;
        private Color hatchColor2 = Color.White;
        private bool drawBorder = true;
        /// <summary>
        /// Angle in degrees passed straight to LinearGradientBrush as the gradient direction.
        /// </summary>
        private float gradientAngle = -90.0f;

        public Color InsideEdgeColor
        {
            get { return insideEdgeColor; }
            set
            {
                // Each property setter repaints only when the value actually changes, and
                // Invalidate(true) also repaints child controls.
                if (insideEdgeColor != value)
                {
                    insideEdgeColor = value;
                    Invalidate(true);
                }
            }
        }

        public Color OutsideEdgeColor
        {
            get { return outsideEdgeColor; }
            set
            {
                if (outsideEdgeColor != value)
                {
                    outsideEdgeColor = value;
                    Invalidate(true);
                }
            }
        }

        public Color Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    Invalidate(true);
                }
            }
        }

        public Color HatchColor1
        {
            get { return hatchColor1; }
            set
            {
                if (hatchColor1 != value)
                {
                    hatchColor1 = value;
                    Invalidate(true);
                }
            }
        }

        public Color HatchColor2
        {
            get { return hatchColor2; }
            set
            {
                if (hatchColor2 != value)
                {
                    hatchColor2 = value;
                    Invalidate(true);
                }
            }
        }

        public bool DrawBorder
        {
            get { return drawBorder; }
            set
            {
                if (drawBorder != value)
                {
                    drawBorder = value;
                    Invalidate(true);
                }
            }
        }

        public float GradientAngle
        {
            get { return gradientAngle; }
            set
            {
                if (gradientAngle != value)
                {
                    gradientAngle = value;
                    Invalidate(true);
                }
            }
        }

        public EdgeStyle EdgeStyle
        {
            get { return edgeStyle; }
            set
            {
                if (edgeStyle != value)
                {
                    edgeStyle = value;
                    Invalidate(true);
                }
            }
        }

        public ColorRectangle()
            : base()
        {
            InitializeComponent();
            // Gradient and border depend on the full size, so a resize must repaint everything,
            // not just the newly exposed strip. Double buffering hides the several fills painted
            // in sequence.
            this.ResizeRedraw = true;
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawRectangle(e.Graphics);
        }

        private void DrawRectangle(Graphics g)
        {
            // The checkerboard is painted only when Color is not fully opaque, so it shows through
            // the fill. An opaque color covers it completely, so it is skipped.
            if (color.A != 255)
            {
                using (Brush hatch = new HatchBrush(HatchStyle.LargeCheckerBoard, hatchColor1, hatchColor2))
                {
                    g.FillRectangle(hatch, this.ClientRectangle);
                }
            }

            // Runs from Color to the same color at alpha 255. For an opaque Color both ends match
            // and the fill is solid.
            using (Brush b = new LinearGradientBrush(this.ClientRectangle, color, Color.FromArgb(255, color), gradientAngle))
            {
                g.FillRectangle(b, this.ClientRectangle);
            }

            if (drawBorder)
            {
                if (edgeStyle == EdgeStyle.SolidBox)
                {
                    using (Pen outerPen = new Pen(outsideEdgeColor))
                    {
                        // A 1-pixel pen covers width + 1 pixels, hence Width - 1. With Width 28
                        // the outer ring covers pixels 0..27 and the inner ring pixels 1..26.
                        g.DrawRectangle(outerPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    }
                    using (Pen innerPen = new Pen(insideEdgeColor))
                    {
                        g.DrawRectangle(innerPen, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
                    }
                }
                else if (edgeStyle == EdgeStyle.GroupBox)
                {
                    // The two outermost columns on each side are covered with BackColor before the
                    // group-box frame is drawn over the whole client area.
                    using (Brush bg = new SolidBrush(this.BackColor))
                    {
                        g.FillRectangle(bg, new Rectangle(0, 0, 2, this.Height));
                        g.FillRectangle(bg, new Rectangle(this.Width - 2, 0, 2, this.Height));
                    }
                    GroupBoxRenderer.DrawGroupBox(g, this.ClientRectangle, System.Windows.Forms.VisualStyles.GroupBoxState.Disabled);
                }
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorRectangle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ColorRectangle";
            this.Size = new System.Drawing.Size(28, 28);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
