using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace TELSABEX.Controls
{
    /// <summary>
    /// Hue wheel. The angle counterclockwise from the right-hand side is hue, and the distance from
    /// the center is saturation. The left button sets the lower hue bound and the right button sets
    /// the upper one.
    /// </summary>
    public class HueWheelControl
        : UserControl
	{
		#region Fields
        private System.Windows.Forms.PictureBox pbWheel;
        private System.ComponentModel.Container components = null;
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
		private void InitializeComponent()
		{
            this.pbWheel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWheel)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWheel
            // 
            this.pbWheel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbWheel.Location = new System.Drawing.Point(0, 0);
            this.pbWheel.Name = "pbWheel";
            this.pbWheel.Size = new System.Drawing.Size(200, 200);
            this.pbWheel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbWheel.TabIndex = 0;
            this.pbWheel.TabStop = false;
            this.pbWheel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbWheel_MouseMove);
            this.pbWheel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbWheel_MouseDown);
            this.pbWheel.Paint += new System.Windows.Forms.PaintEventHandler(this.pbWheel_Paint);
            // 
            // EIEHueWheelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbWheel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EIEHueWheelControl";
            this.Size = new System.Drawing.Size(200, 200);
            ((System.ComponentModel.ISupportInitialize)(this.pbWheel)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        #region Events
        public delegate void AngleChangeDelegate(float paramValue);

        public event AngleChangeDelegate LowerAngleChanged;
        public event AngleChangeDelegate UpperAngleChanged;
        #endregion

        #region Initialization
        public HueWheelControl()
        {
            this.InitializeComponent();

            m_lowerHue = 330;
            m_upperHue = 30;
            m_lowerSat = 0;
            m_upperSat = 1;
            LowerAngleChanged = null;
            UpperAngleChanged = null;

            this.pbWheel.Image = this.GenerateHueWheelImage(200, 200);
        }
        #endregion

        #region Generation
        /// <summary>
        /// Requires a square size and throws otherwise. Pixels outside the inscribed circle are
        /// fully transparent.
        /// </summary>
        protected unsafe Bitmap GenerateHueWheelImage(int w, int h)
        {
            if (w != h)
            {
                throw new ArgumentException();
            }

            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, w, h);
            BitmapData bmpdata = bmp.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            uint* bits = (uint*)bmpdata.Scan0.ToPointer();

            int y;
            uint* row;
            int x;
            Vector2D center;

            for (y = 0; y < h; ++y)
            {
                // The offset is y*h pixels, which equals y*w only because the image is square.
                // 32bpp rows have no padding.
                row = bits + (y * h);

                for (x = 0; x < w; ++x)
                {
                    // Y is flipped so angles grow counterclockwise on screen.
                    center = new Vector2D(x - w / 2.0f, h / 2.0f - y);

                    if (center.Length < w / 2.0f)
                    {
                        *row = SoldeLia.HSVtoRGB(((center.GetCCWAngle() * 180) / Math.PI),
                            center.Length / (w / 2.0f), 1, 0xFF000000);
                    }
                    else
                    {
                        *row = 0x0;
                    }

                    row++;
                }
            }

            bmp.UnlockBits(bmpdata);
            return bmp;
        }
        #endregion

        #region Control Rendering

        public float LowerAngle
        {
            get { return m_lowerHue; }

            set
            {
                // The setter repaints and raises the event even when the value is unchanged.
                m_lowerHue = value;
                this.Refresh();

                if (this.LowerAngleChanged != null)
                {
                    this.LowerAngleChanged(this.m_lowerHue);
                }
            }
        }
        public float LowerSaturation
        {
            get { return m_lowerSat; }
        }
        private void pbWheel_MouseDown(object sender, MouseEventArgs e)
        {
            // Routed through MouseMove so a single click sets an angle without dragging.
            this.pbWheel_MouseMove(sender, e);
        }
        private void pbWheel_MouseMove(object sender, MouseEventArgs e)
        {
            float w = this.Width;
            float h = this.Height;
            Vector2D v = new Vector2D(e.X - w / 2.0f, h / 2.0f - e.Y);

            if (e.Button == MouseButtons.Left)
            {
                // Converts the radian angle to degrees. There is no snapping, and the event fires
                // on every move while the button is held.
                this.m_lowerHue = (float)((180 * (v.GetCCWAngle() / Math.PI)));
                this.Refresh();

                if (LowerAngleChanged != null)
                {
                    this.LowerAngleChanged(this.m_lowerHue);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.m_upperHue = (float)((180 * (v.GetCCWAngle() / Math.PI)));
                this.Refresh();
                if (this.UpperAngleChanged != null)
                {
                    this.UpperAngleChanged(this.m_upperHue);
                }
            }
        }
        private void pbWheel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float w = this.Width;
            float h = this.Height;
            double lowerHue = m_lowerHue * Math.PI / 180;
            double upperHue = this.m_upperHue * Math.PI / 180;

            Pen pen = new Pen(Color.Black, 2);
            Vector2D center = new Vector2D(w / 2.0f, h / 2.0f);

            Vector2D TLine = new Vector2D(1, 0);
            TLine.Rotate(-lowerHue);
            // Radial line at each hue bound, running from the lower saturation radius to the upper
            // saturation radius. Screen y runs down, so the angles are negated, as for the arcs.
            e.Graphics.DrawLine(pen, VecToPt(center + TLine * (w / 2.0f) * this.m_lowerSat), VecToPt(center + TLine * (w / 2.0f) * this.m_upperSat));
            Vector2D BLine = new Vector2D(1, 0);
            BLine.Rotate(-upperHue);
            e.Graphics.DrawLine(pen, VecToPt(center + BLine * (w / 2.0f) * this.m_lowerSat), VecToPt(center + BLine * (w / 2.0f) * this.m_upperSat));

            if (this.m_lowerSat != 0 || this.m_upperSat != 0)
            {
                Rectangle bounds = this.ClientRectangle;
                // Box centered and scaled by saturation. On a 200x200 control, sat 0.5 gives a
                // 100x100 box at (50,50).
                bounds.Width = (int)(this.m_upperSat * this.Width);
                bounds.Height = (int)(this.m_upperSat * this.Height);
                bounds.X = (this.Width - bounds.Width) / 2;
                bounds.Y = (this.Height - bounds.Height) / 2;

                // GDI+ arcs run clockwise, so the angles are negated. A wrapped band sweeps 360
                // minus the gap: 330..30 starts at -330 and sweeps -60.
                if (m_lowerHue < m_upperHue)
                    e.Graphics.DrawArc(pen, bounds, -m_lowerHue, -(m_upperHue - m_lowerHue));
                else
                    e.Graphics.DrawArc(pen, bounds, -m_lowerHue, -360 + (m_lowerHue - m_upperHue));

                // The inner arc is skipped when it would be a point (lower sat 0) or would match
                // the outer arc.
                if (this.m_lowerSat != 0 && this.m_lowerSat != this.m_upperSat)
                {

                    bounds = this.ClientRectangle;
                    bounds.Width = (int)(this.m_lowerSat * this.Width);
                    bounds.Height = (int)(this.m_lowerSat * this.Height);
                    bounds.X = (this.Width - bounds.Width) / 2;
                    bounds.Y = (this.Height - bounds.Height) / 2;

                    if (m_lowerHue < m_upperHue)
                        e.Graphics.DrawArc(pen, bounds, -m_lowerHue, -(m_upperHue - m_lowerHue));
                    else
                        e.Graphics.DrawArc(pen, bounds, -m_lowerHue, -360 + (m_lowerHue - m_upperHue));
                }
            }

            pen.Dispose();
        }
        /// <summary>
        /// Both values must be in 0-1, and their order does not matter. This method does not
        /// repaint and raises no event.
        /// </summary>
        public void SetSaturations(float sat1, float sat2)
        {
            if (sat1 < 0 || sat1 > 1 || sat2 < 0 || sat2 > 1)
            {
                throw new ArgumentException(string.Format(
                        "Invalid saturation values were passed to SetSaturations: {0} and  {1}",
                        sat1, sat2));
            }

            m_lowerSat = Math.Min(sat1, sat2);
            m_upperSat = Math.Max(sat1, sat2);
        }
        public float UpperAngle
        {
            get { return this.m_upperHue; }

            set
            {
                m_upperHue = value;
                this.Refresh();
                if (this.UpperAngleChanged != null)
                    this.UpperAngleChanged(this.m_upperHue);
            }
        }
        public float UpperSaturation
        {
            get { return this.m_upperSat; }
        }
        private PointF VecToPt(Vector2D vec)
        {
            return new PointF(vec.X, vec.Y);
        }
        #endregion

        #region Members
        private float m_lowerHue;
        private float m_upperHue;
        private float m_lowerSat;
        private float m_upperSat;
        #endregion
    }
}
