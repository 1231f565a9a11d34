namespace DraleLia.Common.UI {
    using System.Drawing;
    /// <summary>
    /// Paints one item into rect using g, at the given opacity.
    /// </summary>
    public delegate void DrawItem<T> (Graphics g, T item, Rectangle rect, float opacity);
}
