using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
	/// <summary>
	/// Summary description for PDNOctagonalConfigDialog.
	/// </summary>
	public class PDNOctagonalConfigDialog : PaintDotNet.Effects.EffectConfigDialog 
	{
		private System.ComponentModel.IContainer components = null;
		private const float	ControlPtRad = 4;			// Radius about control points

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton MatteRBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton ReshapeRBtn;
		private System.Windows.Forms.TextBox EggBox;
		private System.Windows.Forms.PictureBox PicBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton FourRBtn;
		private System.Windows.Forms.RadioButton EightRBtn;
		private System.Windows.Forms.Button HelpBtn;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.NumericUpDown FeatherUpDown;
		private System.Windows.Forms.CheckBox FeatherCB;
		private Bitmap	thumbBM;
		private int		vi;
		
		public PDNOctagonalConfigDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			thumbBM = null;
			vi = -1;			// Vertex index, -1 = not initialized
		}

		private int ControlPointCount = 4;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void InitialInitToken()
        {
			theEffectToken = new PDNOctagonalConfigToken(ControlPointCount);
        }

        protected override void InitTokenFromDialog()
        {
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)effectToken;
			MatteRBtn.Checked = token.Matte;
			ReshapeRBtn.Checked = !token.Matte;
			FourRBtn.Checked =	(token.verts.Length == 4);
			EightRBtn.Checked = (token.verts.Length == 8);
			FeatherUpDown.Value = Convert.ToDecimal(token.FeatherRadius);
			FeatherCB.Checked = token.Feather;
        }

		/// <summary>
		/// Builds the preview from thumbBM into a new bitmap. Each pixel inside the region is
		/// copied unchanged in matte mode, or taken from its mapped texture position in reshape
		/// mode. Pixels outside the region become 0, which is fully transparent in 32bpp ARGB.
		/// </summary>
		unsafe private void RenderImg()
		{
			PDNOctagonalConfigToken token;
			EOPolyRgn2D.Vertex vertex;
			Obnozo2DVector pt;
			Bitmap bm;
			int	w;
			int h;
			float fw;
			float fh;
			Rectangle	fullRect;
			System.Drawing.Imaging.BitmapData	bmData;
			uint*	pInBuf;
			Bitmap destBM;
			System.Drawing.Imaging.BitmapData	destData;
			uint*	pDestBuf;

			EOPolyRgn2D prgn;
			float pgwidth;
			float pgheight;

			int	fX, fY;

			// Handlers that call this can run before Load has built thumbBM. The guard makes those
			// calls do nothing.
			if (EffectSourceSurface == null || thumbBM == null)		// Bail out if src surface is null
				return;

			token = (PDNOctagonalConfigToken)theEffectToken;
			vertex = new EOPolyRgn2D.Vertex();
			pt = new Obnozo2DVector();
			bm = thumbBM;
			w = bm.Width;
			h = bm.Height;
			fw = (float)w;
			fh = (float)h;
			fullRect = new Rectangle(0, 0, w, h);
			bmData = bm.LockBits(fullRect, System.Drawing.Imaging.ImageLockMode.ReadOnly, 
								 System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			pInBuf = (uint*)bmData.Scan0;

			destBM = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			destData = destBM.LockBits(fullRect, System.Drawing.Imaging.ImageLockMode.ReadWrite, 
									   System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			pDestBuf = (uint*)destData.Scan0;

			prgn = token.BuildRegion();
			pgwidth = fw - 1;			// Region uses 0..1 coordinates, need scaling
			pgheight = fh - 1;

			for (fY=0; fY<h; fY++)
			{
				for (fX=0; fX<w; fX++)
				{
					// Pixel centres are not used: column fX maps to fX/w, so on a 128-wide
					// thumbnail the last column tests at 127/128 and never at 1.
					pt.x = fX/fw;
					pt.y = fY/fh;
					if (prgn.IsPointIn(pt, ref vertex))
					{						// If matte mode, just put pixel in else shift it

						if (MatteRBtn.Checked==true)
							pDestBuf[fY*w + fX] =  pInBuf[fY*w + fX];	
						else
						{					// Shift pixel center location and look up new color
							int cx, cy;
							// texc runs 0..1 and is scaled by width-1, so texc.x = 1 on a 128-wide
							// thumbnail gives column 127 and stays inside the row.
							cx = (int)(vertex.texc.x*pgwidth);		// Trunc -> lower left corner of fragment.
							cy = (int)(vertex.texc.y*pgheight);

							pDestBuf[fY*w + fX] = pInBuf[cy*w + cx];
						}
					} 
					else 
						pDestBuf[fY*w + fX] = 0;
				}
			}
			
			destBM.UnlockBits(destData);
			bm.UnlockBits(bmData);

			PicBox.Image = destBM;
		}

		Size GetThumbnailSize(int imgW, int imgH)
		{
			Size ret = new Size();

			if (imgW > imgH)
			{
				ret.Width = 128;
				// The longer side becomes 128 and the shorter side keeps the aspect ratio,
				// truncated. For example, 300x200 gives 128x85, since 128*200/300 = 85.33. A
				// square image takes the else branch and gives 128x128.
				ret.Height = (128*imgH)/imgW;
			}
			else
			{
				ret.Height = 128;
				ret.Width = (128*imgW)/imgH;
			}

			return ret;
		}

		private void PDNOctagonalConfigDialog_Load(object sender, System.EventArgs e)
		{
			Surface	srcSurface = EffectSourceSurface;
			Size	thumbSize = GetThumbnailSize(srcSurface.Width, srcSurface.Height);
			Surface thumbSurface = new Surface(thumbSize.Width, thumbSize.Height);

			thumbSurface.SuperSamplingFitSurface(srcSurface);

			thumbBM = new Bitmap(thumbSurface.CreateAliasedBitmap());
			RenderImg();
		}

		int PointIndexFromCursor(Obnozo2DVector mpt)
		{
			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)theEffectToken;
			
			for (int i=0; i<token.verts.Length; i++)
			{
				Obnozo2DVector thumbCoord = new Obnozo2DVector(token.verts[i].x * (float)thumbBM.Width, 
														   token.verts[i].y * (float)thumbBM.Height   );
				// Hit radius is ControlPtRad thumbnail pixels. When handles overlap, the lowest
				// index wins.
				if ((mpt-thumbCoord).Length() <= ControlPtRad)
				{
					return i;
				}
			}

			return -1;
		}

		private void PicBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// PicBox centres the image, so this offset maps mouse coordinates to thumbnail pixels.
			// For example, a 152-wide box with a 128-wide thumbnail gives an offset of 12.
			int xofs = (PicBox.Width-thumbBM.Width)/2;
			int yofs = (PicBox.Height-thumbBM.Height)/2;
			int xt = e.X - xofs;
			int yt = e.Y - yofs;
			float fw = (float)thumbBM.Width;
			float fh = (float)thumbBM.Height;

			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)theEffectToken;
			Obnozo2DVector mpt = new Obnozo2DVector((float)xt, (float)yt);
			
			// vi is set on MouseDown and cleared on MouseUp. It is -1 when no handle is held.
			if (vi >= 0)		// Dragging a handle
			{
				int clampx, clampy;

				// The clamp allows exactly Width, so a handle can reach 1.0 on the right or bottom
				// edge.
				clampx = (xt<0) ? 0 : ((xt>=thumbBM.Width) ? thumbBM.Width : xt);
				clampy = (yt<0) ? 0 : ((yt>=thumbBM.Height) ? thumbBM.Height:yt);

				token.verts[vi].x = clampx / fw;
				token.verts[vi].y = clampy / fh;

				// Right-button drag keeps the quad an axis-aligned rectangle. This assumes the
				// corners go round in order 0..3. The dragged corner gives its x to one neighbour
				// and its y to the other, and the opposite corner takes the remaining x and y.
				if (token.verts.Length == 4 && e.Button == MouseButtons.Right)			// Quad constraint
				{
					switch (vi)
					{
						case 0:		
									token.verts[3].x = (float)clampx/(float)thumbBM.Width;
									token.verts[1].y = (float)clampy/(float)thumbBM.Height;
									token.verts[2].Set(token.verts[1].x, token.verts[3].y);
									break;
						case 1:
									token.verts[2].x = (float)clampx/(float)thumbBM.Width;
									token.verts[0].y = (float)clampy/(float)thumbBM.Height;
									token.verts[3].Set(token.verts[0].x, token.verts[2].y);
									break;
						case 2:
									token.verts[1].x = (float)clampx/(float)thumbBM.Width;
									token.verts[3].y = (float)clampy/(float)thumbBM.Height;
									token.verts[0].Set(token.verts[3].x, token.verts[1].y);
									break;
						case 3:
									token.verts[0].x = (float)clampx/(float)thumbBM.Width;
									token.verts[2].y = (float)clampy/(float)thumbBM.Height;
									token.verts[1].Set(token.verts[2].x, token.verts[0].y);
									break;

					}
				}

				RenderImg();
				PicBox.Refresh();
			}
			else				// Dragging mouse over handle changes mouse cursor to hand
			{
				this.Cursor = Cursors.Default;
				if (PointIndexFromCursor(mpt) >= 0)
				{
					this.Cursor = Cursors.Hand;
				}
			}
		}

		/// <summary>
		/// Draw vertex controls
		/// </summary>
		private void PicBox_Paint(object sender, PaintEventArgs e)
		{
			int	w = thumbBM.Width;
			int	h = thumbBM.Height;
			int xofs = (PicBox.Width-thumbBM.Width)/2;
			int yofs = (PicBox.Height-thumbBM.Height)/2;
			// DrawRectangle with width w+1 covers w+2 pixels, so the border sits one pixel outside
			// the thumbnail on every side.
			Rectangle ulRect = new Rectangle(xofs-1, yofs-1, w+1, h+1);

			using (Pen p = new Pen(Color.Black))
				e.Graphics.DrawRectangle(p, ulRect);

			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			{
				Pen	p = new Pen(Color.Black, 2);
				PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)theEffectToken;
				float fw = w;				// It's a lot faster if these are FLOATS not INTS
				float fh = h;

				// ControlPointCount must not exceed token.verts.Length, or indexing fails.
				for (int i=0; i<ControlPointCount; i++)
				{
					p.Width = 2;
					p.Color = Color.White;
					// Each handle is a 6px white ring under a 4px black ring, both centred on the
					// vertex.
					e.Graphics.DrawEllipse(p, token.verts[i].x*fw-3 + xofs, 
											  token.verts[i].y*fh-3 + yofs, 6, 6);
					p.Color = Color.Black;
					p.Width = 1.5f;
					e.Graphics.DrawEllipse(p, token.verts[i].x*fw-2 + xofs, 
											  token.verts[i].y*fh-2 + yofs, 4, 4);
				}
				p.Dispose();
			}
		}

		private void PicBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int xofs = (PicBox.Width-thumbBM.Width)/2;
			int yofs = (PicBox.Height-thumbBM.Height)/2;
			int xt = e.X - xofs;
			int yt = e.Y - yofs;

			Obnozo2DVector mpt = new Obnozo2DVector((float)xt, (float)yt);
			
			vi = PointIndexFromCursor(mpt);
		}

		private void PicBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a completed handle drag commits the token. A click that misses every handle
			// does not.
			if (vi != -1)
			{
				FinishTokenUpdate();
			}
		
			vi = -1;
		}

		private void ModeCheckChanged(object sender, System.EventArgs e)
		{
			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)theEffectToken;

			token.Matte = MatteRBtn.Checked;
			RenderImg();
			FinishTokenUpdate();
		}

		private void NumControlPts_CheckChanged(object sender, System.EventArgs e)
		{
			if (FourRBtn.Checked == true)
				ControlPointCount = 4;
			else
				ControlPointCount = 8;

			((PDNOctagonalConfigToken)theEffectToken).Reinit(ControlPointCount);
			RenderImg();
			FinishTokenUpdate();
		}

		private void HelpBtn_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Drag the vertex handles with the left or right mouse button.\n"+
				"The mouse cursor will change to a hand when you are in a position from which you can drag a vertex.\n"+
				"When working with a quad (4 control points) right click to constrain to a rectangle.", 
				"Quick Help", System.Windows.Forms.MessageBoxButtons.OK);
		}

		private void FeatherCB_CheckedChanged(object sender, System.EventArgs e)
		{
			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)theEffectToken;

			token.Feather = FeatherCB.Checked;
			RenderImg();
			FinishTokenUpdate();
		}

		private void FeatherUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			PDNOctagonalConfigToken token = (PDNOctagonalConfigToken)theEffectToken;
			// RenderImg does not read the feather settings, so the preview is not redrawn here.
			token.FeatherRadius = (float)FeatherUpDown.Value;
			FinishTokenUpdate();
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDNOctagonalConfigDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ReshapeRBtn = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.MatteRBtn = new System.Windows.Forms.RadioButton();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.EggBox = new System.Windows.Forms.TextBox();
            this.PicBox = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.FourRBtn = new System.Windows.Forms.RadioButton();
            this.EightRBtn = new System.Windows.Forms.RadioButton();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.FeatherUpDown = new System.Windows.Forms.NumericUpDown();
            this.FeatherCB = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FeatherUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ReshapeRBtn);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.MatteRBtn);
            this.groupBox1.Location = new System.Drawing.Point(158, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(291, 120);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mode";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(88, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 36);
            this.label2.TabIndex = 3;
            this.label2.Text = "Stretches the image to fit within the region.";
            // 
            // ReshapeRBtn
            // 
            this.ReshapeRBtn.AutoSize = true;
            this.ReshapeRBtn.Location = new System.Drawing.Point(10, 75);
            this.ReshapeRBtn.Name = "ReshapeRBtn";
            this.ReshapeRBtn.Size = new System.Drawing.Size(74, 17);
            this.ReshapeRBtn.TabIndex = 2;
            this.ReshapeRBtn.TabStop = true;
            this.ReshapeRBtn.Text = "Reshape -";
            this.ReshapeRBtn.UseVisualStyleBackColor = true;
            this.ReshapeRBtn.CheckedChanged += new System.EventHandler(this.ModeCheckChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(88, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 54);
            this.label1.TabIndex = 1;
            this.label1.Text = "Creates transparent regions for areas outside of the quadrilateral region without" +
    " deforming the image.";
            // 
            // MatteRBtn
            // 
            this.MatteRBtn.AutoSize = true;
            this.MatteRBtn.Checked = true;
            this.MatteRBtn.Location = new System.Drawing.Point(10, 19);
            this.MatteRBtn.Name = "MatteRBtn";
            this.MatteRBtn.Size = new System.Drawing.Size(58, 17);
            this.MatteRBtn.TabIndex = 0;
            this.MatteRBtn.TabStop = true;
            this.MatteRBtn.Text = "Matte -";
            this.MatteRBtn.UseVisualStyleBackColor = true;
            this.MatteRBtn.CheckedChanged += new System.EventHandler(this.ModeCheckChanged);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(374, 263);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(293, 263);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // EggBox
            // 
            this.EggBox.Location = new System.Drawing.Point(54, 402);
            this.EggBox.Multiline = true;
            this.EggBox.Name = "EggBox";
            this.EggBox.ReadOnly = true;
            this.EggBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.EggBox.Size = new System.Drawing.Size(369, 120);
            this.EggBox.TabIndex = 5;
            this.EggBox.Text = resources.GetString("EggBox.Text");
            // 
            // PicBox
            // 
            this.PicBox.Location = new System.Drawing.Point(0, 0);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new System.Drawing.Size(152, 152);
            this.PicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PicBox.TabIndex = 7;
            this.PicBox.TabStop = false;
            this.PicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseDown);
            this.PicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseMove);
            this.PicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.PicBox_Paint);
            this.PicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicBox_MouseUp);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.FourRBtn);
            this.groupBox2.Controls.Add(this.EightRBtn);
            this.groupBox2.Location = new System.Drawing.Point(158, 134);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(291, 71);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Control Points";
            // 
            // FourRBtn
            // 
            this.FourRBtn.AutoSize = true;
            this.FourRBtn.Checked = true;
            this.FourRBtn.Location = new System.Drawing.Point(11, 19);
            this.FourRBtn.Name = "FourRBtn";
            this.FourRBtn.Size = new System.Drawing.Size(166, 17);
            this.FourRBtn.TabIndex = 0;
            this.FourRBtn.TabStop = true;
            this.FourRBtn.Text = "4 - For matte or reshape mode";
            this.FourRBtn.UseVisualStyleBackColor = true;
            this.FourRBtn.CheckedChanged += new System.EventHandler(this.NumControlPts_CheckChanged);
            // 
            // EightRBtn
            // 
            this.EightRBtn.AutoSize = true;
            this.EightRBtn.Location = new System.Drawing.Point(11, 42);
            this.EightRBtn.Name = "EightRBtn";
            this.EightRBtn.Size = new System.Drawing.Size(135, 17);
            this.EightRBtn.TabIndex = 1;
            this.EightRBtn.Text = "8 - For matte mode only";
            this.EightRBtn.UseVisualStyleBackColor = true;
            this.EightRBtn.CheckedChanged += new System.EventHandler(this.NumControlPts_CheckChanged);
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(12, 263);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(75, 23);
            this.HelpBtn.TabIndex = 4;
            this.HelpBtn.Text = "Quick Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.FeatherUpDown);
            this.groupBox3.Controls.Add(this.FeatherCB);
            this.groupBox3.Location = new System.Drawing.Point(158, 211);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(291, 46);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Edge Feathering";
            // 
            // FeatherUpDown
            // 
            this.FeatherUpDown.DecimalPlaces = 2;
            this.FeatherUpDown.Location = new System.Drawing.Point(216, 18);
            this.FeatherUpDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.FeatherUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.FeatherUpDown.Name = "FeatherUpDown";
            this.FeatherUpDown.Size = new System.Drawing.Size(69, 20);
            this.FeatherUpDown.TabIndex = 1;
            this.FeatherUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.FeatherUpDown.ValueChanged += new System.EventHandler(this.FeatherUpDown_ValueChanged);
            // 
            // FeatherCB
            // 
            this.FeatherCB.AutoSize = true;
            this.FeatherCB.Location = new System.Drawing.Point(11, 19);
            this.FeatherCB.Name = "FeatherCB";
            this.FeatherCB.Size = new System.Drawing.Size(118, 17);
            this.FeatherCB.TabIndex = 0;
            this.FeatherCB.Text = "Feather with radius:";
            this.FeatherCB.UseVisualStyleBackColor = true;
            this.FeatherCB.CheckedChanged += new System.EventHandler(this.FeatherCB_CheckedChanged);
            // 
            // PDNOctagonalConfigDialog
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(461, 294);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.PicBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.EggBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PDNOctagonalConfigDialog";
            this.Text = "Octagonal/quad reshape/matte";
            this.Load += new System.EventHandler(this.PDNOctagonalConfigDialog_Load);
            this.Controls.SetChildIndex(this.OKBtn, 0);
            this.Controls.SetChildIndex(this.CancelBtn, 0);
            this.Controls.SetChildIndex(this.EggBox, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.PicBox, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.HelpBtn, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FeatherUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
