using System;
using System.Runtime.Serialization;
using PaintDotNet.Effects;
using System.Drawing;

namespace DraleLia.Common.Drawing
{
    /// <summary>
    /// The components are not range-checked. ToColor goes through Color.FromArgb, which throws for
    /// any value outside 0..255.
    /// </summary>
    [Serializable]
    public struct ColorRGB : ICloneable<ColorRGB>, IColor, ISerializable
    {
        private int red;
        private int green;
        private int blue;

        public ColorRGB(int red, int green, int blue)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        /// <summary>
        /// A missing entry reads as 0.
        /// </summary>
        public ColorRGB(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.red = info.GetInt32("red");
            }
            catch (SerializationException)
            {
                this.red = 0;
            }

            try
            {
                this.green = info.GetInt32("green");
            }
            catch (SerializationException)
            {
                this.green = 0;
            }

            try
            {
                this.blue = info.GetInt32("blue");
            }
            catch (SerializationException)
            {
                this.blue = 0;
            }
        }

        public int Red
        {
            get
            {
                return this.red;
            }

            set
            {
                this.red = value;
            }
        }

        public int Green
        {
            get
            {
                return this.green;
            }

            set
            {
                this.green = value;
            }
        }

        public int Blue
        {
            get
            {
                return this.blue;
            }

            set
            {
                this.blue = value;
            }
        }

        public Color ToColor()
        {
            return Color.FromArgb(this.red, this.green, this.blue);
        }          

        public ColorHSV ToColorHSV()
        {
            // Black returns the default ColorHSV, and white returns (0, 0, 100), without any
            // arithmetic.
            if (this.Red == 0 && this.Green == 0 && this.Blue == 0)
            {
                return new ColorHSV();
            }

            if (this.Red == 255 && this.Green == 255 && this.Blue == 255)
            {
                return new ColorHSV(0, 0, 100);
            }

            double red = (double)this.Red / 255d;
            double green = (double)this.Green / 255d;
            double blue = (double)this.Blue / 255d;
            double hue = 0d;
            double saturation = 0d;
            double value = 0d;
            double min = Math.Min(Math.Min(red, green), blue);
            double max = Math.Max(Math.Max(red, green), blue);

            // Gray has no hue. For (255, 128, 0), max = 1 and min = 0, so hue = 60 × 0.502 ≈ 30,
            // saturation = 100 and value = 100.
            if (max == min)
            {
                saturation = 0d;
                hue = 0d;
            }
            else if (max == red && green >= blue)
            {
                hue = 60d * ((green - blue) / (max - min));
            }
            else if (max == red && green < blue)
            {
                // When red is largest and blue exceeds green, the raw hue is negative, so 360 is
                // added. For example, (255, 0, 128) gives -30.1 + 360 ≈ 330.
                hue = (60d * ((green - blue) / (max - min))) + 360d;
            }
            else if (max == green)
            {
                hue = (60d * ((blue - red) / (max - min))) + 120d;
            }
            else if (max == blue)
            {
                hue = (60d * ((red - green) / (max - min))) + 240d;
            }

            // These wraps keep hue within 0..360 for any branch result.
            if (hue < 0d)
            {
                hue += 360d;
            }

            if (hue > 360d)
            {
                hue -= 360d;
            }

            // This guards the division in min/max against a zero max.
            if (max == 0d)
            {
                saturation = 0d;
            }
            else
            {
                saturation = 100d * (1d - (min / max));
            }

            value = 100d * max;

            // Rounding can give a hue of exactly 360 for raw values just below it.
            return new ColorHSV((int)Math.Round(hue), (int)Math.Round(saturation), (int)Math.Round(value));
        }          

        public ColorHSL ToColorHSL()
        {
            if (this.Red == 0 && this.Green == 0 && this.Blue == 0)
            {
                return new ColorHSL();
            }

            if (this.Red == 255 && this.Green == 255 && this.Blue == 255)
            {
                return new ColorHSL(0, 0, 100);
            }

            double red = (double)this.Red / 255d;
            double green = (double)this.Green / 255d;
            double blue = (double)this.Blue / 255d;
            double hue = 0d;
            double saturation = 0d;
            double luminence = 0d;
            double min = Math.Min(Math.Min(red, green), blue);
            double max = Math.Max(Math.Max(red, green), blue);

            if (max == min)
            {
                saturation = 0d;
                hue = 0d;
            }
            else if (max == red && green >= blue)
            {
                hue = 60d * ((green - blue) / (max - min));
            }
            else if (max == red && green < blue)
            {
                hue = (60d * ((green - blue) / (max - min))) + 360d;
            }
            else if (max == green)
            {
                hue = (60d * ((blue - red) / (max - min))) + 120d;
            }
            else if (max == blue)
            {
                hue = (60d * ((red - green) / (max - min))) + 240d;
            }

            if (hue < 0d)
            {
                hue += 360d;
            }

            if (hue > 360d)
            {
                hue -= 360d;
            }

            // Lightness is the midpoint of max and min. For (255, 128, 0), L = 0.5, S = 1/(1+0) =
            // 100 and H = 30.
            luminence = (max + min) / 2d;

            if (max == min)
            {
                saturation = 0d;
            }
            else if (luminence <= 0.5)
            {
                saturation = (max - min) / (max + min);
            }
            else if (luminence > 0.5)
            {
                saturation = (max - min) / (2d - (max + min));
            }

            saturation *= 100d;
            luminence *= 100d;            

            return new ColorHSL((int)Math.Round(hue), (int)Math.Round(saturation), (int)Math.Round(luminence));
        }          

        public ColorCMYK ToColorCMYK()
        {
            throw new NotImplementedException("ColorRGB.ToColorCMYK()");
        }

        public ColorYPbPr ToColorYPbPr()
        {
            throw new NotImplementedException("ColorRGB.ToColorYPbPr()");
        }        

        public static ColorRGB FromColor(Color c)
        {
            // Alpha is dropped.
            return new ColorRGB((int)c.R, (int)c.G, (int)c.B);
        }

        public static ColorRGB FromKnownColor(KnownColor c)
        {
            return ColorRGB.FromColor(Color.FromKnownColor(c));
        }

        public bool IsEmpty
        {
            get
            {
                // Empty is an instance property here. The comparison is against all-zero
                // components.
                return (this == this.Empty);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ColorRGB)
            {
                return (((ColorRGB)obj) == this);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Converts the numeric RGB values of this color to a human-readable string.
        /// </summary>
        /// <returns>A string containing the numeric RGB values of this color.</returns>
        public override string ToString()
        {
            return string.Format("R: {0}, G: {1}, B: {2}", this.red, this.green, this.blue);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("red", red);
            info.AddValue("green", green);
            info.AddValue("blue", blue);
        }

        public ColorRGB Clone()
        {
            return new ColorRGB(this.red, this.green, this.blue);
        }

        public static bool operator ==(ColorRGB left, ColorRGB right)
        {
            if (left.Red == right.Red && left.Green == right.Green && left.Blue == right.Blue)
            {
                return true;
            }
            return false;
        }

        public static bool operator !=(ColorRGB left, ColorRGB right)
        {
            return !(left == right);
        }

        public ColorRGB Empty { get { return new ColorRGB(); } }
    }
}
