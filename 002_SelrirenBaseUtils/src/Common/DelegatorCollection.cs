/*
 * Wraps each added value in a Delegator and keeps a dictionary from value to wrapper, so that
 * Remove can find the wrapper by its value. The dictionary entry is added before insertion and
 * dropped after removal or clearing. While a wrapper is in the list, the collection listens to its
 * BeforeSetItem and AfterSetItem events to move the entry when the wrapped value is replaced.
 * Values equal to default(T) never become keys.
 */
using System;
using System.Collections.Generic;

namespace Selriren.Base.Utils.Common {
	/// <summary>
	/// Класс, хранящий коллекцию <see cref="Delegator{T}">объектов делегирования</see>
	/// </summary>
	/// <typeparam name="T">Тип делегирования</typeparam>
	public class DelegatorCollection<T> : CollectionWithEvents<Delegator<T>> {
		/// <summary>
		/// Добавляет объект
		/// </summary>
		/// <param name="Item">Объект</param>
		public void Add(T Item) {
			base.Add(new Delegator<T>(Item));
		}
		/// <summary>
		/// Вставляет объект в определенную позицию
		/// </summary>
		/// <param name="index">Позиция</param>
		/// <param name="Item">Объект</param>
		public void Insert(int index, T Item) {
			base.Insert(index, new Delegator<T>(Item));
		}
		/// <summary>
		/// Удаляет элемент
		/// </summary>
		/// <param name="Item">Удаляемый объект</param>
		public void Remove(T Item) {
			// A value equal to default(T), or one not present, is not a key, so nothing happens;
			// otherwise base.Remove raises the removal events through RemoveItem.
			if (hash.ContainsKey(Item))
				base.Remove(hash[Item]);
		}

		private readonly Dictionary<T, Delegator<T>> hash = new Dictionary<T, Delegator<T>>();
		/// <summary>
		/// Конструктор
		/// </summary>
		public DelegatorCollection() { }

		protected override void OnInserting(CollectionChangeEventArgs<Delegator<T>> e) {
			Delegator<T> delegator = e.Item;			
			// Runs before base.InsertItem, so a value already present makes Dictionary.Add throw
			// and the wrapper is not inserted.
			if (!Object.Equals(delegator.Item, default(T))) {
				hash.Add(delegator.Item, delegator);
			}
			base.OnInserting(e);
		}

		protected override void OnInserted(CollectionChangeEventArgs<Delegator<T>> e) {
			Delegator<T> delegator = e.Item;

			delegator.BeforeSetItem += Delegator_BeforeSetItem;
			delegator.AfterSetItem += Delegator_AfterSetItem;

			base.OnInserted(e);
		}

		protected override void OnRemoving(CollectionChangeEventArgs<Delegator<T>> e) {
			base.OnRemoving(e);

			Delegator<T> delegator = e.Item;

			delegator.BeforeSetItem -= Delegator_BeforeSetItem;
			delegator.AfterSetItem -= Delegator_AfterSetItem;
		}
		protected override void OnRemoved(CollectionChangeEventArgs<Delegator<T>> e) {
			base.OnRemoved(e);
			
			Delegator<T> delegator = e.Item;
			if (!Object.Equals(delegator.Item, default(T))) {
				hash.Remove(delegator.Item);
			}
		}
		/// <summary>
		/// Unhooks every wrapper while the items are still in the list.
		/// </summary>
		protected override void OnClearing(CollectionEventArgs<Delegator<T>> e) {
			base.OnClearing(e);
			foreach (Delegator<T> delegator in this) {
				delegator.BeforeSetItem -= Delegator_BeforeSetItem;
				delegator.AfterSetItem -= Delegator_AfterSetItem;
			}
		}
		protected override void OnCleared(CollectionEventArgs<Delegator<T>> e) {
			base.OnCleared(e);
			hash.Clear();
		}

		/// <summary>
		/// Drops the old key before the wrapped value changes; Delegator_AfterSetItem then adds the
		/// new one.
		/// </summary>
		private void Delegator_BeforeSetItem(object sender, DelegatorEventArgs<T> e) {
			Delegator<T> delegator = e.Delegator;

			if (!Object.Equals(delegator.Item, default(T))) {
				hash.Remove(delegator.Item);
			}
		}
		private void Delegator_AfterSetItem(object sender, DelegatorEventArgs<T> e) {
			Delegator<T> delegator = e.Delegator;

			if (!Object.Equals(delegator.Item, default(T))) {
				hash.Add(delegator.Item, delegator);
			}
		}
	}
}
