namespace DraleLia.Common.Drawing {
    using System.Drawing;

    /// <summary>
    /// Common contract: every colour type converts to System.Drawing.Color.
    /// </summary>
    public interface IColor {

        Color ToColor();

    }
}
