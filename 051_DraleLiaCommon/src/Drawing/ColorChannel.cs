namespace DraleLia.Common.Drawing {
    /// <summary>
    /// Names one component of an RGBA, HSV or CMYK colour.
    /// </summary>
    public enum ColorChannel {
        Red,
        Green,
        Blue,
        Alpha,
        Hue,
        Saturation,
        Value,
        Cyan,
        Magenta,
        Yellow,
        Key
    }
}
