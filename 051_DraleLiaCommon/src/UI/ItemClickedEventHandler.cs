namespace DraleLia.Common.UI {
    /// <summary>
    /// Raised when an item of an ItemList is clicked.
    /// </summary>
    public delegate void ItemClickedEventHandler<T>(object sender, ItemClickedEventArgs<T> e);
}
