using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DraleLia.Common.Drawing;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// A UserControl that allows the user to select a color from a color wheel
    /// using mouse input. You can customize the border colors and widths,
    /// as well as the line colors and widths used when the user moves
    /// the mouse with modifier keys held down: the shift key clamps the hue
    /// (draws lines from the center to the border for each hue step), the control key
    /// keeps the saturation (draws the saturation circle), and the alt key keeps the hue
    /// (draws a line from the center to the border for the hue).
    /// Combinations of the keys combine the clamping and draw dots or lines for the steps.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("ColorChanged")]
    public class ColorWheel : UserControl
    {        
        private int lastWidth;
        private int lastHeight;
        private bool shiftDown;
        private bool altDown;
        private bool controlDown;
        private bool mouseDown;
        private int lastHue;
        private int lastSaturation;
        private PointF lastMousePosition;
        private int borderSize = 4;
        private bool drawDots = true;
        private int hueIncrement = 15;
        private int saturationIncrement = 10;
        private ColorHSV colorHsv = ColorHSV.FromColor(Color.White);
        private Color borderColor = Color.DarkGray;
        private float borderWidth = 2f;
        private Color circleColor = Color.Black;
        private float circleWidth = 1f;
        private Color clampLineColor = Color.LightGray;
        private float clampLineWidth = 1.8f;
        private Color clampDotColor = Color.DarkGray;
        private float clampDotWidth = 4f;
        private float circleRadius = 3f;

        /// <summary>
        /// Constructs a ColorWheel object.
        /// </summary>
        public ColorWheel()
        {
            InitializeComponent();

            // To handle resize logic.
            ResizeRedraw = true;
            // Every guide and the background depend on the size, so the whole control is repainted
            // on resize; double buffering avoids flicker while dragging.
            DoubleBuffered = true;
            if (BackgroundImage == null)
            {
                SetBackground();
            }
        }
        #region Properties
        [Category("Appearance")]
        public ColorHSV ColorHsv
        {
            get
            {
                return colorHsv;
            }
            set
            {
                // Only a differing value repaints and raises ColorChanged, so setting the current
                // color again from a handler raises nothing.
                if (colorHsv != value)
                {
                    colorHsv = value;
                    Invalidate(true);
                    OnColorChanged();
                }
            }
        }
        [Category("Appearance")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public float BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                if (borderWidth != value)
                {
                    borderWidth = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public Color CircleColor
        {
            get
            {
                return circleColor;
            }
            set
            {
                if (circleColor != value)
                {
                    circleColor = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public float CircleWidth
        {
            get
            {
                return circleWidth;
            }
            set
            {
                if (circleWidth != value)
                {
                    circleWidth = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public Color ClampLineColor
        {
            get
            {
                return clampLineColor;
            }
            set
            {
                if (clampLineColor != value)
                {
                    clampLineColor = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public float ClampLineWidth
        {
            get
            {
                return clampLineWidth;
            }
            set
            {
                if (clampLineWidth != value)
                {
                    clampLineWidth = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public Color ClampDotColor
        {
            get
            {
                return clampDotColor;
            }
            set
            {
                if (clampDotColor != value)
                {
                    clampDotColor = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public float ClampDotWidth
        {
            get
            {
                return clampDotWidth;
            }
            set
            {
                if (clampDotWidth != value)
                {
                    clampDotWidth = value;
                    Invalidate(true);
                }
            }
        }
        [Category("Appearance")]
        public float CircleRadius
        {
            get
            {
                return circleRadius;
            }
            set
            {
                if (circleRadius != value)
                {
                    circleRadius = value;
                    Invalidate(true);
                }
            }
        }
        #endregion
        #region Event code
        public event EventHandler ColorChanged;
        protected virtual void OnColorChanged()
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }
        #endregion
        #region Drawing Code
        /// <summary>
        /// Draws the ColorWheel with border and cursor circles
        /// </summary>
        /// <param name="g"></param>
        private void DrawWheel(Graphics g)
        {
            PointF center = new PointF(Width / 2f, Height / 2f);
            // Integer halves: a 100 pixel control with borderSize 4 gives 50 - 8 = 42. MinimumSize
            // of 50 keeps this at least 17, so divisions by the radius have a positive divisor.
            int radius = Math.Min(Width / 2, Height / 2) - 2 * borderSize;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // This code draws the clamping guides for the
            // modifier keys that are pressed
            if (shiftDown && controlDown && altDown)
            {
                using (Pen clampPen = new Pen(clampLineColor, clampLineWidth))
                {
                    using (Brush clampDotBrush = new SolidBrush(clampDotColor))
                    {
                        // Both increments must stay positive; a zero step would never end these
                        // loops. With step 10 there are 11 rings, the first of zero radius.
                        for (int j = 0; j <= 100; j += saturationIncrement)
                        {
                            // The product is divided as integers before becoming float, so ring
                            // radii are whole pixels: step 10 with radius 42 gives 4, not 4.2.
                            float satRadius = j * radius / 100;
                            g.DrawEllipse(clampPen, center.X - satRadius, center.Y - satRadius, 2 * satRadius, 2 * satRadius);
                        }

                        for (int i = 0; i < 360; i += hueIncrement)
                        {
                            // Hue is in degrees; PolarPoint is given radians.
                            PointF p = new PolarPoint(radius, (float)(i * Math.PI / 180)).ToPointF();
                            p.X += center.X;
                            p.Y += center.Y;
                            g.DrawLine(clampPen, center, p);
                            if (drawDots)
                            {
                                // Starting one step out skips the center, which would otherwise
                                // get a dot per hue line; it is drawn once below.
                                for (int j = saturationIncrement; j <= 100; j += saturationIncrement)
                                {
                                    float satRadius = j * radius / 100;
                                    PointF p2 = new PolarPoint(satRadius, (float)(i * Math.PI / 180)).ToPointF();
                                    p2.X += center.X;
                                    p2.Y += center.Y;
                                    g.FillEllipse(clampDotBrush, p2.X - clampDotWidth / 2f, p2.Y - clampDotWidth / 2f, clampDotWidth, clampDotWidth);
                                }
                            }
                        }
                        if (drawDots)
                        {
                            PointF p = new PointF(center.X, center.Y);
                            g.FillEllipse(clampDotBrush, p.X - clampDotWidth / 2f, p.Y - clampDotWidth / 2f, clampDotWidth, clampDotWidth); 
                        }
                    }
                } 
            }
            else if (shiftDown && controlDown)
            {
                using (Pen clampPen = new Pen(clampLineColor, clampLineWidth))
                {
                    using (Brush clampDotBrush = new SolidBrush(clampDotColor))
                    {
                        // A held saturation of 50 at radius 42 gives a ring of radius 21.
                        float satRadius = lastSaturation * radius / 100;
                        g.DrawEllipse(clampPen, center.X - satRadius, center.Y - satRadius, 2 * satRadius, 2 * satRadius);

                        for (int i = 0; i < 360; i += hueIncrement)
                        {
                            // With dots, only the points where each hue step crosses the held
                            // saturation circle are marked; without them full spokes are drawn.
                            if (drawDots)
                            {
                                PointF p = new PolarPoint(satRadius, (float)(i * Math.PI / 180)).ToPointF();
                                p.X += center.X;
                                p.Y += center.Y;
                                g.FillEllipse(clampDotBrush, p.X - clampDotWidth / 2f, p.Y - clampDotWidth / 2f, clampDotWidth, clampDotWidth);
                            }
                            else
                            {
                                PointF p = new PolarPoint(radius, (float)(i * Math.PI / 180)).ToPointF();
                                p.X += center.X;
                                p.Y += center.Y;
                                g.DrawLine(clampPen, center, p);
                            }
                        }
                    }
                }
            }
            else if (altDown && controlDown)
            {
                using (Pen clampPen = new Pen(clampLineColor, clampLineWidth))
                {
                    using (Brush clampDotBrush = new SolidBrush(clampDotColor))
                    {
                        PointF p = new PolarPoint(radius, (float)(lastHue * Math.PI / 180)).ToPointF();
                        p.X += center.X;
                        p.Y += center.Y;
                        g.DrawLine(clampPen, center, p);
                        for (int j = 0; j <= 100; j += saturationIncrement)
                        {
                            // With dots, the saturation steps are marked along the spoke of the
                            // held hue, the first at the center; without them full rings are
                            // drawn.
                            if (drawDots)
                            {
                                float satRadius = j * radius / 100;
                                PointF p2 = new PolarPoint(satRadius, (float)(lastHue * Math.PI / 180)).ToPointF();
                                p2.X += center.X;
                                p2.Y += center.Y;
                                g.FillEllipse(clampDotBrush, p2.X - clampDotWidth / 2f, p2.Y - clampDotWidth / 2f, clampDotWidth, clampDotWidth);
                            }
                            else
                            {
                                float satRadius = j * radius / 100;
                                g.DrawEllipse(clampPen, center.X - satRadius, center.Y - satRadius, 2 * satRadius, 2 * satRadius);
                            }
                        }
                    }
                }
            }
            else if (shiftDown)
            {
                using (Pen clampPen = new Pen(clampLineColor, clampLineWidth))
                {
                    for (int i = 0; i < 360; i += hueIncrement)
                    {
                        PointF p = new PolarPoint(radius, (float)(i * Math.PI / 180)).ToPointF();
                        p.X += center.X;
                        p.Y += center.Y;
                        g.DrawLine(clampPen, center, p);
                    }
                }
            }
            else if (controlDown)
            {
                using (Pen clampPen = new Pen(clampLineColor, clampLineWidth))
                {
                    float satRadius = lastSaturation * radius / 100;
                    g.DrawEllipse(clampPen, center.X - satRadius, center.Y - satRadius, 2 * satRadius, 2 * satRadius);
                }
            }
            else if (altDown)
            {
                using (Pen clampPen = new Pen(clampLineColor, clampLineWidth))
                {
                    PointF p = new PolarPoint(radius, (float)(lastHue * Math.PI / 180)).ToPointF();
                    p.X += center.X;
                    p.Y += center.Y;
                    g.DrawLine(clampPen, center, p);
                }
            }

            // Draw the wheel border.
            using (var borderPen = new Pen(borderColor, borderWidth))
            {
                // Inflating by -7 on each side leaves an 86 pixel ellipse on a 100 pixel control,
                // one pixel outside the 84 pixel wheel.
                g.DrawEllipse(borderPen, Rectangle.Inflate(ClientRectangle, -2 * borderSize + 1, -2 * borderSize + 1));
            }

            // Draw the the cursor at the appropriate position.
            using (var circlePen = new Pen(circleColor, circleWidth))
            {
                PointF hpoint = HsvToPoint(ColorHsv);

                var col = ColorHsv;
                // The cursor is filled with the selected hue and saturation at full value,
                // matching the wheel pixels beneath it whatever the current value is.
                using (Brush brush = new SolidBrush(new ColorHSV(col.Hue, ColorHsv.Saturation, 100).ToColor()))
                {
                    g.FillEllipse(brush, hpoint.X - circleRadius, hpoint.Y - circleRadius, 2f * circleRadius, 2f * circleRadius);
                }                
                g.DrawEllipse(circlePen, hpoint.X - circleRadius, hpoint.Y - circleRadius, 2f * circleRadius, 2f * circleRadius);
            }
        }

        /// <summary>
        /// Paints the background according to Hue and Saturation
        /// Assumes value of 100 and not being transparent
        /// </summary>
        private void SetBackground()
        {
            PointF center = new PointF(Width / 2f, Height / 2f);
            // The same center and radius formula is used in PointToHSV and HsvToPoint; they must
            // agree so a click yields the color painted under it.
            int radius = Math.Min(Width / 2, Height / 2) - 2 * borderSize;
            // Width and Height must be positive here; the constructor runs InitializeComponent
            // first, which sets MinimumSize.
            Bitmap wheel = new Bitmap(Width, Height);
            for (int y = 0; y < wheel.Height;  y++)
            {
                for (int x = 0; x < wheel.Width; x++)
                {
                    // Check whether this point is outside the ColorWheel
                    PointF thisPoint = new PointF(x, y);
                    double dist = Distance(center, thisPoint);
                    // Pixels up to one past the radius are colored; the border ellipse is drawn
                    // over them.
                    if (dist < radius + 1)
                    {
                        double angle = Math.Atan2(thisPoint.Y - center.Y, thisPoint.X - center.X);
                        // Atan2 gives -180 to 180 degrees with y growing downward, so a point
                        // straight above the center gives -90, stored as 270 below.
                        int hue = (int)Math.Round(angle / Math.PI * 180, 0);
                        // Because the FromColorHSV method doesn't check if hue is between 0-360,
                        // we have to do it manually first and adjust accordingly
                        if (hue > 360)
                        {
                            hue -= 360;
                        }
                        if (hue < 0)
                        {
                            hue += 360;
                        }
                        // Fringe pixels can exceed 100: distance 42.6 at radius 42 rounds to 101
                        // and is clamped.
                        int sat = (int)Math.Round(dist * 100 / radius, 0);
                        // Because the FromColorHSV method doesn't check if sat is between 0-100,
                        // we have to do it manually first and adjust accordingly
                        if (sat > 100)
                        {
                            sat = 100;
                        }
                        if (sat < 0)
                        {
                            sat = 0;
                        }
                        wheel.SetPixel(x, y, new ColorHSV(hue, sat, 100).ToColor());
                    }
                    else
                    {
                        wheel.SetPixel(x, y, Color.Transparent);
                    }
                }
            }
            BackgroundImage = wheel;
        }
        #endregion
        #region Utility methods
        private float Distance(PointF a, PointF b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        private void EnforceAspectRatio()
        {
            // Determines aspect ratio enforcement
            if (Width != lastWidth)
            {
                // Width changed
                Height = Width;
            }
            else if (Height != lastHeight)
            {
                Width = Height;
            }
            else
            {
                Width = Height; // Do this as the default case (i.e., first run of this method)
            }
            // The stored size is updated only after the assignment above, which is what lets the
            // nested size change see a difference. When both sides changed at once, the width
            // branch wins and the height follows it.
            lastWidth = Width;
            lastHeight = Height;
        }

        /// <summary>
        /// Converts a point on the ColorWheel control into a ColorHSV
        /// </summary>
        /// <param name="p">The pixel location, relative to the top-left corner of the ColorWheel</param>
        /// <returns></returns>
        private ColorHSV PointToHSV(PointF p)
        {
            PointF center = new PointF(Width / 2f, Height / 2f);
            double saturation = Distance(center, p);
            int radius = Math.Min(Width / 2, Height / 2) - 2 * borderSize;
            double angle = Math.Atan2(p.Y - center.Y, p.X - center.X);
            int hue = (int)Math.Round(angle / Math.PI * 180, 0);
            // Because the FromColorHSV method doesn't check if hue is between 0-360,
            // we have to do it manually first and adjust accordingly
            if (hue > 360)
            {
                hue -= 360;
            }
            if (hue < 0)
            {
                hue += 360;
            }
            // Points past the rim, reachable while dragging, clamp to 100, so the pick stays on
            // the rim in that direction.
            int sat = (int)Math.Round(saturation * 100 / radius, 0);
            // Because the FromColorHSV method doesn't check if sat is between 0-100,
            // we have to do it manually first and adjust accordingly
            if (sat > 100)
            {
                sat = 100;
            }
            if (sat < 0)
            {
                sat = 0;
            }
            // A picked color always has value 100, whatever value ColorHsv held before.
            return new ColorHSV(hue, sat, 100);
        }
        
        /// <summary>
        /// Converts from an HsvColor to a pixel value that appears on the control
        /// as a point from the top-left corner of the ColorWheel
        /// </summary>
        /// <param name="hsv"></param>
        /// <returns></returns>
        private PointF HsvToPoint(ColorHSV hsv)
        {
            PointF center = new PointF(Width / 2f, Height / 2f);
            int radius = Math.Min(Width / 2, Height / 2) - 2 * borderSize;

            float angle = (float)(hsv.Hue * Math.PI / 180);
            // At saturation 50 and radius 42 the cursor sits 21 pixels from the center.
            float saturationRadius = hsv.Saturation * radius / 100;
            PointF relativePosition = new PolarPoint(saturationRadius, angle).ToPointF();
            // Convert from relative to absolute position
            relativePosition.X += center.X;
            relativePosition.Y += center.Y;
            return relativePosition;
        }

        /// <summary>
        /// Clamps the hue and/or saturation according to the modifier keys held down:
        /// Shift clamps the hue to multiples of the hue increment,
        /// Control keeps the last saturation (with Alt, the saturation is clamped
        /// to multiples of the saturation increment instead),
        /// Alt keeps the last hue.
        /// </summary>
        /// <param name="hsv"></param>
        /// <returns></returns>
        private ColorHSV Clamp(ColorHSV hsv)
        {
            // Case 1: shift, control and alt
            if (shiftDown && controlDown && altDown)
            {
                // The branch order matches DrawWheel, so the guides shown are the rule in effect.
                // Shift and Alt without Control reach the Shift-only case, where Alt is ignored. A
                // clamped hue may come out as 360.
                hsv.Hue = ClampToMultiple(hsv.Hue, hueIncrement, 0, 360);
                hsv.Saturation = ClampToMultiple(hsv.Saturation, saturationIncrement, 0, 100);
            }
            // Case 2: shift and control
            else if (shiftDown && controlDown)
            {
                hsv.Hue = ClampToMultiple(hsv.Hue, hueIncrement, 0, 360);
                hsv.Saturation = lastSaturation;
            }
            // Case 3: control and alt
            else if (altDown && controlDown)
            {
                hsv.Hue = lastHue;
                hsv.Saturation = ClampToMultiple(hsv.Saturation, saturationIncrement, 0, 100);
            }
            // Case 4: shift only
            else if (shiftDown)
            {
                hsv.Hue = ClampToMultiple(hsv.Hue, hueIncrement, 0, 360);
            }
            // Case 5: control only
            else if (controlDown)
            {
                hsv.Saturation = lastSaturation;
            }
            // Case 6: alt only
            else if (altDown)
            {
                hsv.Hue = lastHue;
            }
            return hsv;
        }

        /**
           Clamp the int i to being a multiple of multipleOf
        */
        private int ClampToMultiple(int i, int multipleOf, int min, int max)
        {
            int remainder = i % multipleOf;
            // Rounds to the nearest multiple, ties down: with step 15, 22 gives 15, 23 gives 30
            // and 353 gives 360. A negative remainder works the same way: -4 gives 0. multipleOf
            // must be positive; zero throws on the modulo.
            if (remainder <= multipleOf / 2)
            {
                i -= remainder;
            }
            else
            {
                i += multipleOf - remainder;
            }
            // Check bounds (because maybe increment isn't a factor/divides evenly into 360/100
            // as in the case of 7)
            if (i < min)
            {
                i = min;
            }
            if (i > max)
            {
                i = max;
            }
            return i;
        }
        #endregion
        #region Overrides
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawWheel(e.Graphics);
        }
        /// <summary>
        /// Resizes, enforcing the square aspect ratio.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The background is rebuilt before the aspect ratio is enforced. Setting Width or
            // Height in EnforceAspectRatio raises this method again while lastWidth and lastHeight
            // still hold the old size, so the nested call sees a change and rebuilds the
            // background for the square size.
            base.OnSizeChanged(e);

            if (BackgroundImage == null)
            {
                SetBackground();
            }
            else if (Width != lastWidth || Height != lastHeight)
            {
                SetBackground();
            }
            EnforceAspectRatio();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.D)
            {
                // Toggle whether the dots are shown for the
                // shift + control + alt mode or not
                if (drawDots)
                {
                    // drawDots is also read by the Shift+Control and Alt+Control guides; the
                    // repaint at the end of this method shows the change.
                    drawDots = false;
                }
                else
                {
                    drawDots = true;
                }
            }
            // The held hue and saturation are captured before the modifier flags change, so Alt
            // and Control hold the color as it was when a key went down. Auto-repeat recaptures
            // from the already clamped color, so the held values stay put.
            lastHue = ColorHsv.Hue;
            lastSaturation = ColorHsv.Saturation;
            shiftDown = e.Shift;
            altDown = e.Alt;
            controlDown = e.Control;
            // During a drag the clamp is recomputed from the raw mouse position, not from the
            // clamped color, so releasing a modifier mid-drag returns to the unclamped pick.
            if (mouseDown)
            {
                ColorHsv = Clamp(PointToHSV(lastMousePosition));
            }
            else
            {
                ColorHsv = Clamp(ColorHsv);
                // Keeps lastMousePosition on the cursor drawn for the clamped color.
                lastMousePosition = HsvToPoint(ColorHsv);
            }
            Invalidate(true);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            shiftDown = e.Shift;
            altDown = e.Alt;
            controlDown = e.Control;
            // lastHue and lastSaturation are not recaptured here, so a release keeps the values
            // held since the last key press.
            if (mouseDown)
            {
                ColorHsv = Clamp(PointToHSV(lastMousePosition));
            }
            else
            {
                ColorHsv = Clamp(ColorHsv);
                lastMousePosition = HsvToPoint(ColorHsv);
            }
            Invalidate(true);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) // Left mouse button (normally the primary)
            {
                lastMousePosition = new PointF(e.X, e.Y);

                PointF center = new PointF(Width / 2f, Height / 2f);
                
                // Float halves here: for a 101 pixel wide control the accepted radius is 42.5
                // while PointToHSV uses 42; the saturation clamp there absorbs the difference.
                float radius = Math.Min(Width / 2f, Height / 2f) - 2 * borderSize;
                float distance = Distance(center, lastMousePosition);
                // A press outside the disk starts no drag and leaves the color unchanged.
                if (distance <= radius)
                {
                    mouseDown = true;
                    ColorHsv = Clamp(PointToHSV(lastMousePosition));
                }
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left && mouseDown) // Left mouse button (normally the primary)
            {
                lastMousePosition = new PointF(e.X, e.Y);
                ColorHsv = Clamp(PointToHSV(lastMousePosition));
                mouseDown = false;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseDown)
            {
                lastMousePosition = new PointF(e.X, e.Y);
                ColorHsv = Clamp(PointToHSV(lastMousePosition));
            }            
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Key events go to the focused control, so once focus moves a key release never
            // arrives here; clearing the flags stops guides and clamping from sticking.
            shiftDown = false;
            altDown = false;
            controlDown = false;
            Invalidate(true);
        }
        #endregion
        #region Visual Studio generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            // ColorWheel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "ColorWheel";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
