using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace DraleLia.Common.UI
{
    /// <summary>
    /// User control that draws a progress bar and sweeps a glow across it. What is drawn trails
    /// Value, so a change animates instead of jumping.
    /// </summary>
    public class ColoredProgressBar : UserControl
    {
        private System.Windows.Forms.Timer pulseTimer;
        private System.Windows.Forms.Timer valueTimer;
        private System.ComponentModel.IContainer components;
        private EventHandler valueChanged;
        /// <summary>
        /// Percentage actually painted. valueTimer moves it one step per tick toward value, so
        /// every width computation uses this and not value.
        /// </summary>
        private int drawValue;

        #region Constructors and Destructors

        public ColoredProgressBar()
        {
            InitializeComponent();
            
            DoubleBuffered = true;

            pulseTimer = new System.Windows.Forms.Timer();
            // The glow moves 4 px per tick, so the tick interval sets the sweep speed.
            pulseTimer.Interval = 10;
            pulseTimer.Tick += new EventHandler(pulseTimer_Tick);
            pulseTimer.Start();

            valueTimer = new System.Windows.Forms.Timer();
            valueTimer.Interval = 2;
            valueTimer.Tick += new EventHandler(valueTimer_Tick);
            valueTimer.Start();
        }

        #endregion

        #region Event Handlers & Events

        private void valueTimer_Tick(object sender, EventArgs e)
        {
            // One step per tick in either direction, so going from 0 to 100 takes 100 ticks.
            if (drawValue < value)
            {
                drawValue++;
            }
            else if (drawValue > value)
            {
                drawValue--;
            }
            // While pulsing, pulseTimer already invalidates on every tick, so a second repaint
            // here would be redundant.
            if (!pulsing)
            {
                Invalidate(true);
            }
        }

        private void pulseTimer_Tick(object sender, EventArgs e)
        {
            // With pulsing off, a glow outside -100..Width+100 is parked at -200 and stays there,
            // because -200 keeps matching this test. A sweep already on the bar runs to its end
            // first.
            if (!pulsing && (glow > Width + 100 || glow < -100))
            {
                glow = -200;
            }
            else
            {
                glow += 4;
            }

            // Restarts the sweep once the glow is past the right edge. With Width 150 the glow
            // runs from -200 to 352 and then resets.
            if (glow > Width + 200)
            {
                glow = -200;
            }

            Invalidate(true);
        }
        public event System.EventHandler ValueChanged
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // are serialized.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.valueChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.valueChanged -= value;
            }
        }

        protected virtual void OnValueChanged()
        {
            if (this.valueChanged != null)
            {
                valueChanged(this, EventArgs.Empty);
            }
            
            // Repaints even when nobody is subscribed.
            Invalidate(true);
        }
        #endregion


        #region Properties

        private int value;
        public int Value
        {
            get { return value; }
            set 
            {
                // Assigning the current value raises no event, and it skips the range check.
                if (value != this.value)
                {
                    // The check is inclusive, so both 0 and 100 are accepted.
                    if (value > 100 || value < 0)
                    {
                        throw new ArgumentException("A value of " + value.ToString() + " is not valid for Value, correct range is (0, 100)");
                    }
                    this.value = value;
                    OnValueChanged(); 
                }
            }
        }

        private Color color = Color.DarkTurquoise;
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

        private int glow = -200;

        private bool pulsing = true;
        public bool Pulsing
        {
            get
            {
                return pulsing;
            }
            set
            {
                if (pulsing != value)
                {
                    // Nothing is invalidated here. The change shows on the next pulse tick, and
                    // pulseTimer keeps running either way.
                    pulsing = value;
                }
            }
        }

        #endregion

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Height is always 23. Width follows the proposal.
            return new Size(proposedSize.Width, 23);
        }

        #region Methods

        #region Overrides/Paint related

        /// <summary>
        /// Handles drawing the progress bar
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The layers are painted back to front in this order: native track, fill, end shading,
            // top highlight, bottom highlight, glow. The glow must come last so that it lies over
            // the rest.
            ProgressBarRenderer.DrawHorizontalBar(e.Graphics, ClientRectangle); 

            DrawBar(e.Graphics);
            DrawBarEndCaps(e.Graphics); 
            DrawBarTopHighlighting(e.Graphics);

            // Alpha rises while the glow moves from 0 to the middle of the bar, then falls to 0 at
            // the bar's end. With barWidth 100, glow 30 gives 30 and glow 80 gives 20.
            int alpha = Math.Abs(glow);
            // Fill width is drawValue percent of the inner width, leaving a 1 px border. Width 152
            // at 50 gives 75.
            int barWidth = drawValue * (Width - 2) / 100;
            if (glow > barWidth / 2)
            {
                alpha = Math.Abs(barWidth - glow);
            }
            if (glow > barWidth || glow < 0)
            {
                alpha = 0;
            }
            if (!pulsing && glow > Width + 100)
            {
                alpha = 0;
            }
            // Capped at 40, so the bottom highlight's top alpha stays at or below 140.
            int bottomHighlightAlpha = (int)Math.Min(40, 0.5 * alpha);
            DrawBarBottomHighlighting(e.Graphics, bottomHighlightAlpha);

            // The glow is drawn while pulsing, or while an earlier sweep is still finishing. -200
            // is the parked position.
            if (pulsing || (glow <= Width + 100 && glow != -200))
            {
                DrawGlow(e.Graphics);
            }
        }

        #endregion

        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Timers are stopped before disposal so no tick invalidates a disposed control.
                valueTimer.Stop();
                valueTimer.Dispose();
                
                pulseTimer.Stop();
                pulseTimer.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Drawing

        #region Drawing the Bar Itself

        /// <summary>
        /// Draws the bar
        /// </summary>
        /// <param name="g"></param>
        private void DrawBar(Graphics g)
        {

            // how many pixels the bar's width should be
            int barWidth = drawValue * (Width - 2) / 100;

            using (Brush bb = new SolidBrush(color))
            {
                g.FillRectangle(bb, new Rectangle(1, 1, barWidth, Height - 2));
            }
        }

        /// <summary>
        /// Draws the shadows on the end caps of the bar
        /// </summary>
        /// <param name="g"></param>
        private void DrawBarEndCaps(Graphics g)
        {
            // how many pixels the bar's width should be
            int barWidth = drawValue * (Width - 2) / 100;

            // This clip stays set on the Graphics for the later drawing steps in OnPaint. It keeps
            // the shading, which starts left of x when the bar is short, inside the filled part.
            g.Clip = new Region(new Rectangle(0, 0, barWidth + 1, Height));

            Color blackstart = Color.FromArgb(60, Color.Black);
            Color blackend = Color.FromArgb(0, Color.Black);
            Color blackmid = Color.FromArgb(20, Color.Black);
            int endwidth = 4;
            int midwidth = 18;
            // Both gradient points share one y, so the gradient is horizontal and that y has no
            // effect on the fill. The right end is darkest 4 px in from the edge and fades over 18
            // px to the left.
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(barWidth - endwidth, 66), new Point(barWidth, 66), blackstart, blackmid))
            {
                g.FillRectangle(bb, new Rectangle(barWidth - endwidth, 1, endwidth, Height - 2));
            }
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(barWidth - endwidth, 66), new Point(barWidth - endwidth - midwidth, 66), blackstart, blackend))
            {
                g.FillRectangle(bb, new Rectangle(barWidth - endwidth - midwidth + 1, 1, midwidth - 1, Height - 2));
            }
            // The left end mirrors the right one.
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(1 + endwidth, 66), new Point(1, 66), blackstart, blackmid))
            {
                g.FillRectangle(bb, new Rectangle(1, 1, endwidth, Height - 2));
            }
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(1 + endwidth - 1, 66), new Point(1 + endwidth + midwidth - 1, 66), blackstart, blackend))
            {
                g.FillRectangle(bb, new Rectangle(1 + endwidth - 1, 1, midwidth - 1, Height - 2));
            }

        }

        /// <summary>
        /// Draws the highlight at the top of the bar
        /// </summary>
        /// <param name="g"></param>
        private void DrawBarTopHighlighting(Graphics g)
        {
            // how many pixels the bar's width should be
            int barWidth = drawValue * (Width - 2) / 100;

            Color topstart = Color.FromArgb(200, Color.White);
            Color topend = Color.FromArgb(100, Color.White);
            // The highlight is at most 6 px and stays within the top half. Height 23 gives 6, and
            // Height 10 gives 4.
            int topheight = Math.Min(6, Height / 2 - 1);
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 1), new Point(0, 1 + topheight), topstart, topend))
            {
                g.FillRectangle(bb, new Rectangle(1, 1, barWidth, topheight));
            }

        }

        /// <summary>
        /// Draws the highlight at the bottom of the bar
        /// </summary>
        /// <param name="g"></param>
        /// <param name="alpha"></param>
        private void DrawBarBottomHighlighting(Graphics g, int alpha)
        {
            // how many pixels the bar's width should be
            int barWidth = drawValue * (Width - 2) / 100;

            Color topstart = Color.FromArgb(100 + alpha, Color.White);
            Color topend = Color.FromArgb(alpha, Color.White);
            int topheight = 6;
            // The gradient runs upward from the bottom edge, strongest at the bottom.
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, Height - 1), new Point(0, Height - topheight + 1), topstart, topend))
            {
                g.FillRectangle(bb, new Rectangle(1, Height - topheight + 1, barWidth, topheight));
            }
        }

        /// <summary>
        /// Draws the glow that sweeps the bar
        /// </summary>
        /// <param name="g"></param>
        private void DrawGlow(Graphics g)
        {
            // how many pixels the bar's width should be
            int barWidth = drawValue * (Width - 2) / 100;

            int gradientWidth = 40;
            int flatWidth = 10;
            Color glowstart = Color.FromArgb(120, Color.White);
            Color glowend = Color.FromArgb(0, Color.White);

            // Limits the glow to the filled part of the bar.
            g.Clip = new Region(new Rectangle(0, 0, barWidth + 1, Height));

            // The band is centered on glow: a 20 px solid core with a 40 px fade on each side, 100
            // px in all.
            int x1 = glow - flatWidth - gradientWidth;
            int x2 = glow - flatWidth;
            int x3 = glow + flatWidth;
            int x4 = glow + flatWidth + gradientWidth;

            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(x1, 66), new Point(x2, 66), glowend, glowstart))
            {
                g.FillRectangle(bb, new Rectangle(x1 + 1, 0, x2 - x1, Height));
            }
            using (Brush bb = new SolidBrush(glowstart))
            {
                g.FillRectangle(bb, new Rectangle(x2 + 1, 0, x3 - x2, Height));
            }
            using (Brush bb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(x3, 66), new Point(x4, 66), glowstart, glowend))
            {
                g.FillRectangle(bb, new Rectangle(x3 + 1, 0, x4 - x3, Height));
            }
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region Initialization

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColoredProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ColoredProgressBar";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(150, 23);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
