using System.Drawing;

namespace DraleLia.Common.Drawing
{
    public partial class ColorComparer
    {
        /// <summary>
        /// Orders colours by their ARGB value.
        /// </summary>
        public int Compare(Color x, Color y)
        {
            return x.ToArgb().CompareTo(y.ToArgb());
        }

        public int Compare(object x, object y)
        {
            return Compare((Color)x, (Color)y);
        }
    }
}
