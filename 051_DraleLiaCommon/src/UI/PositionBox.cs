using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleLia.Common.UI {
  [ToolboxItem(true)]
  [DefaultEvent("PositionBoxPointChanged")]
  public class PositionBox : UserControl {
    #region Fields

    /// <summary>
    /// Held in client pixels, 0 to Width-1 and 0 to Height-1; Point converts to and from the -100
    /// to 100 scale.
    /// </summary>
    PointF point;
    IContainer components;
    bool mouseDown;
    float lineWidth;
    float crossWidth;
    float arrowWidth;
    Color lineColor;
    Color crossColor;
    Pen linePen;
    Pen crossPen;
    float lineLength;
    bool restrict;
    Bitmap background;

    #endregion

    #region Events

    public event EventHandler PointChanged;

    #endregion

    #region Constructor

    public PositionBox() {
      InitializeComponent();
      // The pens are still null here, so this first UpdatePosition paints only the background.
      this.Point = new PointF(0, 0);
      this.lineWidth = 3;
      this.crossWidth = 3;
      this.arrowWidth = 3.5f;
      this.lineColor = Color.DarkGray;
      this.crossColor = Color.Black;
      this.linePen = new Pen(new SolidBrush(lineColor), lineWidth);
      this.crossPen = new Pen(new SolidBrush(crossColor), crossWidth);
      this.lineLength = 6;
      this.restrict = true;
      this.UpdatePosition();
    }

    #endregion

    #region Methods

    protected override void OnPaint(PaintEventArgs e) {
      this.UpdatePosition();
      base.OnPaint(e);
    }

    private void DoUpdate(object sender, EventArgs e) {
      this.UpdatePosition();
    }

    public Bitmap Image {
      get { return this.background; }
      set {
        // A null image is ignored, so the previous background stays.
        if (value == null) { return; }
        // A larger image shrinks the control's shorter side to keep the aspect ratio, then is
        // resampled. For a 98x98 box and a 400x200 image, Height becomes round(98*200/400) = 49,
        // which MinimumSize raises to 55.
        if (value.Width > this.Width || value.Height > this.Height) {
          if (value.Width > value.Height) {
            this.Height = (int)Math.Round(this.Width * value.Height * 1.0 / value.Width);
          } else {
            this.Width = (int)Math.Round(this.Height * value.Width * 1.0 / value.Height);
          }
          this.background = new Bitmap(this.Width, this.Height);
          for (int i = 0; i < background.Height; i++) {
            for (int j = 0; j < background.Width; j++) {
              // Nearest-pixel sampling that maps the first and last columns and rows onto the
              // image's edge pixels.
              double xp = (1.0 * j) / (this.Width - 1);
              int x = (int)Math.Round(xp * (value.Width - 1));
              double yp = (1.0 * i) / (this.Height - 1);
              int y = (int)Math.Round(yp * (value.Height - 1));
              Color c = value.GetPixel(x, y);
              background.SetPixel(j, i, c);
            }
          }
        } else {
          // A smaller image resizes the control to fit it and is kept without copying.
          this.Width = value.Width;
          this.Height = value.Height;
          this.BackgroundImageLayout = ImageLayout.Center;
          this.background = value;
        }
        UpdatePosition();
      }
    }
    public PointF Point {
      get {
        // With Width 98, pixel 48.5 gives (48.5*200/97)-100 = 0, and pixel 97 gives 100.
        return new PointF((point.X * 200 / (Width - 1)) - 100, (point.Y * 200 / (Height - 1)) - 100);
      }
      set {
        // Inverse of the getter: -100 maps to pixel 0, 0 to (Width-1)/2 and 100 to Width-1.
        float dx = ((100 + value.X) / 2) * (Width - 1) / 100;
        float dy = ((100 + value.Y) / 2) * (Height - 1) / 100;
        point = new PointF(dx, dy);
        UpdatePosition();
        OnPointChanged();
      }
    }

    private Color Average(int x, int y, Bitmap src) {
      int height = src.Height;
      int width = src.Width;
      int radiusX = 2;
      int radiusY = 2;
      int weight = 1;
      int b = src.GetPixel(x, y).B;
      int g = src.GetPixel(x, y).G;
      int r = src.GetPixel(x, y).R;
      int a = src.GetPixel(x, y).A;
      for (int j = y-radiusY; j < y+radiusY; j++) {
        for (int k = x-radiusX; k < x+radiusX; k++) {
          if (k > 0 && k < width && j > 0 && j < height && k != x && j != y) {
            b += src.GetPixel(k, j).B;
            g += src.GetPixel(k, j).G;
            r += src.GetPixel(k, j).R;
            a += src.GetPixel(k, j).A;
            weight += 1;
          }
        }
      }
      if (weight != 0) {
        b /= weight;
        g /= weight;
        r /= weight;
        a /= weight;
      }
      if (b < 0) { b = 0; }
      if (b > 255) { b = 255; }
      if (g < 0) { g = 0; }
      if (g > 255) { g = 255; }
      if (r < 0) { r = 0; }
      if (r > 255) { r = 255; }
      if (a < 0) { a = 0; }
      if (a > 255) { a = 255; }
      return Color.FromArgb(a, r, g, b);
    }

    private void InitializeComponent() {
      //
      // PositionBox
      // 
      this.SuspendLayout();
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BorderStyle = BorderStyle.FixedSingle;
      this.Cursor = Cursors.Default;
      this.MinimumSize = new Size(2, 55);
      this.Name = "PositionBox";
      this.Size = new Size(98, 98);
      this.VisibleChanged += new EventHandler(DoUpdate);
      this.MouseMove += new MouseEventHandler(OnMouseMove);
      this.MouseDown += new MouseEventHandler(OnMouseDown);
      this.MouseUp += new MouseEventHandler(OnMouseUp);
      this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected virtual void OnPointChanged() {
      if (PointChanged != null) {
        PointChanged(this, EventArgs.Empty);
      }
    }

    private void OnMouseDown(object sender, MouseEventArgs e) {
      mouseDown = true;
      this.point.X = e.X;
      this.point.Y = e.Y;
      this.UpdatePosition();
    }

    /// <summary>
    /// Redraws only while the button is held and the cursor has actually moved.
    /// </summary>
    private void OnMouseMove(object sender, MouseEventArgs e) {
      if (mouseDown) {
        if (this.point.X != e.X || this.point.Y != e.Y) {
          this.point.X = e.X;
          this.point.Y = e.Y;
          this.UpdatePosition();
        }
      }
    }

    /// <summary>
    /// Takes the release position even if no press was seen first.
    /// </summary>
    private void OnMouseUp(object sender, MouseEventArgs e) {
      this.point.X = e.X;
      this.point.Y = e.Y;
      this.UpdatePosition();
      mouseDown = false;
    }

    private void UpdatePosition() {
      // Draws straight onto the control rather than into the paint event's Graphics.
      Graphics g = this.CreateGraphics();
      using (Brush backgroundBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Silver, Color.White)) {
        g.FillRectangle(backgroundBrush, this.ClientRectangle);
      }
      if (this.background != null) {
        g.DrawImage(this.background, 0, 0);
      }
      g.SmoothingMode = SmoothingMode.AntiAlias;

      // Clamping keeps Point within -100 to 100 when the cursor leaves the control during a drag.
      if (restrict) {
        if (this.point.X < 0) { this.point.X = 0; }
        if (this.point.X > Width - 1) { this.point.X = Width - 1; }
        if (this.point.Y < 0) { this.point.Y = 0; }
        if (this.point.Y > Height - 1) { this.point.Y = Height - 1; }
      }
      // Needed because the constructor calls this before the pens exist.
      if (linePen != null && crossPen != null) {
        linePen.EndCap = LineCap.Round;
        linePen.StartCap = LineCap.Round;
        g.DrawLine(linePen, new PointF((float)(this.Width / 2 - 1), (float)(this.Height / 2 - 1)), new PointF(this.point.X - 1, this.point.Y - 1));
        g.DrawLine(crossPen, new PointF(this.point.X - lineLength - 1, this.point.Y - 1), new PointF(point.X + lineLength - 1, this.point.Y - 1));
        g.DrawLine(crossPen, new PointF(this.point.X - 1, this.point.Y - lineLength - 1), new PointF(point.X - 1, this.point.Y + lineLength - 1));
        using (Brush arrowBrush = new SolidBrush(crossColor)) {
          g.FillPolygon(arrowBrush, MakeArrowPoints(Direction.Up, this.point.X - 1, this.point.Y - 1 - lineLength));
          g.FillPolygon(arrowBrush, MakeArrowPoints(Direction.Down, this.point.X - 1, this.point.Y - 1 + lineLength));
          g.FillPolygon(arrowBrush, MakeArrowPoints(Direction.Left, this.point.X - 1 - lineLength, this.point.Y - 1));
          g.FillPolygon(arrowBrush, MakeArrowPoints(Direction.Right, this.point.X - 1 + lineLength, this.point.Y - 1));
        }
      }
      g.Dispose();
      this.OnPointChanged();
    }

    /// <summary>
    /// Triangle whose tip lies arrowWidth beyond (x, y) in direction d, with a base 2*arrowWidth
    /// wide through (x, y).
    /// </summary>
    private PointF[] MakeArrowPoints(Direction d, float x, float y) {
      PointF tip = new Point();
      PointF arm1 = new Point();
      PointF arm2 = new Point();
      if (d == Direction.Up) {
        tip.X = x;
        tip.Y = y - arrowWidth;
        arm1.X = x - arrowWidth;
        arm1.Y = y;
        arm2.X = x + arrowWidth;
        arm2.Y = y;
      } else if (d == Direction.Down) {
        tip.X = x;
        tip.Y = y + arrowWidth;
        arm1.X = x - arrowWidth;
        arm1.Y = y;
        arm2.X = x + arrowWidth;
        arm2.Y = y;
      } else if (d == Direction.Right) {
        tip.X = x + arrowWidth;
        tip.Y = y;
        arm1.X = x;
        arm1.Y = y - arrowWidth;
        arm2.X = x;
        arm2.Y = y + arrowWidth;

      } else if (d == Direction.Left) {
        tip.X = x - arrowWidth;
        tip.Y = y;
        arm1.X = x;
        arm1.Y = y - arrowWidth;
        arm2.X = x;
        arm2.Y = y + arrowWidth;
      }
      return new PointF[] { tip, arm1, arm2 };
    }
    #endregion

  }
}
