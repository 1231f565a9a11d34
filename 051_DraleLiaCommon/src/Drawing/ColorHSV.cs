namespace DraleLia.Common.Drawing {
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;

    /// <summary>
    /// Hue is 0..360, and saturation and value are 0..100. The default instance is black.
    /// </summary>
    [Serializable()]
    public struct ColorHSV: ICloneable<ColorHSV>, IColor, ISerializable {
        private int hue;
        private int saturation;
        private int value;

        public ColorHSV(int hue, int saturation, int value) {
            // A struct constructor must assign every field before it can call instance methods
            // such as ClampValue.
            this.hue = 0;
            this.saturation = 0;
            this.value = 0;

            this.hue = ClampValue(hue, 0, 360);
            this.saturation = ClampValue(saturation, 0, 100);
            this.value = ClampValue(value, 0, 100);
        }

        /// <summary>
        /// The keys "y" and "pb" must match GetObjectData, or existing data loads as 0. A missing
        /// key reads as 0, and loaded values are not clamped.
        /// </summary>
        public ColorHSV(SerializationInfo info, StreamingContext context) {
            try { hue = info.GetInt32("y"); }
            catch(SerializationException) { hue = 0; }
            try { saturation = info.GetInt32("pb"); }
            catch(SerializationException) { saturation = 0; }
            try { value = info.GetInt32("value"); }
            catch(SerializationException) { value = 0; }
        }

        public int Hue {
            get { return hue; }
            set { hue = ClampValue(value, 0, 360); }
        }

        public int Saturation {
            get { return saturation; }
            set { saturation = ClampValue(value, 0, 100); }
        }

        public int Value {
            get { return value; }
            set { this.value = ClampValue(value, 0, 100); }
        }

        private int ClampValue(int value, int min, int max) {
            if(value > max) {
                return max;
            }
            if(value < min) {
                return min;
            }
            return value;
        }

        public Color ToColor() {         
            return ToColorRGB().ToColor();
        }

        /// <summary>
        /// This is the six-sector conversion. hh / 60 picks the sector i, and ff is the position
        /// within it. For example, H 90, S 100, V 100 gives i 1, ff 0.5 and p 0, so RGB is (127,
        /// 255, 0).
        /// </summary>
        public ColorRGB ToColorRGB() {
            double hh, p, q, t, ff;
            int i;
            double red = 0d;
            double green = 0d;
            double blue = 0d;

            // A hue of 360 maps to sector 0, the same as 0.
            hh = Hue % 360;
			double saturation = (double)Saturation / 100;
            double value = (double)Value / 100;

            // Gray/Achromatic
            if(saturation == 0) {
                red = value;
                green = value;
                blue = value;
            }
            else {
                hh /= 60;
                i = (int)System.Math.Floor(hh);
                ff = hh - i;
                p = value * (1.0 - saturation);
                q = value * (1.0 - (saturation * ff));
                t = value * (1.0 - (saturation * (1.0 - ff)));

                switch(i) {
                    case 0:
                        red = value;
                        green = t;
                        blue = p;
                        break;
                    case 1:
                        red = q;
                        green = value;
                        blue = p;
                        break;
                    case 2:
                        red = p;
                        green = value;
                        blue = t;
                        break;
                    case 3:
                        red = p;
                        green = q;
                        blue = value;
                        break;
                    case 4:
                        red = t;
                        green = p;
                        blue = value;
                        break;
                    case 5:
                        red = value;
                        green = p;
                        blue = q;
                        break;
                }
            }
            // Channels are truncated, not rounded, so 0.5 becomes 127.
            return new ColorRGB((int)(red * 255), (int)(green * 255), (int)(blue * 255));

        }

        public ColorHSL ToColorHSL() {
            throw new NotImplementedException("ColorHSV.ToColorHSL()");
        }

        public ColorCMYK ToColorCMYK() {
            throw new NotImplementedException("ColorHSV.ToColorCMYK()");
        }

        public ColorYPbPr ToColorYPbPr() {
            throw new NotImplementedException("ColorHSV.ToColorYPbPr()");
        }

        /// <summary>
        /// Alpha is ignored. For example, RGB (200, 100, 50) gives HSV (20, 75, 78).
        /// </summary>
        public static ColorHSV FromColor(Color c) {

            // Handle black
            if(c.R == 0 && c.G == 0 && c.B == 0) {
                return new ColorHSV();
            }

            // Handle white
            if(c.R == 255 && c.G == 255 && c.B == 255) {
                return new ColorHSV(0, 0, 100);
            }

            //normalise the values
            var r = (double)c.R / 255;
            var g = (double)c.G / 255;
            var b = (double)c.B / 255;

            double hue = 0.0;
            double saturation = 0.0;
            double value = 0.0;
            double min = Math.Min(Math.Min(r, g), b);
            double max = Math.Max(Math.Max(r, g), b);
            // Grey has no hue, so hue and saturation are both 0.
            if(max == min) {
                saturation = 0;
                hue = 0;
            }
            // red is max
            else if((max == r) && g >= b) {
                hue = 60.0 * ((g - b) / (max - min));
            }
            else if((max == r) && g < b) {
                // When blue exceeds green the term is negative, and adding 360 brings it back into
                // range. For example, RGB (255, 0, 128) gives about -30.1 + 360, which rounds to
                // 330.
                hue = (60.0 * ((g - b) / (max - min))) + 360;
            }
            // green is max
            else if(max == g) {
                hue = 60.0 * ((b - r) / (max - min)) + 120;
            }
            // blue is max
            else if(max == b) {
                hue = 60.0 * ((r - g) / (max - min)) + 240;
            }

            if(hue < 0.0)
                hue += 360;
            if(hue > 360)
                hue -= 360;

            if(max == 0) {
                saturation = 0;
            }
            else {
                saturation = 100 * (1 - min / max);
            }  
            value = 100 * max;

            // Rounding can yield a hue of 360, for example from 359.6. The constructor accepts it,
            // and ToColorRGB treats it as 0.
            return new ColorHSV((int)Math.Round(hue), (int)Math.Round(saturation), (int)Math.Round(value));
        }

        public static ColorHSV FromKnownColor(KnownColor c) {
            Color col = Color.FromKnownColor(c);
            return FromColor(col); 
        }

        public bool IsEmpty {
            get { return (this == Empty); }
        }

        public override bool Equals(object obj) {
            if(!(obj is ColorHSV)) {
                return false;
            }
            return (ColorHSV)obj == this;
        }

        /// <summary>
        /// This uses the default field-based hash, so equal values hash alike.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            return string.Format("H: {0}, S: {1}, V: {2}", Hue, Saturation, Value);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("y", hue);
            info.AddValue("pb", saturation);
            info.AddValue("value", value);
        }

        public ColorHSV Clone() {
            return new ColorHSV(hue, saturation, value);
        }

        /// <summary>
        /// All three clamped components must match.
        /// </summary>
        public static bool operator ==(ColorHSV left, ColorHSV right) {
            if(left.Hue == right.Hue && left.Saturation == right.Saturation && left.Value == right.Value) {
                return true;
            }
            return false;
        }

        public static bool operator !=(ColorHSV left, ColorHSV right) {
            return !(left == right);
        }

        public static ColorHSV Empty {
            get {
                return new ColorHSV();
            }
        }
    }
}
