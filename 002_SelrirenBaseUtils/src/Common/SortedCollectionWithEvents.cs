using System;
using System.Collections;
using System.Collections.Generic;
using Selriren.Base.Utils.Collections;

namespace Selriren.Base.Utils.Common
{
	#region Sorted Collection with events

	/// <summary>
	/// Represents a sorted collection with extensive event support and <code>Dictionary</code>-like behavior in order to supply some way to access items by <code>Key</code> as well as by index.
	/// <seealso href="CollectionWithEvents.cs"/>
	/// <seealso href="CollectionEvents.cs"/>
	/// </summary>
	/// <remarks>Hides from general collection behavior the functions InsertItem, RemoveItem, ClearItem and item setting.
	/// Instead, one can use Add, Remove and Clear, but not an indexer to set the items.
	/// Items are inserted into the <code>SortedList</code> immediately when incoming, so you just can access the collection and throw events.</remarks>
	/// <typeparam name="TItem">Collection item. Must implement <code>ISortable</code> interface to give a key for the sorted list collection.</typeparam>
	[Serializable]
	public class SortedCollectionWithEvents<TItem> : ICollectionWithEvents<TItem> where TItem:ISortable
	{
		/// <summary>
		/// Keys come from ISortable.Key and are compared by the SortedList's default comparer, so
		/// all keys must be mutually comparable.
		/// </summary>
		private readonly SortedList<object, TItem> list = new SortedList<object, TItem>();
		#region ICollectionWithEvents<TItem> Members

		public void Add(TItem item)
		{
			// Inserting fires before validation and carries index -1, because the position is not
			// known yet. It fires even for items that are then rejected.
			OnInserting(new CollectionChangeEventArgs<TItem>(-1, item));
			// An item with a null key is dropped without an Inserted event. SortedList would throw
			// on a null key.
			if (item.Key == null) return;
			//Я посчитал, что двойное добавление не должно вывести ошибку, а просто не учитываться
			if (!list.ContainsKey(item.Key))
			{
				list.Add(item.Key, item);
			}
			// A duplicate key leaves the stored item in place, but Inserted still fires with the
			// index of the existing entry.
			var idx = list.IndexOfKey(item.Key);
			OnInserted(new CollectionChangeEventArgs<TItem>(idx, item));
		}

		public void Clear()
		{
			
			var ilist = new TItem[Count];
			list.Values.CopyTo(ilist,0);
            ICollection<TItem> itemCollection = new System.Collections.ObjectModel.Collection<TItem>(ilist);
			// Clearing is given the live Values view, which is still full here. Cleared is given
			// the snapshot taken before clearing.
			OnClearing(new CollectionEventArgs<TItem>(list.Values));
			list.Clear();
            OnCleared(new CollectionEventArgs<TItem>(itemCollection));
		}

		public bool Contains(TItem item)
		{
			// Matching is done on the value by default equality and is a linear scan, not a key
			// lookup.
			return list.Values.Contains(item);
		}

		public void CopyTo(TItem[] array, int arrayIndex)
		{
			list.Values.CopyTo(array, arrayIndex);
		}

		public bool Remove(TItem item)
		{
			// For a key that is not present the index is -1. Both events still fire, and the
			// method returns false.
			var idx=list.IndexOfKey(item.Key);
			OnRemoving(new CollectionChangeEventArgs<TItem>(idx, item));
			var ret= list.Remove(item.Key);
			OnRemoved(new CollectionChangeEventArgs<TItem>(idx, item));
			return ret;

		}

		public int Count
		{
			get { return list.Count; }
		}

		public bool IsReadOnly
		{
			get { return list.Values.IsReadOnly; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}

		#endregion

		#region Special members

		#region Specific getter
		/// <summary>
		/// Sole reason to bo built: Indexer for easy access to all items in the collection.
		/// Uses SortedList's indexer and thus throws the same exceptions.
		/// </summary>
		public TItem this[int index]
		{
			get { return list.Values[index]; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is empty (<code>Count == 0</code>).
		/// </summary>
		/// <value><formula>Count == 0</formula></value>
		public bool Empty
		{
			get { return Count == 0; }
		}
		#endregion

		#endregion
		#region ICollectionWithEvents<TItem> Members

		/// <summary>
		/// Field-like events are raised with no exception isolation, so a throwing handler aborts
		/// the operation in progress.
		/// </summary>
		public event CollectionChangeEventHandler<TItem> Inserting;
		public event CollectionChangeEventHandler<TItem> Inserted;
		public event CollectionChangeEventHandler<TItem> Removing;
		public event CollectionChangeEventHandler<TItem> Removed;
		public event CollectionEventHandler<TItem> Clearing;
		public event CollectionEventHandler<TItem> Cleared;
		#endregion
		#region IEnumerable<TItem> Members

		IEnumerator<TItem> IEnumerable<TItem>.GetEnumerator()
		{
			return list.Values.GetEnumerator();
		}
		#endregion

	#region Collection dispatch events

	//------------------------------------------------------------------
	//---------------- Virtual 'OnXxx' methods -------------------------
	//------------------------------------------------------------------

		protected virtual void OnInserting(CollectionChangeEventArgs<TItem> e)
		{
			if (this.Inserting != null) {
				Inserting(this, e);
			}
		}

		protected virtual void OnInserted(CollectionChangeEventArgs<TItem> e)
		{
			if (this.Inserted != null) {
				Inserted(this, e);
			}
		}

		protected virtual void OnRemoving(CollectionChangeEventArgs<TItem> e)
		{
			if (this.Removing != null) {
				Removing(this, e);
			}
		}

		protected virtual void OnRemoved(CollectionChangeEventArgs<TItem> e)
		{
			if (this.Removed != null) {
				Removed(this, e);
			}
		}

		protected virtual void OnClearing(CollectionEventArgs<TItem> e)
		{
			if (this.Clearing != null) {
				Clearing(this, e);
			}
		}

		protected virtual void OnCleared(CollectionEventArgs<TItem> e)
		{
			if (this.Cleared != null) {
				Cleared(this, e);
			}
		}

	#endregion


		public int IndexOf(TItem item)
		{
			return list.IndexOfValue(item);
		}

		/// <summary>
		/// Creates a list of all items. This list is not connected to the internal collection.
		/// </summary>
		/// <returns></returns>
		public IList<TItem> Clone()
		{
			// The result is a new list, so adding to or removing from it never affects this
			// collection.
			var ilist = new TItem[Count];
			list.Values.CopyTo(ilist, 0);
			return new List<TItem>(ilist);
		}
	}


	#endregion
}
