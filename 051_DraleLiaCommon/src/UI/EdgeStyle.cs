namespace DraleLia.Common.UI {
    /// <summary>
    /// Border style around a control. The trailing comments give the numeric values.
    /// </summary>
    public enum EdgeStyle {
        SolidBox,//0
        GroupBox,//1
        None //2
    }
}
