using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Selriren.Base.Utils.Common {
	/// <summary>
	/// Реализация коллекции
	/// </summary>
	/// <typeparam name="TItem">Тип элементов</typeparam>
	[Serializable()]
	public class CollectionWithEvents<TItem> : Collection<TItem>, ICollectionWithEvents<TItem> {
		/// <summary>
		/// Handler lists are kept as fields with explicit accessors so derived classes and the On
		/// methods can raise them directly.
		/// </summary>
		private CollectionEventHandler<TItem> dlgtCleared;
		private CollectionEventHandler<TItem> dlgtClearing;
		private CollectionChangeEventHandler<TItem> dlgtInserted;
		private CollectionChangeEventHandler<TItem> dlgtInserting;
		private CollectionChangeEventHandler<TItem> dlgtRemoved;
		private CollectionChangeEventHandler<TItem> dlgtRemoving;

		/// <summary>
		/// Пустая ли коллекция
		/// </summary>
		public bool Empty { get { return Count == 0; } }

		#region ICollectionWithEvents<TItem> Members

		/// <summary>
		/// Событие перед вставкой элемента
		/// </summary>
		public event CollectionChangeEventHandler<TItem> Inserting {
			add { dlgtInserting += value; }
			remove { dlgtInserting -= value; }
		}

		/// <summary>
		/// Событие после вставки элемента
		/// </summary>
		public event CollectionChangeEventHandler<TItem> Inserted {
			add { dlgtInserted += value; }
			remove { dlgtInserted -= value; }
		}

		/// <summary>
		/// Событие перед удалением элемента
		/// </summary>
		public event CollectionChangeEventHandler<TItem> Removing {
			add { dlgtRemoving += value; }
			remove { dlgtRemoving -= value; }
		}

		/// <summary>
		/// Событие после удаления элемента
		/// </summary>
		public event CollectionChangeEventHandler<TItem> Removed {
			add { dlgtRemoved += value; }
			remove { dlgtRemoved -= value; }
		}

		/// <summary>
		/// Событие перед очисткой
		/// </summary>
		public event CollectionEventHandler<TItem> Clearing {
			add { dlgtClearing += value; }
			remove { dlgtClearing -= value; }
		}

		/// <summary>
		/// Событие после очистки
		/// </summary>
		public event CollectionEventHandler<TItem> Cleared {
			add { dlgtCleared += value; }
			remove { dlgtCleared -= value; }
		}

		/// <summary>
		/// Обработка события перед вставкой элемента
		/// </summary>
		protected virtual void OnInserting(CollectionChangeEventArgs<TItem> e) {
			if (dlgtInserting != null) dlgtInserting(this, e);
		}

		/// <summary>
		/// Обработка события после вставки элемента
		/// </summary>
		protected virtual void OnInserted(CollectionChangeEventArgs<TItem> e) {
			if (dlgtInserted != null) dlgtInserted(this, e);
		}

		/// <summary>
		/// Обработка события перед удалением элемента
		/// </summary>
		protected virtual void OnRemoving(CollectionChangeEventArgs<TItem> e) {
			if (dlgtRemoving != null) dlgtRemoving(this, e);
		}

		/// <summary>
		/// Обработка события после удаления элемента
		/// </summary>
		protected virtual void OnRemoved(CollectionChangeEventArgs<TItem> e) {
			if (dlgtRemoved != null) dlgtRemoved(this, e);
		}

		/// <summary>
		/// Обработка события перед очисткой
		/// </summary>
		protected virtual void OnClearing(CollectionEventArgs<TItem> e) {
			if (dlgtClearing != null) dlgtClearing(this, e);
		}

		/// <summary>
		/// Обработка события после очистки
		/// </summary>
		protected virtual void OnCleared(CollectionEventArgs<TItem> e) {
			if (dlgtCleared != null) dlgtCleared(this, e);
		}

		#endregion

		/// <summary>
		/// Вставляет элемент в определенную позицию
		/// </summary>
		/// <param name="index">Позиция для вставки</param>
		/// <param name="item">Вставляемый объект</param>
		protected override void InsertItem(int index, TItem item) {
			// Inserting fires before the item is in the list, so a handler that throws cancels the
			// insert; Inserted reports the index the item now occupies.
			OnInserting(new CollectionChangeEventArgs<TItem>(index, item));
			base.InsertItem(index, item);
			OnInserted(new CollectionChangeEventArgs<TItem>(index, item));
		}

		/// <summary>
		/// Удаляет элемент в определенной позиции
		/// </summary>
		/// <param name="index">Позиция элемента</param>
		protected override void RemoveItem(int index) {
			// The item is read before removal because after base.RemoveItem the index may point at
			// the next element or be out of range.
			TItem item = this[index];
			OnRemoving(new CollectionChangeEventArgs<TItem>(index, item));
			base.RemoveItem(index);
			OnRemoved(new CollectionChangeEventArgs<TItem>(index, item));
		}

		/// <summary>
		/// Очищает коллекцию
		/// </summary>
		protected override void ClearItems() {
			// Snapshot of the items taken before clearing, so Cleared can still report what was
			// removed.
			TItem[] clearing_items = new TItem[this.Count];
			CopyTo(clearing_items, 0);
			ICollection<TItem> cleared_items = new Collection<TItem>(clearing_items);

			// Clearing gets the live collection, still full; Cleared gets only the copy, since the
			// collection itself is empty by then.
			OnClearing(new CollectionEventArgs<TItem>(this));
			base.ClearItems();
			OnCleared(new CollectionEventArgs<TItem>(cleared_items));
		}

		/// <summary>
		/// Преобразует элементы в массив
		/// </summary>
		/// <returns>Массив объектов</returns>
		public TItem[] ToArray() {
			// Returns a new array, so later changes to the collection do not show in it.
			TItem[] result = new TItem[Count];
			Items.CopyTo(result, 0);
			return result;
		}
	}
}
