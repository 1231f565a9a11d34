// Stand-in for the host editor's API: the generated dialog's control for a DoubleVectorProperty: a
// pad showing the StaticImageUnderlay (click or drag to pick the point, a cross marks it) above an
// X and a Y slider with number boxes.
using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    internal sealed class DoubleVectorControl : UserControl
    {
        private readonly DoubleVectorProperty property;
        private readonly Action<Pair<double, double>> set;
        private readonly Panel pad = new Panel();
        private readonly Image underlay;
        private readonly NumericUpDown numberX;
        private readonly NumericUpDown numberY;
        private readonly TrackBar sliderX;
        private readonly TrackBar sliderY;
        private readonly double scale;
        private bool syncing;

        public DoubleVectorControl(PropertyControlInfo info, Action<Pair<double, double>> set)
        {
            property = (DoubleVectorProperty)info.Property;
            this.set = set;
            int places = Convert.ToInt32(info.GetValue(ControlInfoPropertyNames.DecimalPlaces) ?? 2);
            scale = Math.Pow(10, places);
            ImageResource image = info.GetValue(ControlInfoPropertyNames.StaticImageUnderlay) as ImageResource;
            underlay = image == null ? null : image.Reference;
            // The pad keeps the underlay's shape within 200 x 150.
            Size padSize = new Size(200, 150);
            if (underlay != null && underlay.Width > 0 && underlay.Height > 0)
            {
                double fit = Math.Min(200.0 / underlay.Width, 150.0 / underlay.Height);
                padSize = new Size(Math.Max(1, (int)(underlay.Width * fit)), Math.Max(1, (int)(underlay.Height * fit)));
            }
            pad.Size = padSize;
            pad.Location = new Point((340 - padSize.Width) / 2, 0);
            pad.BorderStyle = BorderStyle.FixedSingle;
            pad.Paint += PaintPad;
            pad.MouseDown += PadMouse;
            pad.MouseMove += PadMouse;
            Controls.Add(pad);
            numberX = Number(info, ControlInfoPropertyNames.UpDownIncrementX, property.MinValue.First, property.MaxValue.First, padSize.Height + 4);
            numberY = Number(info, ControlInfoPropertyNames.UpDownIncrementY, property.MinValue.Second, property.MaxValue.Second, padSize.Height + 52);
            sliderX = Slider(info, ControlInfoPropertyNames.SliderSmallChangeX, ControlInfoPropertyNames.SliderLargeChangeX, property.MinValue.First, property.MaxValue.First, padSize.Height);
            sliderY = Slider(info, ControlInfoPropertyNames.SliderSmallChangeY, ControlInfoPropertyNames.SliderLargeChangeY, property.MinValue.Second, property.MaxValue.Second, padSize.Height + 48);
            numberX.ValueChanged += (s, e) => Sync((double)numberX.Value, Y);
            numberY.ValueChanged += (s, e) => Sync(X, (double)numberY.Value);
            sliderX.ValueChanged += (s, e) => Sync(sliderX.Value / scale, Y);
            sliderY.ValueChanged += (s, e) => Sync(X, sliderY.Value / scale);
            Size = new Size(340, padSize.Height + 96);
            SetValue(property.Value);
        }

        private double X { get { return (double)numberX.Value; } }
        private double Y { get { return (double)numberY.Value; } }

        private NumericUpDown Number(PropertyControlInfo info, ControlInfoPropertyNames increment, double min, double max, int top)
        {
            NumericUpDown number = new NumericUpDown
            {
                DecimalPlaces = (int)Math.Round(Math.Log10(scale)),
                Minimum = (decimal)Math.Max(min, -1e9),
                Maximum = (decimal)Math.Min(max, 1e9),
                Increment = Convert.ToDecimal(info.GetValue(increment) ?? 1 / scale),
                Location = new Point(264, top),
                Width = 72
            };
            Controls.Add(number);
            return number;
        }

        private TrackBar Slider(PropertyControlInfo info, ControlInfoPropertyNames small, ControlInfoPropertyNames large, double min, double max, int top)
        {
            TrackBar slider = new TrackBar
            {
                Minimum = (int)Math.Max(min * scale, -1e9),
                Maximum = (int)Math.Min(max * scale, 1e9),
                SmallChange = Math.Max(1, (int)Math.Round(Convert.ToDouble(info.GetValue(small) ?? 1 / scale) * scale)),
                LargeChange = Math.Max(1, (int)Math.Round(Convert.ToDouble(info.GetValue(large) ?? 10 / scale) * scale)),
                TickStyle = TickStyle.None,
                Location = new Point(0, top),
                Width = 260
            };
            Controls.Add(slider);
            return slider;
        }

        /// <summary>Shows a value without telling the token (the dialog filling itself from a token).</summary>
        public void SetValue(Pair<double, double> value)
        {
            syncing = true;
            Show(value.First, value.Second);
            syncing = false;
        }

        private void Show(double x, double y)
        {
            numberX.Value = (decimal)x;
            numberY.Value = (decimal)y;
            sliderX.Value = (int)Math.Round(x * scale);
            sliderY.Value = (int)Math.Round(y * scale);
            pad.Invalidate();
        }

        private void Sync(double x, double y)
        {
            if (syncing) return;
            syncing = true;
            Show(x, y);
            syncing = false;
            set(Pair.Create(X, Y));
        }

        // Left to right and top to bottom of the pad run from each axis's minimum to its maximum.
        private void PadMouse(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == 0) return;
            double fx = Math.Max(0, Math.Min(1, (double)e.X / pad.ClientSize.Width));
            double fy = Math.Max(0, Math.Min(1, (double)e.Y / pad.ClientSize.Height));
            double x = property.MinValue.First + fx * (property.MaxValue.First - property.MinValue.First);
            double y = property.MinValue.Second + fy * (property.MaxValue.Second - property.MinValue.Second);
            Sync(Math.Round(x * scale) / scale, Math.Round(y * scale) / scale);
        }

        private void PaintPad(object sender, PaintEventArgs e)
        {
            Rectangle area = pad.ClientRectangle;
            if (underlay != null)
            {
                e.Graphics.DrawImage(underlay, area);
            }
            double fx = (X - property.MinValue.First) / (property.MaxValue.First - property.MinValue.First);
            double fy = (Y - property.MinValue.Second) / (property.MaxValue.Second - property.MinValue.Second);
            int px = (int)Math.Round(fx * (area.Width - 1));
            int py = (int)Math.Round(fy * (area.Height - 1));
            e.Graphics.DrawLine(Pens.Red, px, 0, px, area.Height);
            e.Graphics.DrawLine(Pens.Red, 0, py, area.Width, py);
            e.Graphics.DrawEllipse(Pens.White, px - 4, py - 4, 8, 8);
        }
    }
}
