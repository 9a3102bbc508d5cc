/*
 * Contract of a list kept in key order of ISortable items, with lookup by position, by item and by
 * key.
 */
using System.Collections;

namespace Selriren.Base.Utils.Collections {
	/// <summary>
	/// Сортированный по ключу список
	/// </summary>
	public interface ISortedList {
		ISortable this[int Index] { get; }
		int Add(ISortable Item);
		void Remove(ISortable Item);
		int IndexOf(ISortable Item);
		bool ContainsKey(object Key);
		ISortable GetByKey(object Key);
		SortedList Clone();
		void Clear();
	}
}
