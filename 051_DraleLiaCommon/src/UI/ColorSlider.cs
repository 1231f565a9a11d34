using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraleLia.Common.UI
{
	/// <summary>
	/// A slider that displays various color gradients including hue
	/// (the color wheel)
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("PointChanged")]
	public class ColorSlider : UserControl
	{
		private int crop = 3;
		private Color selectedIn = Color.Blue;
		private Color selectedOut = Color.White;
		private Color notSelectedIn = Color.Black;
		private Color notSelectedOut = Color.DarkGray;
		private int arrowOutWidth = 5;
		private int arrowInWidth = 3;
		private int arrowOutLength = 9;
		private int arrowInLength = 7;
		
		private int minimum = -32768;
		private int maximum = 32767;
		private int increment = 15;
		
		private int value = 0;
		private Orientation orientation = Orientation.Horizontal;
		private GradientType gradientType = GradientType.Normal;
		private Color minColor = Color.White;
		private Color maxColor = Color.Black;
		
		private Color hatchColor1 = Color.Silver;
		private Color hatchColor2 = Color.White;
		
		private Color lineColor = Color.DarkGray;
		private int lineWidth = 1;
		
		private EdgeStyle edgeStyle = EdgeStyle.SolidBox;
		private Color insideEdgeColor = Color.White;
		private Color outsideEdgeColor = Color.DarkGray;
		
		private Color[] gradient;
		private Bitmap bitmap;

		private bool shift = false;
		private bool mouseDown = false;
		private bool mouseIn = false;
		
		private IContainer components;

		public ColorSlider()
		{
			InitializeComponent();
			ResizeRedraw = true;
			DoubleBuffered = true;
			// The hue table must exist before any SetBitmap call, since SetBitmap indexes into it.
			SetGradient();
		}
		
		#region Events

		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
		
		#endregion
		
		#region Accessors
		
		/// <summary>
		/// Returns an RGB color based on the saturation and hue of the slider
		/// when in hue mode
		/// </summary>
		public Color ValueColor {
			get {
				// In hue mode the value is read as degrees, with full saturation and brightness.
				if(gradientType == GradientType.Hue)
					return HsvToRgb(value, 100, 100);
				else
					throw new NotImplementedException("ValueColor for non hsv values is not done yet.");
			}
		}

		/// <summary>
		/// Gets and sets the minimum value for the slider.  Must be lower
		/// than Maximum
		/// </summary>
		public int Minimum
		{
			get { return minimum; }
			set
			{
				if (minimum != value)
				{
					minimum = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the maximum value for the slider.  Must be higher
		/// than Minimum
		/// </summary>
		public int Maximum
		{
			get { return maximum; }
			set
			{
				if (maximum != value)
				{
					maximum = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the increment used when the shift button is held and 
		/// the slider is clicked or the wheel is used
		/// </summary>
		public int Increment
		{
			get { return increment; }
			set
			{
				if (increment != value)
				{
					increment = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the value of the slider.  Must be between Minimum and
		/// Maximum.
		/// </summary>
		public int Value
		{
			get { return value; }
			set
			{
				// ValueChanged fires only on a real change and before the repaint. Nothing here
				// keeps the value within Minimum..Maximum.
				if (this.value != value)
				{
					this.value = value;
					this.OnValueChanged();
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the Orientation of the slider.  Defaults to horizontal
		/// </summary>
		public Orientation Orientation
		{
			get { return orientation; }
			set
			{
				if (orientation != value)
				{
					orientation = value;
					SetBitmap();
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the GradientType of the slider.  Defaults to Normal
		/// </summary>
		public GradientType GradientType
		{
			get { return gradientType; }
			set
			{
				if (gradientType != value)
				{
					gradientType = value;
					if(gradientType == GradientType.Hue){
						// In hue mode the gradient is the BackgroundImage and DrawSlider paints no
						// gradient. Normal mode clears it so the linear gradient shows.
						if(BackgroundImage == null)
							SetBitmap();
					}else{
						BackgroundImage = null;
					}
					Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the color at the minimum end of the slider.  Defaults
		/// to white
		/// </summary>
		public Color MinColor
		{
			get { return minColor; }
			set
			{
				if (minColor != value)
				{
					minColor = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the color at the maximum end of the slider.  Defaults
		/// to black
		/// </summary>
		public Color MaxColor
		{
			get { return maxColor; }
			set
			{
				if (maxColor != value)
				{
					maxColor = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the first color of a checkered hatch backdrop used
		/// when the gradient contains some amount of transparency.
		/// </summary>
		public Color HatchColor1
		{
			get { return hatchColor1; }
			set
			{
				if (hatchColor1 != value)
				{
					hatchColor1 = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the second color of a checkered hatch backdrop used
		/// when the gradient contains some amount of transparency.
		/// </summary>
		public Color HatchColor2
		{
			get { return hatchColor2; }
			set
			{
				if (hatchColor2 != value)
				{
					hatchColor2 = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the color of the lines around the edge of the slider 
		/// and the lines used when the shift button is pressed.
		/// </summary>
		public Color LineColor
		{
			get { return lineColor; }
			set
			{
				if (lineColor != value)
				{
					lineColor = value;
					this.Invalidate(true);
				}
			}
		}
		
		/// <summary>
		/// Gets and sets the width of the lines used when the shift key is
		/// pressed.
		/// </summary>
		public int LineWidth
		{
			get { return lineWidth; }
			set
			{
				if (lineWidth != value)
				{
					lineWidth = value;
					this.Invalidate(true);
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
					this.Invalidate(true);
				}
			}
		}
		
		public Color InsideEdgeColor
		{
			get { return insideEdgeColor; }
			set
			{
				if (insideEdgeColor != value)
				{
					insideEdgeColor = value;
					this.Invalidate(true);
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
					this.Invalidate(true);
				}
			}
		}
		
		#endregion
		
		#region Override methods
		
		protected override void OnSizeChanged(EventArgs e)
		{
			// The hue bitmap is sized to the control, so it is rebuilt whenever the size no longer
			// matches.
			if(gradientType == GradientType.Hue){
				if(BackgroundImage == null)
					SetBitmap();
				else if(BackgroundImage.Width != Width || BackgroundImage.Height != Height)
					SetBitmap();
			}
			base.OnSizeChanged(e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawSlider(e.Graphics);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			mouseIn = false;
			Invalidate(true);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			mouseIn = true;
			Invalidate(true);
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Values follow the drag only while the button is held. Releasing it commits the final
			// position.
			if(mouseDown)
				SetValue(e.X, e.Y);
			Invalidate(true);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mouseDown = false;
			SetValue(e.X, e.Y);
			Invalidate(true);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			mouseDown = true;
			Invalidate(true);
		}
		
		/// <summary>
		/// Increments the slider based on the direction and amount the wheel
		/// is moved.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// A positive wheel delta lowers the value and a negative one raises it. Holding shift
			// steps by Increment, then the result is kept within Minimum..Maximum.
			int newval = Value + -Math.Sign(e.Delta) * (shift ? increment : 1);
			
			if (newval < minimum)
				newval = minimum;
			if (newval > maximum)
				newval = maximum;
			
			Value = newval;
		}
		
		
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			shift = e.Shift;
			if(shift)
				Value = Clamp(Value, increment, minimum, maximum);
			Invalidate(true);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			shift = e.Shift;
			Invalidate(true);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			// A key-up is not received once focus is gone, so shift is cleared here to stop
			// snapping and grid lines from sticking.
			shift = false;
			Invalidate(true);
		}
		#endregion
		
		#region Private methods
		
		private void DrawSlider(Graphics g){
			if (gradientType == GradientType.Normal)
			{
				#region Draw the background gradient
				
				//Make sure we don't paint over the crop area and the edge
				Rectangle rect = Rectangle.Inflate(ClientRectangle, -2, -2);
				
				//If the gradient represents any kind of transparency, draw a hatch
				//backdrop to show it
				if (MinColor.A != 255 || MaxColor.A != 255)
				{
					using (Brush hatchBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, hatchColor1, hatchColor2))
					{
						g.RenderingOrigin = new Point(3,2);
						g.FillRectangle(hatchBrush, rect);
					}
				}
				
				//Draw the gradient
				if (orientation == Orientation.Horizontal)
				{
					using (Brush b = new LinearGradientBrush(ClientRectangle, minColor, maxColor, 0f))
					{
						g.FillRectangle(b, rect);
					}
				}else if (orientation == Orientation.Vertical) {
					using (Brush b = new LinearGradientBrush(ClientRectangle, minColor, maxColor, 90f))
					{
						g.FillRectangle(b, rect);
					}
				}
				
				#endregion
			}
			
			g.SmoothingMode = SmoothingMode.AntiAlias;
			#region Draw lines at each shift increment
			
			if(shift){
				using(Pen p = new Pen(lineColor, lineWidth))
				{
					// Uses the same mapping as the arrow, so each line sits where a snapped value
					// would put the arrow. Increment must be positive or this loop never ends, and
					// no line is drawn at maximum itself.
					for(int i=minimum; i<maximum; i+=increment)
					{
						if(orientation == Orientation.Horizontal)
						{
							int x = (i - minimum) * (Width-1-2*crop) / (maximum - minimum) + crop;
							g.DrawLine(p, x, 0, x, Height);
						}else if(orientation == Orientation.Vertical){
							int y = (i - minimum) * (Height-1-2*crop) / (maximum - minimum) + crop;
							g.DrawLine(p, 0, y, Width, y);
						}
					}
				}
			}
			#endregion
			g.SmoothingMode = SmoothingMode.None;
			#region Draw side crop
			
			//Draw the first "crop" pixels the same color as the background.  This
			//makes the edges look nice and not take up so much of the visible control
			using(SolidBrush sb = new SolidBrush(BackColor))
			{
					g.FillRectangle(
						sb,
						new Rectangle(0, 0, crop, Height)
					);
					g.FillRectangle(
						sb,
						new Rectangle(Width-crop, 0, crop, Height)
					);
			}
			
			#endregion
			#region Draw Edge
			
			Rectangle r = ClientRectangle;
			r.X += crop - 2;
			r.Width -= crop - 1;
			
			if (edgeStyle == EdgeStyle.SolidBox)
			{
				// DrawRectangle covers Width + 1 by Height + 1 pixels, so one is taken off to keep
				// the outline inside the control.
				r.Width -= 1;
				r.Height -= 1;
				using (Pen p = new Pen(outsideEdgeColor, 1f))
					g.DrawRectangle(p, r);
				
				using (Pen p = new Pen(insideEdgeColor, 1f))
				{
					r.Width -= 2;
					r.Height -= 2;
					r.X += 1;
					r.Y += 1;
					g.DrawRectangle(p, r);
				}
			}else if (edgeStyle == EdgeStyle.GroupBox)
			{
				GroupBoxRenderer.DrawGroupBox(g, r, System.Windows.Forms.VisualStyles.GroupBoxState.Disabled);
			}else if (edgeStyle == EdgeStyle.None)
			{
				r.Width -= 1;
				r.Height -= 1;
				using (Pen p = new Pen(Color.Transparent, 1f))
				{
					g.DrawRectangle(p, r);
					r.Width -= 2;
					r.Height -= 2;
					r.X += 1;
					r.Y += 1;
					g.DrawRectangle(p, r);
				}
			}
				
			#endregion
			
			g.SmoothingMode = SmoothingMode.AntiAlias;
			#region Draw Arrows
			if(orientation == Orientation.Horizontal)
			{
				// Integer mapping of value onto the track between the crop margins. For example,
				// Width 191, crop 3, range 0..255 and value 128 give 128 * 184 / 255 + 3 = 95.
				// Maximum must differ from Minimum or this divides by zero.
				int arrowPos = (value - minimum) * (Width - 1 - 2 * crop) / (maximum - minimum) + crop;
				
				if(mouseIn)
				{
					// Each arrow is a larger outer triangle with a smaller inner one drawn over it
					// one pixel further in, giving an outlined marker. The up arrows sit on the
					// bottom edge and the down arrows on the top edge.
					g.FillPolygon(
						new SolidBrush(selectedOut),
						MakeArrowPoints(Direction.Up, arrowPos, Height, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(selectedOut),
						MakeArrowPoints(Direction.Down, arrowPos, -1, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(selectedIn),
						MakeArrowPoints(Direction.Up, arrowPos, Height-1, arrowInWidth, arrowInLength)
					);
					
					g.FillPolygon(
						new SolidBrush(selectedIn),
						MakeArrowPoints(Direction.Down, arrowPos, 0, arrowInWidth, arrowInLength)
					);
					
				}else{
				
					g.FillPolygon(
						new SolidBrush(notSelectedOut),
						MakeArrowPoints(Direction.Up, arrowPos, Height, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(notSelectedOut),
						MakeArrowPoints(Direction.Down, arrowPos, -1, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(notSelectedIn),
						MakeArrowPoints(Direction.Up, arrowPos, Height-1, arrowInWidth, arrowInLength)
					);
					
					g.FillPolygon(
						new SolidBrush(notSelectedIn),
						MakeArrowPoints(Direction.Down, arrowPos, 0, arrowInWidth, arrowInLength)
					);
				}
			}else if(orientation == Orientation.Vertical){
				int arrowPos = (value - minimum) * (Height - 1 - 2 * crop) / (maximum - minimum) + crop;
				
				if(mouseIn)
				{
					g.FillPolygon(
						new SolidBrush(selectedOut),
						MakeArrowPoints(Direction.Left, Width, arrowPos, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(selectedOut),
						MakeArrowPoints(Direction.Right, -1, arrowPos, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(selectedIn),
						MakeArrowPoints(Direction.Left, Width-1, arrowPos, arrowInWidth, arrowInLength)
					);
					
					g.FillPolygon(
						new SolidBrush(selectedIn),
						MakeArrowPoints(Direction.Right, 0, arrowPos, arrowInWidth, arrowInLength)
					);
					
				}else{
				
					g.FillPolygon(
						new SolidBrush(notSelectedOut),
						MakeArrowPoints(Direction.Left, Width, arrowPos, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(notSelectedOut),
						MakeArrowPoints(Direction.Right, -1, arrowPos, arrowOutWidth, arrowOutLength)
					);
					
					g.FillPolygon(
						new SolidBrush(notSelectedIn),
						MakeArrowPoints(Direction.Left, Width-1, arrowPos, arrowInWidth, arrowInLength)
					);
					
					g.FillPolygon(
						new SolidBrush(notSelectedIn),
						MakeArrowPoints(Direction.Right, 0, arrowPos, arrowInWidth, arrowInLength)
					);
				}
			}
			#endregion
		}
		
		private Point[] MakeArrowPoints(Direction d, int x, int y, int arrowWidth, int arrowLength){
			Point p1 = new Point();
			Point p2 = new Point();
			Point p3 = new Point();
			if(d == Direction.Up){
				p1.X = x;
				p1.Y = y - arrowLength;
				p2.X = x - arrowWidth;
				p2.Y = y;
				p3.X = x + arrowWidth;
				p3.Y = y;
			}else if (d == Direction.Down){
				p1.X = x;
				p1.Y = y + arrowLength;
				p2.X = x - arrowWidth;
				p2.Y = y;
				p3.X = x + arrowWidth;
				p3.Y = y;
			}else if (d == Direction.Right){
				p1.X = x + arrowLength;
				p1.Y = y;
				p2.X = x;
				p2.Y = y - arrowWidth;
				p3.X = x;
				p3.Y = y + arrowWidth;
			}else if (d == Direction.Left){
				p1.X = x - arrowLength;
				p1.Y = y;
				p2.X = x;
				p2.Y = y - arrowWidth;
				p3.X = x;
				p3.Y = y + arrowWidth;
			}
			return new Point[] { p1, p2, p3 };
		}
		
		private void SetGradient(){
			gradient = new Color[360];
			for (int i = 0; i < 360; i++)
			{
				
				gradient[i] = HsvToRgb(i, 100, 100);
			}
		}
		private void SetBitmap(){
			bitmap = new Bitmap(Width, Height);
			if(orientation == Orientation.Horizontal)
			{
				// For a horizontal strip i = 360 * x / Width, so with x < Width it stays in 0..359
				// and the hue spans the full width. For example, Width 180 puts hue 180 at x = 90.
				for (int y = 0; y < bitmap.Height; y++)
					for (int x = 0; x < bitmap.Width; x++)
					{
						int i = gradient.Length * x / bitmap.Width;
						bitmap.SetPixel(x,y, gradient[i]);
					}
			}else if(orientation == Orientation.Vertical){
				for (int y = 0; y < bitmap.Height; y++)
					for (int x = 0; x < bitmap.Width; x++)
					{
						int i = gradient.Length * y / bitmap.Height;
						bitmap.SetPixel(x,y, gradient[i]);
					}
			}
			BackgroundImage = bitmap;
		}
		
		/// <summary>
		/// Sets the value of the slider based on the position of the specified
		/// x and y coordinates
		/// </summary>
		/// <param name="x">The x position to base the value upon</param>
		/// <param name="y">The y position to base the value upon</param>
		private void SetValue(int x, int y){
			int newval = 0;
			if(orientation == Orientation.Horizontal)
			{
				if(x > Width - 1 - 2 * crop)
					x = Width - 1 - 2 * crop;
				else if (x < crop)
					x = crop;
				x -= crop;
				// After the clamp and the subtraction x runs from 0 to Width - 1 - 3 * crop, so
				// newval runs from minimum to maximum. For example, Width 191, crop 3, range
				// 0..255 and x = 100 give 97 * 255 / 181 = 136.
				newval = (maximum - minimum) * x / (Width - 1 - 3 * crop) + minimum;
			}else if(orientation == Orientation.Vertical){
				if(y > Height - 1 - 2 * crop)
					y = Height - 1 - 2 * crop;
				else if (y < crop)
					y = crop;
				y -= crop;
				newval = (maximum - minimum) * y / (Height - 1 - 3 * crop) + minimum;
			}
			if(shift)
				Value = Clamp(newval, increment, minimum, maximum);
			else
				Value = newval;
		}
		
		/// <summary>
		/// Clamps an int to a multiple of the increment
		/// </summary>
		/// <param name="i">The int to clamp</param>
		/// <param name="multipleOf">The int to clamp i to a multiple of</param>
		/// <param name="min">The minumum value i is allowed to equal</param>
		/// <param name="max">The maximum value i is allowed to equal</param>
		/// <returns>The clamped i</returns>
		private int Clamp(int i, int multipleOf, int min, int max)
		{
			// Rounds i to the nearest multiple, with an exact half rounding down. For example,
			// with 15, i = 22 gives 15 and i = 23 gives 30. A multipleOf of zero throws
			// DivideByZeroException.
			int n = i % multipleOf;
			if(n <= multipleOf/2)
				i -= n;
			else
				i += multipleOf - n;
			// Rounding can step past either bound, so the limits are applied after it.
			if(i < min)
				i = min;
			if(i > max)
				i = max;
			return i;
		}
		
		/// <summary>
		/// Converts a hue in degrees and a saturation and value in percent
		/// to an RGB color
		/// </summary>
		public Color HsvToRgb(int hue, int saturation, int value)
		{
			double h;
			double s;
			double v;

			double r = 0;
			double g = 0;
			double b = 0;

			// Only hues that land in 0..359 here reach a case below. A negative hue stays negative
			// after %, matches no case and leaves the color black.
			h = hue % 360.0;

			// 0.0 <= saturation <= 1.0
			s = saturation / 100.0;

			// 0.0 <= value <= 1.0
			v = value / 100.0;

			if (s == 0.0)
			{
				r = v;
				g = v;
				b = v;
			}
			else
			{
				// The sector 0..5 picks which channel is full, which is rising and which is
				// falling. For example, hue 90 gives sector 1 and fraction 0.5, so the result is
				// (127, 255, 0).
				double hprime = h / 60.0;
				int m = (int)Math.Floor(hprime);
				double fraction = hprime - m;

				double p = v * (1 - s);
				double q = v * (1 - s * fraction);
				double t = v * (1 - s * (1 - fraction));

				switch (m)
				{
					case 0:
						r = v;
						g = t;
						b = p;
						break;

					case 1:
						r = q;
						g = v;
						b = p;
						break;

					case 2:
						r = p;
						g = v;
						b = t;
						break;

					case 3:
						r = p;
						g = q;
						b = v;
						break;

					case 4:
						r = t;
						g = p;
						b = v;
						break;

					case 5:
						r = v;
						g = p;
						b = q;
						break;
				}
			}

			// Casting truncates, so 0.5 becomes 127, not 128.
			return Color.FromArgb((int)(r * 255), (int)(g * 255), (int)(b * 255));
		}
		
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.SuspendLayout();
			// 
			// ColorSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ColorSlider";
			this.ResumeLayout(false);
		}
	}
}
