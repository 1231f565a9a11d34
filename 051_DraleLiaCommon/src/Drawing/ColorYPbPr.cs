using System;
using System.Drawing;
using System.Runtime.Serialization;
using PaintDotNet.Effects;

namespace DraleLia.Common.Drawing
{
    /// <summary>
    /// Y runs 0..100, and Pb and Pr run -50..50, all stored as whole numbers. Pr is kept in the
    /// field named value.
    /// </summary>
    [Serializable]
    public struct ColorYPbPr : ICloneable<ColorYPbPr>, IColor, ISerializable
    {
        private int y;
        private int pb;
        private int value;

        public ColorYPbPr(int y, int pb, int value)
        {
            // A struct must assign every field before it can call an instance method such as
            // ClampValue.
            this.y = 0;
            this.pb = 0;
            this.value = 0;

            this.y = ClampValue(y, 0, 100);
            this.pb = ClampValue(pb, -50, 50);
            this.value = ClampValue(value, -50, 50);
        }

        /// <summary>
        /// These are the Rec. 601 luma weights for blue and red. Green's weight is 1 - Kb - Kr.
        /// </summary>
        private const double Kb = 0.114;
        private const double Kr = 0.299;

        /// <summary>
        /// A missing entry reads as 0. Values read here are not clamped.
        /// </summary>
        public ColorYPbPr(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.y = info.GetInt32("y");
            }
            catch (SerializationException)
            {
                this.y = 0;
            }

            try
            {
                this.pb = info.GetInt32("pb");
            }
            catch (SerializationException)
            {
                this.pb = 0;
            }

            try
            {
                this.value = info.GetInt32("value");
            }
            catch (SerializationException)
            {
                this.value = 0;
            }
        }

        public int Y
        {
            get
            {
                return this.y;
            }

            set
            {
                this.y = this.ClampValue(value, 0, 100);
            }
        }

        public int Pb
        {
            get
            {
                return this.pb;
            }

            set
            {
                this.pb = this.ClampValue(value, -50, 50);
            }
        }

        public int Pr
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = this.ClampValue(value, -50, 50);
            }
        }

        private int ClampValue(int value, int min, int max)
        {
            if (value > max)
            {
                return max;
            }
            else if (value < min)
            {
                return min;
            }
            else
            {
                return value;
            }
        }

        public Color ToColor()
        {
            return this.ToColorRGB().ToColor();
        }

        public ColorRGB ToColorRGB()
        {
            // The results are truncated toward zero and held to 0..255: stored whole numbers near
            // the ends of their ranges can lie just outside the RGB cube, and ToColor hands the
            // components to Color.FromArgb, which throws for any component outside that range.
            double lum = this.Y / 100.0;
            double pbN = this.Pb / 100.0;
            double prN = this.Pr / 100.0;
            double R = (lum + 2 * (1 - Kr) * prN) * 255;
            double G = (lum - (2 * Kr * (1 - Kr) * prN + 2 * Kb * (1 - Kb) * pbN) / (1 - Kb - Kr)) * 255;
            double B = (lum + 2 * (1 - Kb) * pbN) * 255;

            return new ColorRGB(ClampValue((int)R, 0, 255), ClampValue((int)G, 0, 255), ClampValue((int)B, 0, 255));
        }

        public ColorHSL ToColorHSV()
        {
            throw new NotImplementedException("ColorYPbPr.ToColorHSV()");
        }

        public ColorHSL ToColorHSL()
        {
            throw new NotImplementedException("ColorYPbPr.ToColorHSL()");
        }

        public ColorCMYK ToColorCMYK()
        {
            throw new NotImplementedException("ColorYPbPr.ToColorCMYK()");
        }

        public static ColorYPbPr FromColor(Color c)
        {
            double Y = (Kr * c.R + (1 - Kb - Kr) * c.G + Kb * c.B) / 255.0;
            double pb = 0.5 * (c.B / 255.0 - Y) / (1 - Kb);
            double pr = 0.5 * (c.R / 255.0 - Y) / (1 - Kr);

            // The scaled values go through the constructor, so anything outside the ranges is
            // clamped.
            Y *= 100;
            pb *= 100;
            pr *= 100;

            return new ColorYPbPr((int)Math.Round(Y), (int)Math.Round(pb), (int)Math.Round(pr));
        }

        public static ColorYPbPr FromKnownColor(KnownColor c)
        {
            return ColorYPbPr.FromColor(Color.FromKnownColor(c));
        }

        public bool IsEmpty
        {
            get
            {
                // This is true whenever all three components are 0, the default of the struct.
                return (this == ColorYPbPr.Empty);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ColorYPbPr)
            {
                return (((ColorYPbPr)obj) == this);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Y: {0}, Pb: {1}, Pr: {2}", this.Y, this.Pb, this.Pr);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("y", y);
            info.AddValue("pb", pb);
            info.AddValue("value", value);
        }

        /// <summary>
        /// Cloning goes back through the constructor and clamps again.
        /// </summary>
        public ColorYPbPr Clone()
        {          
            return new ColorYPbPr(this.y, this.pb, this.value);
        }

        public static bool operator ==(ColorYPbPr left, ColorYPbPr right)
        {
            if (left.Y == right.Y && left.Pb == right.Pb && left.Pr == right.Pr)
            {
                return true;
            }
            return false;
        }

        public static bool operator !=(ColorYPbPr left, ColorYPbPr right)
        {
            return !(left == right);
        }

        public static ColorYPbPr Empty
        {
            get
            {
                return new ColorYPbPr();
            }
        }
    }
}
