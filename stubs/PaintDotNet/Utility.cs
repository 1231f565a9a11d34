// Stand-in for the host editor's API: the small maths helpers the plug-ins call.
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PaintDotNet
{
    public static class Utility
    {
        public static int Clamp(int x, int min, int max)
        {
            return x < min ? min : (x > max ? max : x);
        }

        public static float Clamp(float x, float min, float max)
        {
            return x < min ? min : (x > max ? max : x);
        }

        public static double Clamp(double x, double min, double max)
        {
            return x < min ? min : (x > max ? max : x);
        }

        public static byte ClampToByte(int x)
        {
            return (byte)(x < 0 ? 0 : (x > 255 ? 255 : x));
        }

        public static byte ClampToByte(float x)
        {
            return (byte)(x < 0 ? 0 : (x > 255 ? 255 : x));
        }

        public static byte ClampToByte(double x)
        {
            return (byte)(x < 0 ? 0 : (x > 255 ? 255 : x));
        }

        /// <summary>Puts a number typed past the up-down's range back to the nearest end of it.</summary>
        public static void ClipNumericUpDown(NumericUpDown upDown)
        {
            decimal value;
            if (decimal.TryParse(upDown.Text, out value) && (value < upDown.Minimum || value > upDown.Maximum))
            {
                upDown.Text = (value < upDown.Minimum ? upDown.Minimum : upDown.Maximum).ToString();
            }
        }

        /// <summary>Whether the up-down's text is a number within its range.</summary>
        public static bool CheckNumericUpDown(NumericUpDown upDown)
        {
            decimal value;
            return decimal.TryParse(upDown.Text, out value) && value >= upDown.Minimum && value <= upDown.Maximum;
        }

        public static float Distance(PointF a, PointF b)
        {
            float dx = a.X - b.X, dy = a.Y - b.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public static PointF Lerp(PointF from, PointF to, float frac)
        {
            return new PointF(from.X + (to.X - from.X) * frac, from.Y + (to.Y - from.Y) * frac);
        }
    }
}
