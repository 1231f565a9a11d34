namespace DraleLia.Common.Drawing {
    /// <summary>
    /// Selects a dithering method. The members are named after well-known algorithms.
    /// </summary>
    public enum DitherMethod {
        Threshold,
        FloydSteinberg,
        Bayer,
        Atkinson
    }
}
