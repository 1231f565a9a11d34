using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{  
    /// <summary>
    /// NumberSlider contains 3 controls: a numeric up-down, randomize button, 
    /// and something that pretends to be a slider, but is really just a
    /// panel with a weird paint handler.  The idea is you can
    /// set the minimum, maximum, and increment values and use this slider for just about anything.
    /// </summary>
    public partial class NumberSlider 
        : UserControl
    {
        private NumericUpDown udValue;
        private Panel smSlider;
        private Button bRnd;
        
        public NumberSlider()
        {
            InitializeComponent();
            // These styles apply to this control itself, not to the slider panel.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool AllowRandom
        {
            get { return bRnd.Visible; }
            set
            {
                bRnd.Visible = value;
                bRnd.Enabled = value;
                if (value)
                {
                    // Leaves room for the button to the right of the number box.
                    this.udValue.Width = this.Width - this.bRnd.Width;
                }
                else
                {
                    this.udValue.Width = this.Width;
                }
            }
        }

        private void udValue_ValueChanged(object sender, EventArgs e) 
        {
            if (!tracking)
            {
                OnValueChanged();
            }
            Invalidate(true);
            Update();
        }
        
        private void DrawToGraphics(Graphics g) 
        {
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;                    
            // Inverse of setValueFromX: a value of 25 in 0..100 on a 200 px slider fills 50 px.
            double barWidth = ((double)udValue.Value - (double)udValue.Minimum) * (smSlider.Width / (double)(udValue.Maximum - udValue.Minimum));
            g.FillRectangle(SystemBrushes.ControlDarkDark, 0, 0, (float)barWidth, smSlider.Height);
        }

        private void smSlider_Paint(object sender, PaintEventArgs e) 
        {
            DrawToGraphics(e.Graphics);
        }

        /// <summary>
        /// True from mouse-down to mouse-up on the slider; ValueChanged is held back in between.
        /// </summary>
        private bool tracking = false;
        private Point lastMouseXY = new Point(0,0);
               
        protected void OnMouseDown(Object sender, MouseEventArgs e) 
        {
            base.OnMouseDown(e);
            tracking = true;
        }
        
        protected void OnMouseUp(Object sender, MouseEventArgs e) 
        {
            base.OnMouseUp(e);            
            // Ends the drag and sends its one notice, whether or not the value moved.
            tracking = false;
            OnValueChanged();
        }
        
        private void setValueFromX(int x) 
        {
            // Maps a pixel to the range. With Minimum 0, Maximum 100 and a 200 px slider, x = 50
            // gives 25. Drags past either end give out-of-range values, which the Value setter
            // clamps.
            Value = (x * ((double)(udValue.Maximum - udValue.Minimum) / smSlider.Width)) + (double)udValue.Minimum;
            Invalidate(true);
            Update();
        }

        protected void OnMouseMove(Object sender, MouseEventArgs e) 
        {
            base.OnMouseMove(e);
            lastMouseXY = new Point(e.X, e.Y);
            
            if (tracking) 
            {                
                setValueFromX(e.X);
            }
        }
        
        protected void OnMouseClick(Object sender, MouseEventArgs e) 
        {
            base.OnClick(e);
            setValueFromX(e.X);
        }
        
        protected void OnMouseDoubleClick(Object sender, MouseEventArgs e) 
        {
            base.OnDoubleClick(e);
            setValueFromX(e.X);
        }
        
        private EventHandler onValueChanged;
        public event EventHandler ValueChanged 
        {
            add 
            {
                onValueChanged += value;
            } 
            remove 
            {                
                onValueChanged -= value;
            }            
        }
        protected virtual void OnValueChanged() 
        {
            if (onValueChanged != null) 
            {                
                onValueChanged(this, EventArgs.Empty);
            }
        }

        private void bRnd_Click(object sender, EventArgs e)
        {
            Random r = new Random();
            int multiplier = (int)Math.Pow(10, udValue.DecimalPlaces);
            if (multiplier < 1)
            {
                multiplier = 1;
            }
            // Random.Next excludes its upper bound, so Maximum itself is never picked. With 2
            // decimal places and a range of 0..1, this yields 0.00 to 0.99. Minimum and Maximum
            // are truncated to whole numbers before scaling.
            Value = r.Next(((int)udValue.Minimum)*multiplier, ((int)udValue.Maximum)*multiplier) / (double)multiplier;
            // Raised even when the random pick equals the current value.
            OnValueChanged();
            Invalidate(true);
            Update();
        }

        private void NumberSlider_SizeChanged(object sender, EventArgs e)
        {
            // The slider takes whatever height the number box leaves.
            smSlider.Height = this.Height - this.udValue.Height;
        }

        public int DecimalPlaces
        {
            get { return udValue.DecimalPlaces; }
            set 
            {
                udValue.DecimalPlaces = value;
                Invalidate(true);
                Update();
            }
        }

        public double Increment
        {
            get { return (double)udValue.Increment; }
            set 
            { 
                // The decimal casts here and in Minimum and Maximum throw OverflowException for
                // NaN, infinity or values beyond decimal's range.
                udValue.Increment = (decimal)value;
                Invalidate(true);
                Update();
            }
        }

        public double Minimum
        {
            get { return (double)udValue.Minimum; }
            set 
            {
                udValue.Minimum = (decimal)value;
                Invalidate(true);
                Update();
            }
        }

        public double Maximum
        {
            get { return (double)udValue.Maximum; }
            set 
            {
                udValue.Maximum = (decimal)value;
                Invalidate(true);
                Update();
            }
        }
        
        double old_value = -1;
        public double Value
        {
            get { return (double)udValue.Value; }
            set 
            { 
                old_value = (double)udValue.Value;
                // Out-of-range values are clamped here rather than handed to the NumericUpDown,
                // which would throw. NaN fails all three tests and leaves the value unchanged.
                if (value >= (double)udValue.Minimum && value <= (double)udValue.Maximum)
                {
                    udValue.Value = (decimal)value;
                }
                if (value < (double)udValue.Minimum)
                {
                    udValue.Value = udValue.Minimum;
                }
                if (value > (double)udValue.Maximum)
                {
                    udValue.Value = udValue.Maximum;
                }
                // Notifies only on a real change and never mid-drag; a drag's single notice comes
                // from mouse-up.
                if (old_value != (double)udValue.Value)
                {
                    if (!tracking)
                        OnValueChanged();
                    Invalidate(true);
                    Update();
                }
            }
        }
    }
    
}
