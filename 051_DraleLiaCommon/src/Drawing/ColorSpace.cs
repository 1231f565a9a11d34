namespace DraleLia.Common.Drawing {
    using System;

    /// <summary>
    /// Serializable, so reordering members changes the meaning of stored values.
    /// </summary>
    [Serializable()]
    public enum ColorSpace {
        RGB, /// Red, Green, Blue (Also covers Alpha).
        HSV /// Hue, Saturation, Value
    }
}
