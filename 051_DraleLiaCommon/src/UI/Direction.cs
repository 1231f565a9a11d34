namespace DraleLia.Common.UI {
    /// <summary>
    /// Four screen directions, declared as a standalone type in this file.
    /// </summary>
    public enum Direction {
        Left,
        Right,
        Up,
        Down
    }
}
