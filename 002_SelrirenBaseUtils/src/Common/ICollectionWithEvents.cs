/*
 * Generic collection contract that adds an event before and an event after each insert, remove and
 * clear. The clear events carry the whole collection rather than a single item.
 */
using System.Collections.Generic;

namespace Selriren.Base.Utils.Common {
	/// <summary>
	/// Коллекция с событиями
	/// </summary>
	/// <typeparam name="TItem">Тип элементов</typeparam>
	public interface ICollectionWithEvents<TItem> : ICollection<TItem> {
		event CollectionChangeEventHandler<TItem> Inserting;
		event CollectionChangeEventHandler<TItem> Inserted;
		event CollectionChangeEventHandler<TItem> Removing;
		event CollectionChangeEventHandler<TItem> Removed;
		event CollectionEventHandler<TItem> Clearing;
		event CollectionEventHandler<TItem> Cleared;
	}
}
