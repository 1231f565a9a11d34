namespace DraleLia.Common.Drawing {
    /// <summary>
    /// Edge handling choices: none, wrap around, or clamp to the border.
    /// </summary>
    public enum EdgeMode {
        None,
        Wrap,
        Clamp
    }
}
