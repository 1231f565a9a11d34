namespace DraleLia.Common.Drawing {
    using System;

    /// <summary>
    /// Hue is 0..360, and saturation and lightness are 0..100. The default instance is black.
    /// </summary>
    [Serializable()]
    public struct ColorHSL {
        private int hue;
        private int saturation;
        private int lightness;

        public ColorHSL(int hue, int saturation, int lightness) {
            this.hue = Math.Max(0, Math.Min(360, hue));
            this.saturation = Math.Max(0, Math.Min(100, saturation));
            this.lightness = Math.Max(0, Math.Min(100, lightness));
        }
    }
}
