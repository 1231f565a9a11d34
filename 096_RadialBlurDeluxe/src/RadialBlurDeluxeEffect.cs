using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RadialBlurDeluxe
{
	/// <summary>
	/// CenterX and CenterY are fractions of the image size, 0..1, with 0.5 as the middle. Amount
	/// and Quality are bound by the dialog's track bars to 1..360 and 4..256.
	/// </summary>
	public class RadialBlurDeluxeConfigToken : EffectConfigToken
    {
        int m_amount;
        double m_centerX;
        double m_centerY;
        int m_quality;

        public int Amount { get { return m_amount; } set { m_amount = value; } }
        public int Quality { get { return m_quality; } set { m_quality = value; } }
        public double CenterX { get { return m_centerX; } set { m_centerX = value; } }
        public double CenterY { get { return m_centerY; } set { m_centerY = value; } }
        
        public RadialBlurDeluxeConfigToken()
            : base()
        {
            m_amount = 20;
            m_centerX = .5;
            m_centerY = .5;
            m_quality = 32;
        }

        /// <summary>
        /// Every field must be copied here, or Clone will drop it.
        /// </summary>
        protected RadialBlurDeluxeConfigToken(RadialBlurDeluxeConfigToken copyMe)
            : base(copyMe)
        {
            m_amount = copyMe.m_amount;
            m_centerX = copyMe.m_centerX;
            m_centerY = copyMe.m_centerY;
            m_quality = copyMe.m_quality;

        }

        public override object Clone()
        {
            RadialBlurDeluxeConfigToken rbt 
                = new RadialBlurDeluxeConfigToken(this);

            return rbt;
        }

    }

	public class RadialBlurDeluxeEffect : Effect
	{
      
		public static string StaticName
		{
			get
			{
                return "Radial Blur Deluxe";
			}
		}

		public static Bitmap StaticIcon
		{
			get
			{
				return new Bitmap(typeof(RadialBlurDeluxeEffect), "RadialBlurEffectIcon.png");
			}
		}

		public RadialBlurDeluxeEffect()
			: base(StaticName, StaticIcon, PdnResources.GetString("Effects.Blurring.Submenu.Name"), EffectDirectives.None, true)
		{
		}

		public override EffectConfigDialog CreateConfigDialog()
		{
			return new RadialBlurDeluxeConfigDialog();
		}

        /// <summary>
        /// Spins each pixel around the centre: Quality samples spread over Amount degrees, half
        /// each way, averaged with alpha weighting. Positions are 16.16 fixed point relative to
        /// the centre and turn through Rotate in sub-steps of at most 0.02 radians, where its
        /// small-angle sine and cosine hold.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            RadialBlurDeluxeConfigToken token = (RadialBlurDeluxeConfigToken)parameters;
            Surface dst = dstArgs.Surface;
            Surface src = srcArgs.Surface;
            int w = src.Width;
            int h = src.Height;
            int fcx = (int)(token.CenterX * w * 65536);
            int fcy = (int)(token.CenterY * h * 65536);
            double step = token.Amount * Math.PI / 180.0 / token.Quality;
            int substeps = Math.Max(1, (int)Math.Ceiling(step / 0.02));
            int fr = (int)Math.Round(step / substeps * 65536);
            int fr2 = (fr * fr) >> 11;
            int n = token.Quality / 2;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];
                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        int fx = (x << 16) + 32768 - fcx;
                        int fy = (y << 16) + 32768 - fcy;
                        ColorBgra c = src[x, y];
                        long b = c.B * c.A, g = c.G * c.A, r = c.R * c.A, a = c.A;
                        int count = 1;

                        for (int dir = -1; dir <= 1; dir += 2)
                        {
                            int ox = fx;
                            int oy = fy;
                            for (int k = 0; k < n; ++k)
                            {
                                for (int s = 0; s < substeps; ++s)
                                {
                                    Rotate(ref ox, ref oy, dir * fr, fr2);
                                }
                                int sx = (ox + fcx) >> 16;
                                int sy = (oy + fcy) >> 16;
                                if (sx >= 0 && sy >= 0 && sx < w && sy < h)
                                {
                                    c = src[sx, sy];
                                    b += c.B * c.A;
                                    g += c.G * c.A;
                                    r += c.R * c.A;
                                    a += c.A;
                                    ++count;
                                }
                            }
                        }

                        dst[x, y] = a == 0 ? ColorBgra.FromBgra(0, 0, 0, 0)
                            : ColorBgra.FromBgra((byte)(b / a), (byte)(g / a), (byte)(r / a), (byte)(a / count));
                    }
                }
            }
        }

        /// <summary>
        /// Fixed-point step. In C#, * binds tighter than &gt;&gt;, so each term is ((v &gt;&gt; 8)
        /// * f) &gt;&gt; 8. Shifting the operand first keeps the product within int range. Example:
        /// y = 65536, fr = 256 gives (256 * 256) &gt;&gt; 8 = 256, the same as y * fr / 65536. The
        /// fr2 term works out to about v * fr2 / 2^22.
        /// </summary>
        static void Rotate(ref int fx, ref int fy, int fr, int fr2)
        {
            
            int x = fx;
            int y = fy;

            fx = x 
                - ((y>>8) * fr>>8)
                - ((x>>14)*fr2>>8);

            fy = y 
                + ((x>>8) * fr>>8)
                - ((y>>14)*fr2>>8);
                
        }

	}


    public class RadialBlurDeluxeConfigDialog : EffectConfigDialog
    {
        private Button buttonOK;

        private PictureBox m_pictureBoxCenter;
        private TrackBar m_trackBarAmount;
        private Label m_labelAmount;
        private GroupBox m_groupBoxCenter;
        private Label m_labelCy;
        private Label m_labelCx;
        private NumericUpDown m_upDownCy;
        private NumericUpDown m_upDownCx;
        private Label m_labelQuality;
        private TrackBar m_trackBarQuality;
        private Button buttonCancel;

        public RadialBlurDeluxeConfigDialog()
         {
            InitializeComponent();
         }

        protected override void InitialInitToken()
        {
            this.theEffectToken = new RadialBlurDeluxeConfigToken();
        }  

        protected override void InitTokenFromDialog()
        {
            TokenFromDialog();
        }

        /// <summary>
        /// Only the track bars are copied here. The centre is written to the token directly by the
        /// mouse and up-down handlers.
        /// </summary>
        private void TokenFromDialog()
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;

            rbToken.Amount = m_trackBarAmount.Value;
            rbToken.Quality = m_trackBarQuality.Value;
        }

        /// <summary>
        /// Setting the track bar values fires their ValueChanged handlers, which write back into
        /// theEffectToken.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            RadialBlurDeluxeConfigToken rbt = (RadialBlurDeluxeConfigToken)effectToken;
            m_trackBarAmount.Value = rbt.Amount;
            m_trackBarQuality.Value = rbt.Quality;
            UpdateUpDownFromToken(rbt);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.m_pictureBoxCenter = new System.Windows.Forms.PictureBox();
            this.m_trackBarAmount = new System.Windows.Forms.TrackBar();
            this.m_labelAmount = new System.Windows.Forms.Label();
            this.m_groupBoxCenter = new System.Windows.Forms.GroupBox();
            this.m_labelCy = new System.Windows.Forms.Label();
            this.m_labelCx = new System.Windows.Forms.Label();
            this.m_upDownCy = new System.Windows.Forms.NumericUpDown();
            this.m_upDownCx = new System.Windows.Forms.NumericUpDown();
            this.m_labelQuality = new System.Windows.Forms.Label();
            this.m_trackBarQuality = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarAmount)).BeginInit();
            this.m_groupBoxCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_upDownCy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_upDownCx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarQuality)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(249, 221);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(168, 221);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // m_pictureBoxCenter
            // 
            this.m_pictureBoxCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pictureBoxCenter.Location = new System.Drawing.Point(13, 107);
            this.m_pictureBoxCenter.Name = "m_pictureBoxCenter";
            this.m_pictureBoxCenter.Size = new System.Drawing.Size(100, 101);
            this.m_pictureBoxCenter.TabIndex = 7;
            this.m_pictureBoxCenter.TabStop = false;
            this.m_pictureBoxCenter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_pictureBoxCenter_MouseMove);
            this.m_pictureBoxCenter.Paint += new System.Windows.Forms.PaintEventHandler(this.m_pictureBoxCenter_Paint);
            this.m_pictureBoxCenter.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_pictureBoxCenter_MouseClick);
            // 
            // m_trackBarAmount
            // 
            this.m_trackBarAmount.Location = new System.Drawing.Point(74, 12);
            this.m_trackBarAmount.Maximum = 360;
            this.m_trackBarAmount.Minimum = 1;
            this.m_trackBarAmount.Name = "m_trackBarAmount";
            this.m_trackBarAmount.Size = new System.Drawing.Size(250, 45);
            this.m_trackBarAmount.TabIndex = 8;
            this.m_trackBarAmount.TickFrequency = 20;
            this.m_trackBarAmount.Value = 4;
            this.m_trackBarAmount.ValueChanged += new System.EventHandler(this.m_trackBarAmount_ValueChanged);
            // 
            // m_labelAmount
            // 
            this.m_labelAmount.AutoSize = true;
            this.m_labelAmount.Location = new System.Drawing.Point(12, 21);
            this.m_labelAmount.Name = "m_labelAmount";
            this.m_labelAmount.Size = new System.Drawing.Size(43, 13);
            this.m_labelAmount.TabIndex = 9;
            this.m_labelAmount.Text = "Amount";
            // 
            // m_groupBoxCenter
            // 
            this.m_groupBoxCenter.Controls.Add(this.m_labelCy);
            this.m_groupBoxCenter.Controls.Add(this.m_labelCx);
            this.m_groupBoxCenter.Controls.Add(this.m_upDownCy);
            this.m_groupBoxCenter.Controls.Add(this.m_upDownCx);
            this.m_groupBoxCenter.Location = new System.Drawing.Point(119, 107);
            this.m_groupBoxCenter.Name = "m_groupBoxCenter";
            this.m_groupBoxCenter.Size = new System.Drawing.Size(106, 101);
            this.m_groupBoxCenter.TabIndex = 10;
            this.m_groupBoxCenter.TabStop = false;
            this.m_groupBoxCenter.Text = "Center";
            // 
            // m_labelCy
            // 
            this.m_labelCy.AutoSize = true;
            this.m_labelCy.Location = new System.Drawing.Point(6, 64);
            this.m_labelCy.Name = "m_labelCy";
            this.m_labelCy.Size = new System.Drawing.Size(14, 13);
            this.m_labelCy.TabIndex = 3;
            this.m_labelCy.Text = "Y";
            // 
            // m_labelCx
            // 
            this.m_labelCx.AutoSize = true;
            this.m_labelCx.Location = new System.Drawing.Point(6, 23);
            this.m_labelCx.Name = "m_labelCx";
            this.m_labelCx.Size = new System.Drawing.Size(14, 13);
            this.m_labelCx.TabIndex = 2;
            this.m_labelCx.Text = "X";
            // 
            // m_upDownCy
            // 
            this.m_upDownCy.Location = new System.Drawing.Point(26, 62);
            this.m_upDownCy.Name = "m_upDownCy";
            this.m_upDownCy.Size = new System.Drawing.Size(74, 20);
            this.m_upDownCy.TabIndex = 1;
            this.m_upDownCy.ValueChanged += new System.EventHandler(this.m_upDownCy_ValueChanged);
            // 
            // m_upDownCx
            // 
            this.m_upDownCx.Location = new System.Drawing.Point(26, 21);
            this.m_upDownCx.Name = "m_upDownCx";
            this.m_upDownCx.Size = new System.Drawing.Size(74, 20);
            this.m_upDownCx.TabIndex = 0;
            this.m_upDownCx.ValueChanged += new System.EventHandler(this.m_upDownCx_ValueChanged);
            // 
            // m_labelQuality
            // 
            this.m_labelQuality.AutoSize = true;
            this.m_labelQuality.Location = new System.Drawing.Point(12, 69);
            this.m_labelQuality.Name = "m_labelQuality";
            this.m_labelQuality.Size = new System.Drawing.Size(34, 13);
            this.m_labelQuality.TabIndex = 11;
            this.m_labelQuality.Text = "Steps";
            // 
            // m_trackBarQuality
            // 
            this.m_trackBarQuality.Location = new System.Drawing.Point(74, 56);
            this.m_trackBarQuality.Maximum = 256;
            this.m_trackBarQuality.Minimum = 4;
            this.m_trackBarQuality.Name = "m_trackBarQuality";
            this.m_trackBarQuality.Size = new System.Drawing.Size(250, 45);
            this.m_trackBarQuality.TabIndex = 12;
            this.m_trackBarQuality.TickFrequency = 20;
            this.m_trackBarQuality.Value = 32;
            this.m_trackBarQuality.ValueChanged += new System.EventHandler(this.m_trackBarQuality_ValueChanged);
            // 
            // RadialBlurDeluxeConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(334, 256);
            this.Controls.Add(this.m_trackBarQuality);
            this.Controls.Add(this.m_labelQuality);
            this.Controls.Add(this.m_groupBoxCenter);
            this.Controls.Add(this.m_labelAmount);
            this.Controls.Add(this.m_trackBarAmount);
            this.Controls.Add(this.m_pictureBoxCenter);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "RadialBlurDeluxeConfigDialog";
            this.Text = "Radial Blur Deluxe";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.m_pictureBoxCenter, 0);
            this.Controls.SetChildIndex(this.m_trackBarAmount, 0);
            this.Controls.SetChildIndex(this.m_labelAmount, 0);
            this.Controls.SetChildIndex(this.m_groupBoxCenter, 0);
            this.Controls.SetChildIndex(this.m_labelQuality, 0);
            this.Controls.SetChildIndex(this.m_trackBarQuality, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarAmount)).EndInit();
            this.m_groupBoxCenter.ResumeLayout(false);
            this.m_groupBoxCenter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_upDownCy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_upDownCx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarQuality)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Copies the track bar values into the token before it is finalised, so OK never
            // commits stale values.
            TokenFromDialog();
            FinishTokenUpdate();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_trackBarAmount_ValueChanged(object sender, EventArgs e)
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
            rbToken.Amount = m_trackBarAmount.Value;
            m_pictureBoxCenter.Refresh();
            FinishTokenUpdate();
        }

        private void m_trackBarQuality_ValueChanged(object sender, EventArgs e)
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
            rbToken.Quality = m_trackBarQuality.Value;
            m_pictureBoxCenter.Refresh();
            FinishTokenUpdate();
        }

        private void m_pictureBoxCenter_MouseClick(object sender, MouseEventArgs e)
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
            rbToken.CenterX = (double)e.X / m_pictureBoxCenter.Width;
            rbToken.CenterY = (double)e.Y / m_pictureBoxCenter.Height;
            m_pictureBoxCenter.Refresh();
            FinishTokenUpdate();
        }

        private void m_pictureBoxCenter_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
                rbToken.CenterX = (double)e.X / m_pictureBoxCenter.Width;
                rbToken.CenterY = (double)e.Y / m_pictureBoxCenter.Height;

                // Dragging can carry the pointer outside the box, giving negative or oversized
                // coordinates. Clamping keeps the centre in 0..1. It also keeps the up-downs
                // within their 0..100 range, which would otherwise throw.
                rbToken.CenterX = Math.Min(1, Math.Max(0, rbToken.CenterX));
                rbToken.CenterY = Math.Min(1, Math.Max(0, rbToken.CenterY));

                UpdateUpDownFromToken(rbToken);
                
                m_pictureBoxCenter.Refresh();
                FinishTokenUpdate();
            }
        }

        /// <summary>
        /// Setting Value raises ValueChanged. That handler writes the centre back to the token and
        /// calls FinishTokenUpdate again.
        /// </summary>
        private void UpdateUpDownFromToken(RadialBlurDeluxeConfigToken rbcf)
        {
            m_upDownCx.Value = (decimal)(rbcf.CenterX * 100);
            m_upDownCy.Value = (decimal)(rbcf.CenterY * 100);
            
        }

        private void m_pictureBoxCenter_Paint(object sender, PaintEventArgs e)
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
            int cx = (int)(m_pictureBoxCenter.Width * rbToken.CenterX);
            int cy = (int)(m_pictureBoxCenter.Height * rbToken.CenterY);

            Point p1 = new Point(cx, 0);
            Point p2 = new Point(cx, m_pictureBoxCenter.Height);

            Point p3 = new Point(0, cy);
            Point p4 = new Point(m_pictureBoxCenter.Width, cy);

            e.Graphics.DrawLine(new Pen(Color.Black, 2), p1, p2);
            e.Graphics.DrawLine(new Pen(Color.Black, 2), p3, p4);

            Pen circPen = new Pen(Color.Blue);

            int step = 22;
            // Integer division, so arcs only appear from Amount 8 upward. Amount 20 gives 900 /
            // 360 = 2 degrees, and Amount 360 gives 45.
            int angle = 45 * rbToken.Amount / 360;


            // The diameters are 30 to 270 pixels, larger than the 100-pixel box, so the outer
            // rings are clipped.
            for (int r = 1; r < 10; r++)
            {
                Rectangle rect = new Rectangle(cx - (r * 30 / 2), cy - (r * 30 / 2), r * 30, r * 30);
                // With a step of 22, arcs are centred at 0, 22 and so on up to 352, which makes 17
                // arcs per ring.
                for (int a = 0; a < 360; a += step)
                {
                    e.Graphics.DrawArc(circPen, rect, a - angle / 2, angle);
                }
            }
        }

        private void m_upDownCx_ValueChanged(object sender, EventArgs e)
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
            rbToken.CenterX = (double)m_upDownCx.Value / 100.0;
            m_pictureBoxCenter.Refresh();
            FinishTokenUpdate();      
        }

        private void m_upDownCy_ValueChanged(object sender, EventArgs e)
        {
            RadialBlurDeluxeConfigToken rbToken = (RadialBlurDeluxeConfigToken)this.theEffectToken;
            rbToken.CenterY = (double)m_upDownCy.Value / 100.0;
            m_pictureBoxCenter.Refresh();
            FinishTokenUpdate();  
        }

    }
}
