// Stand-in for the host editor's API: a colour as hue (0..360), saturation and value (0..100).
using System;
using System.Drawing;

namespace PaintDotNet
{
    public struct HsvColor
    {
        public int Hue;
        public int Saturation;
        public int Value;

        public HsvColor(int hue, int saturation, int value)
        {
            Hue = hue;
            Saturation = saturation;
            Value = value;
        }

        public static HsvColor FromColor(Color color)
        {
            double r = color.R / 255.0, g = color.G / 255.0, b = color.B / 255.0;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), delta = max - min;
            double h = 0;
            if (delta > 0)
            {
                h = max == r ? (g - b) / delta : max == g ? 2 + (b - r) / delta : 4 + (r - g) / delta;
                h = (h * 60 + 360) % 360;
            }
            double s = max == 0 ? 0 : delta / max;
            return new HsvColor((int)h, (int)(s * 100), (int)(max * 100));
        }
    }
}
