namespace DraleLia.Common.UI {
    /// <summary>
    /// The single visual state a button is drawn in at any moment.
    /// </summary>
    public enum ButtonRenderState {
        Normal,
        Pushed,
        Focused,
        Hover,
        Disabled
    }
}
