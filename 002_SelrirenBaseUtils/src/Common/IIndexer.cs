namespace Selriren.Base.Utils.Common
{
    /// <summary>
    /// Typed read-only access by index.
    /// </summary>
    public interface IIndexer<T>
    {
        T this[int index] { get; }
    }
}
