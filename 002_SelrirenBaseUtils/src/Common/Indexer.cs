/*
 * Gives typed, read-only access to a non-generic IList by casting each element to T as it is read.
 */
namespace Selriren.Base.Utils.Common
{
    public class Indexer<T, TList>: IIndexer<T> where TList : System.Collections.IList
    {
        private readonly TList list;

        public Indexer(TList list)
        {
            this.list = list;
        }
    
        public T this[int index]
        {
            get { return (T)list[index]; }
        }
    }
}
