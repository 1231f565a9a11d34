namespace Pribero
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	
	/// <summary>
	/// Summary description for NavigateForm.
	/// </summary>
	public class NavigateForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Popup long side in pixels. maxImage/maxForm converts popup pixels to image pixels.
		/// </summary>
		private int maxForm = 300;
		private int maxImage = 0;

		/// <summary>
		/// x,y is the current offset, w,h the image size and cw,ch the visible area, in image
		/// pixels.
		/// </summary>
		private int x;
		private int y;
		private int w;
		private int h;
		private int cw;
		private int ch;

		private int prevX = -1;
		private int prevY = -1;

		private Pen blackPen = new Pen(Color.Black);
		public Bitmap image = null;

		private System.ComponentModel.Container components = null;

		/// the background checkered image
		private LayerBackGround layerBackGround = new LayerBackGround(8);
		
		public int X
		{
			get
			{
				// Frame centre scaled to the image, minus half the visible width: maxImage 1200,
				// prevX 150 and cw 400 give 400.
				return maxImage * prevX / maxForm - cw / 2;
			}
			set
			{
				x = value;
			}
		}

		public int Y
		{
			get
			{
				return maxImage * prevY / maxForm - ch / 2;
			}
			set
			{
				y = value;
			}
		}

		public int W
		{
			set
			{
				w = value;
			}
		}

		public int H
		{
			set
			{
				h = value;
			}
		}

		public int ClientWidth
		{
			set
			{
				cw = value;
			}
		}

		public int ClientHeight
		{
			set
			{
				ch = value;
			}
		}

		public NavigateForm()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 276);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "NavigateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.NavigateForm_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NavigateForm_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.NavigateForm_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NavigateForm_MouseMove);

		}
		#endregion

		private void NavigateForm_Load(object sender, System.EventArgs e)
		{
			// Capture from load delivers moves and the release even outside the form. Releasing
			// closes it.
			this.Capture = true;
			ResizeForm();
		}
	
		private void	NavigateForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Capture = false;
			this.Close();
		}
		
		private	void ResizeForm()
		{
			if (w >= h)
			{
				Width = maxForm;
				Height = h * maxForm / w;
				maxImage = w;
			}
			else
			{
				Height = maxForm;
				Width = w * maxForm / h;
				maxImage = h;
			}
			// Puts the current region's frame centre under the pointer.
			this.Location = new Point(Cursor.Position.X - x * this.Width / w - maxForm * cw / 2 / maxImage, 
										Cursor.Position.Y - y * this.Height / h - maxForm * ch / 2 / maxImage);
			prevX = x * this.Width / w + maxForm * cw / 2 / maxImage;
			prevY = y * this.Height / h + maxForm * ch / 2 / maxImage;
		}
		
		private void NavigateForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				if (image != null)
				{
						
					Graphics g = e.Graphics;
					Rectangle ra = new Rectangle(0,0, this.Width, this.Height);

					layerBackGround.Draw(g, ra, null, 0);

					g.DrawImage(image, ra, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

					DrawRectangle(prevX, prevY, false);
				}
				ControlPaint.DrawBorder3D(e.Graphics, 0, 0, Width, Height);
			}
			catch {}
		}
	
		private void NavigateForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DrawRectangle(e.X, e.Y, true);
		}

		private void DrawRectangle(int x, int y, bool erase)
		{
			try
			{
				// Half frame size in popup pixels.
				int wx = maxForm * cw / 2 / maxImage;
				int wy = maxForm * ch / 2 / maxImage;
				// Keeps the frame inside the popup, or centred when the visible area covers the
				// whole dimension.
				if (cw >= w)
				{
					x = Width >> 1;
				}
				else if (x - wx < 1) 
				{ 
					x = wx; 
				}
				else if (x + wx > (this.Width - 1))
				{
					x = Width - wx;
				}

				if (ch >= h)
				{
					y = Height >> 1;
				}
				else if (y - wy < 1) 
				{ 
					y = wy; 
				}
				else if (y + wy > (Height - 1))
				{
					y = Height - wy;
				}

				Point p;
				// Reversible frames are XOR-drawn, so redrawing the previous frame erases it
				// before the new one is drawn.
				if (erase)
				{
					p = PointToScreen(new Point(prevX, prevY));
					ControlPaint.DrawReversibleFrame(new Rectangle(p.X - wx, p.Y - wy, 2 * wx - 2, 2 * wy - 2), Color.Gray, FrameStyle.Dashed);
				}	
				prevX = x;
				prevY = y;
				p = PointToScreen(new Point(prevX, prevY));
				ControlPaint.DrawReversibleFrame(new Rectangle(p.X - wx, p.Y - wy, 2 * wx - 2, 2 * wy - 2), Color.Gray, FrameStyle.Dashed);
			}
			catch {}
		}
	}
}
