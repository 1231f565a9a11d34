namespace Pribero
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Reflection;
	using System.Windows.Forms;
	
	/// <summary>
	/// Preview control showing the original image next to the filtered one.
	/// </summary>
	public class FilterPreview : Control
	{
		/// <summary>
		/// Filtered copy of the visible region only, not the whole image. It is null while dragging
		/// or when there is no filter result, and then the right pane shows the original.
		/// </summary>
		private Bitmap previewImage=null;
		private Bitmap image = null;
        private IFilter filter = null;
		/// <summary>
		/// imageX/imageY and imageWidth/imageHeight are in zoomed display pixels. relX/relY keep
		/// the pan offset as a percent of the zoomed size, so imageX 150 of imageWidth 600 gives
		/// relX 25.
		/// </summary>
		public int imageX;
		public int imageY;
		public int imageWidth;
		public int imageHeight;
		public int areaWidth;
		public int areaHeight;
		public int relX;
		public int relY;
		/// <summary>
		/// Half the gap between the two panes, in pixels.
		/// </summary>
		private int d = 3;
		/// <summary>
		/// Zoom percent, where 100 is 1:1. Display values times 100/scale give source pixels, so
		/// offset 40 at scale 200 is source pixel 20.
		/// </summary>
		private int scale = 100;
		private bool tracking;
		private int startTrackingX;
		private int startTrackingY;
		private int oldImageX;
		private int oldImageY;
		private Pen blackPen = new Pen(Color.Black);
		private SolidBrush greyBrush = new SolidBrush(Color.Gray);
		private Cursor cursorHand, cursorHandMove;

		/// the background checkered image
		private LayerBackGround layerBackGround = new LayerBackGround(8);
		/// <summary>
		/// Cached checkerboard, rebuilt only when the visible area size changes.
		/// </summary>
		private Bitmap bm; //background checkered image bitmap
		
        [System.ComponentModel.Browsable(false)]
		public Bitmap Image
		{
			get
			{
				return image;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				image = value; //the real image
						
				// Reassigning Zoom recomputes the zoomed size, the layout and the filter result
				// for the new image.
				Zoom = scale;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public IFilter Filter
		{
			get
			{
				return filter;
			}
			set
			{
				filter = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int Zoom
		{
			get
			{
				return scale;
			}
			set
			{
				try
				{
					// Out-of-range or image-less requests are ignored and the current scale stays.
					if ((image == null)
						|| (value < 1) || (value > 2000)
						|| (((image.Width * value / 100) < 2) || ((image.Height * value / 100) < 2)))
					{ 
						return; 
					}
					scale = value;
					// Integer percent, so a 1000 px image at 33 becomes 330.
					imageWidth = (scale * image.Width) / 100;
					imageHeight = (scale * image.Height) / 100;
					ResizeControl();
					RefreshFilter();
				}
				catch {}
			}
		}

		
		[System.ComponentModel.Browsable(false)]
        public Size ImageSize
		{
			get
			{
				if (previewImage == null)
				{
					return new Size(0, 0);
				}
				else
				{
					return new Size(previewImage.Width, previewImage.Height);
				}
			}
		}


		public FilterPreview()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// set the style of this control to allow the drawing
			// we are doing in OnPaint
			SetStyle
				(
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true
				);

			Assembly assembly = this.GetType().Assembly;
			// Names must match the embedded manifest resource names exactly, including the prefix.
			cursorHand = new System.Windows.Forms.Cursor(assembly.GetManifestResourceStream("Psychedelic.Resources.Cursors.hand.cur"));
			cursorHandMove = new System.Windows.Forms.Cursor(assembly.GetManifestResourceStream("Psychedelic.Resources.Cursors.handmove.cur"));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				blackPen.Dispose();
				if (previewImage!=null)
				{
					previewImage.Dispose();
					cursorHand.Dispose();
					cursorHandMove.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "FilterPreview";
			this.Size = new System.Drawing.Size(144, 136);
			this.MouseUp += new MouseEventHandler(FilterPreview_MouseUp);
			this.MouseMove += new MouseEventHandler(FilterPreview_MouseMove);
			this.MouseDown += new MouseEventHandler(FilterPreview_MouseDown);
		}
		#endregion
	
		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				Graphics g = pe.Graphics;
				Rectangle r = this.ClientRectangle;

				// Centres the visible area in the left half. The right pane reuses the same
				// offsets shifted by half the width plus d.
				int ax = (r.Width / 2 - areaWidth) / 2 - 1;
				int ay = (r.Height - areaHeight) / 2;
				int arw = (int)(System.Math.Min(areaWidth, r.Width / 2 - d - 4));
				int arh = (int)(System.Math.Min(areaHeight, r.Height - 4));

				// A control too small for its borders paints nothing.
				if ((arw <= 0) || (arh <= 0))
				{
					return;
				}

				Rectangle ra1 = new Rectangle(r.X, r.Y, r.Width / 2 - d, r.Height);
				Rectangle ra2 = new Rectangle(r.X + r.Width / 2 + d, r.Y, r.Width / 2 - d, r.Height);

				//Shading for borders
				ControlPaint.DrawBorder3D(g, ra1, Border3DStyle.Sunken, Border3DSide.All);
				ControlPaint.DrawBorder3D(g, ra2, Border3DStyle.Sunken, Border3DSide.All);

				// Nearest neighbour with a half-pixel offset keeps zoomed pixels as sharp squares
				// on the screen grid.
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;

				if (image != null)
				{
					Rectangle area = new Rectangle(ax, ay, arw, arh);

					if (bm == null || bm.Width != arw ||  bm.Height != arh)
					{
						if (bm != null)
						{
							bm.Dispose();
						}
						bm = new Bitmap(arw,arh, PixelFormat.Format32bppArgb);
						Graphics bmG = Graphics.FromImage(bm);
						layerBackGround.Draw(bmG, area, null, 0);
						bmG.Dispose(); //close the graphics after we are done drawing
					}

					// Orig image 1
					
					g.DrawImage(bm, ax, ay);
 					// At scale 200, imageX 100 and areaWidth 300 read source x 50 and width 150.
 					g.DrawImage(image, area, 100 * imageX / scale, 100 * imageY / scale, 100 * areaWidth / scale, 100 * areaHeight / scale, GraphicsUnit.Pixel);

					// Preview image 2 
					if (previewImage == null) 
					{ 
						// Without a filter result the original is shown, so both panes stay
						// aligned.
						area = new Rectangle(ax + r.Width / 2 + d, ay, arw, arh);
						g.DrawImage(bm, ax + r.Width / 2 + d, ay);

						g.DrawImage(image, area, 100 * imageX / scale,
									100 * imageY / scale, 100 * areaWidth / scale, 100 * areaHeight / scale,
									GraphicsUnit.Pixel);
					}
					else
					{
						area = new Rectangle(ax + r.Width / 2 + d, ay, arw, arh);
						g.DrawImage(bm, ax + r.Width / 2 + d, ay);
						// previewImage already covers just the visible region, so all of it is
						// stretched into the area.
						g.DrawImage(previewImage, area, 0, 0, previewImage.Width, previewImage.Height, GraphicsUnit.Pixel);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Fits each axis to a pane. If the image fits it is shown whole at offset 0; otherwise the
		/// relX/relY position is kept and clamped so the area stays inside the image.
		/// </summary>
		public void ResizeControl()
		{
			try
			{
				if ((Width == 0) || (Height == 0))
				{
			    	return;
				}

				if (image == null)
				{
			    	return;
				}

			    int awd, ahd;
				awd = this.ClientRectangle.Width / 2 - d - 4;
				ahd = this.ClientRectangle.Height - 4;

				if (awd >= imageWidth)
				{
					areaWidth = imageWidth;
					imageX = (imageWidth - areaWidth) >> 1;
					relX = 0;
				}
				else
				{
					areaWidth = awd;
					// relX 0 means no stored position, so start centred: imageWidth 1000 and area
					// 400 give imageX 300 and relX 30.
					if (relX == 0) 
					{ 
						imageX = (imageWidth - areaWidth) >> 1; 
						relX = imageX * 100 / imageWidth; 
					}
					else imageX = (relX * imageWidth) / 100;
					if ((imageX > 0) || (imageX < imageWidth - areaWidth)) 
					{
						imageX = Math.Max(0, Math.Min(imageWidth - areaWidth, imageX));
						relX = imageX * 100 / imageWidth;
					}
				}
				if (ahd >= imageHeight)
				{
					areaHeight = imageHeight;
					imageY = (imageHeight - areaHeight) >> 1;
					relY = 0;
				}
				else
				{
					areaHeight = ahd;
					if (relY == 0) 
					{ 
						imageY = (imageHeight - areaHeight) >> 1; 
						relY = imageY * 100 / imageHeight; 
					}
					else imageY = (relY * imageHeight) / 100;
					if ((imageY > 0) || (imageY < imageHeight - areaHeight)) 
					{
						imageY = Math.Max(0, Math.Min(imageHeight - areaHeight, imageY));
						relY = imageY * 100 / imageHeight;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Drops the old result, then filters only the visible source region. If filtering fails,
		/// previewImage stays null.
		/// </summary>
		public void RefreshFilter()
		{
			try
			{
				if (previewImage != null)
				{
					previewImage.Dispose();
					previewImage = null;
				}
				if ((image != null) && (filter != null) && (areaWidth > 0) && (areaHeight > 0))
				{
					Bitmap tempImg = null;
					Cursor = Cursors.WaitCursor;
                	try
					{
						tempImg = image.Clone(new Rectangle((100 * imageX / scale),
																(100 * imageY / scale),
																(100 * areaWidth / scale),
																(100 * areaHeight / scale)),
																image.PixelFormat);

                        // The crop is disposed right after Apply and this control disposes the
                        // result on the next refresh. The returned bitmap must therefore not be
                        // the crop.
                        previewImage = filter.Apply(tempImg);
					}
					catch(Exception exc)
					{
						string temp = exc.Message;
					}
					finally
					{
						if (tempImg != null)
						{
							tempImg.Dispose();
							tempImg = null;
						}
					}
                
					Cursor = Cursors.Default;
				}	
				Invalidate();
			}
			catch {}
		}
		
		private void FilterPreview_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (image != null)
				{
					if (!tracking)
					{
						Rectangle r = this.ClientRectangle;
						// Same centring as OnPaint. The hand cursor appears only over a pane's
						// image area.
						int x = (r.Width / 2 - areaWidth) >> 1;
						int y = (r.Height - areaHeight) >> 1;

						// The whole image fits, so there is nothing to pan.
						if (((this.ClientRectangle.Width / 2 - d - 4) >= imageWidth) && ((this.ClientRectangle.Height - 4) >= imageHeight))
						{
							Cursor = Cursors.Default;
						}
						else
						{
						
							// Pointer is in the gap between the panes.
							if ((e.X >= r.Width / 2 - d) && (e.X <= r.Width / 2 + d))
							{
								Cursor = Cursors.Default;
							}
							else
							{
								if ((e.X >= x) && (e.Y >= y) &&
									(e.X < x + areaWidth) && (e.Y < y + areaHeight) ||
									(e.X >= x + r.Width / 2) && (e.Y >= y) &&
									(e.X < x + areaWidth + r.Width / 2) && (e.Y < y + areaHeight))
								{
									Cursor = cursorHand;
								}
								else
								{
									Cursor = Cursors.Default;
								}
							}
						}
					}
					else 
					{
						int dx = e.X - startTrackingX;
						int dy = e.Y - startTrackingY;
						// The image follows the pointer, so the offset moves opposite to the drag
						// and is clamped. Panning only repaints; filtering waits for mouse-up.
						imageX = Math.Max(0, Math.Min(imageWidth - areaWidth, oldImageX - dx ));
						imageY = Math.Max(0, Math.Min(imageHeight - areaHeight, oldImageY - dy));
						relX = imageX * 100 / imageWidth;
						relY = imageY * 100 / imageHeight;
						Invalidate();
						Cursor = cursorHandMove;
					}
				}
			}
			catch {}
		}

		private void FilterPreview_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{

				// Dragging starts only when the image exceeds a pane in some direction.
				if (((this.ClientRectangle.Width / 2 - d - 4) >= imageWidth) && ((this.ClientRectangle.Height - 4) >= imageHeight))
				{
					Cursor = Cursors.Default;
				}
				else
				{
					if ((image != null) && (e.Button == MouseButtons.Left))
					{
						tracking = true;
						// Capture keeps moves and the release coming even outside the control.
						this.Capture = true;
						startTrackingX = e.X;
						startTrackingY = e.Y;
						oldImageX = imageX;
						oldImageY = imageY;
						// The filtered crop would no longer match the moving region, so both panes
						// show the original while dragging.
						if (previewImage != null)
						{
							previewImage.Dispose();
							previewImage = null;
						}
						Invalidate();
						Cursor = cursorHandMove;
					}
				}
			}
			catch {}
		}

		private void FilterPreview_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (tracking)
				{
					tracking = false;
					this.Capture = false;
					// Filter once for the final region.
					RefreshFilter();
					Cursor = cursorHand;
				}
			}
			catch {}
		}
	}
}
