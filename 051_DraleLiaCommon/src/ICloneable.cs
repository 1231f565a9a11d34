namespace DraleLia.Common {
    /// <summary>
    /// Typed clone that returns T directly, with no cast from object.
    /// </summary>
    public interface ICloneable<T> {
        T Clone();
    }
}
