namespace DraleLia.Common.Drawing {
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    /// <summary>
    /// Stores four ints; the property setters clamp to 0..100, but the constructors and FromColor
    /// store values as given.
    /// </summary>
    [Serializable()]
    public struct ColorCMYK: ICloneable<ColorCMYK>, IColor, ISerializable {
        private int cyan;
        private int magenta;
        private int yellow;
        private int key;

        public ColorCMYK(int cyan, int magenta, int yellow, int key) {
            this.cyan = cyan;
            this.magenta = magenta;
            this.yellow = yellow;
            this.key = key;
        }

        /// <summary>
        /// Each field is read on its own, so a missing entry becomes 0 and the rest still load.
        /// </summary>
        public ColorCMYK(SerializationInfo info, StreamingContext context) {
            try { cyan = info.GetInt32("cyan"); }
            catch(SerializationException) { cyan = 0; }
            try { magenta = info.GetInt32("magenta"); }
            catch(SerializationException) { magenta = 0; }
            try { yellow = info.GetInt32("yellow"); }
            catch(SerializationException) { yellow = 0; }
            try { key = info.GetInt32("key"); }
            catch(SerializationException) { key = 0; }
        }
 
        public int Cyan {
            get { return cyan; }
            set { cyan = ClampValue(value, 0, 100); }
        }

        public int Magenta {
            get { return magenta; }
            set { magenta = ClampValue(value, 0, 100); }
        }

        public int Yellow {
            get { return yellow; }
            set { yellow = ClampValue(value, 0, 100); }
        }

        public int Key {
            get { return key; }
            set { key = ClampValue(value, 0, 100); }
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

        private void MinimiseColors() {
            int min = Math.Min(Math.Min(cyan, magenta), yellow);
            key += min;

            cyan -= min;
            magenta -= min;
            yellow -= min;
        }

        public Color ToColor() {
            return ToColorRGB().ToColor();
        }

        /// <summary>
        /// Each channel is 255 minus ink plus key, capped so it never goes below 0. For example,
        /// cyan 30 with key 20 gives red 205.
        /// </summary>
        public ColorRGB ToColorRGB() {
            int r = 255 - System.Math.Min(255, cyan + key);
            int g = 255 - System.Math.Min(255, magenta + key);
            int b = 255 - System.Math.Min(255, yellow + key);

            return new ColorRGB(r, g, b);
        }

        public ColorHSV ToColorHSV() {
            throw new NotImplementedException("ColorCMYK.ToColorHSV()");
        }

        public ColorHSL ToColorHSL() {
            throw new NotImplementedException("ColorCMYK.ToColorHSL()");
        }

        public ColorYPbPr ToColorYPbPr() {
            throw new NotImplementedException("ColorHSV.ToColorYPbPr()");
        }

        /// <summary>
        /// Each ink is 255 minus its channel, less k, which is the smallest such value. For example,
        /// RGB (200, 100, 50) gives C 0, M 100, Y 150 and K 55.
        /// </summary>
        public static ColorCMYK FromColor(Color c) {

            int k = 255;
            int cyan = 255 - c.R; if(k > cyan) k = cyan;
            int magenta = 255 - c.G; if(k > magenta) k = magenta;
            int yellow = 255 - c.B; if(k > yellow) k = yellow;

            int keyy = 0;
            if(k > 0) keyy = k;

            return new ColorCMYK(cyan - keyy, magenta - keyy, yellow - keyy, keyy);
        }

        public static ColorCMYK FromKnownColor(KnownColor c) {
            Color col = Color.FromKnownColor(c);
            return FromColor(col);            
        }

        /// <summary>
        /// Empty is the default struct, so this is true only when all four components are 0.
        /// </summary>
        public bool IsEmpty {
            get { return (this == Empty); }
        }

        public override bool Equals(object obj) {
            if(!(obj is ColorCMYK)) {
                return false;
            }
            return (ColorCMYK)obj == this;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            return string.Format("C: {0}, M: {1}, Y: {2}, K: {3}", 
                                    Cyan, Magenta, Yellow, Key);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("cyan", cyan);
            info.AddValue("magenta", magenta);
            info.AddValue("yellow", yellow);
            info.AddValue("key", key);
        }

        public ColorCMYK Clone() {
            return new ColorCMYK(cyan, magenta, yellow, key);
        }

        /// <summary>
        /// All four components must match. The values are compared through the properties, which
        /// return the raw fields.
        /// </summary>
        public static bool operator ==(ColorCMYK left, ColorCMYK right) {
            if(left.Cyan == right.Cyan && 
               left.Magenta == right.Magenta &&
               left.Yellow == right.Yellow &&
               left.Key == right.Key) {
                   return true;
            }
            return false;
        }

        public static bool operator !=(ColorCMYK left, ColorCMYK right) {
            return !(left == right);
        }

        public ColorCMYK Empty {
            get {
                return new ColorCMYK();
            }
        }
    }
}
