namespace DraleLia.Common.UI {
    /// <summary>
    /// Hue is used by the 0..360 hue slider. Normal is used by the saturation and value sliders.
    /// </summary>
    public enum GradientType {
        Normal, //0
        Hue //1
    }
}
