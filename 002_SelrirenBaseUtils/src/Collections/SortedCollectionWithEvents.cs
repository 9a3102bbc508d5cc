using System;
using System.Collections;

namespace Selriren.Base.Utils.Collections {
	/// <summary>
	/// Коллекция с событиями
	/// </summary>
	public class SortedCollectionWithEvents : ICollectionWithEvents, ISortedList {
		/// <summary>
		/// Keyed by ISortable.Key, so order follows the keys and a key occurs at most once.
		/// </summary>
		private readonly SortedList m_List = new SortedList();
		/// <summary>
		/// IsSuspended is checked only in OnCleared, so the other events here still fire while
		/// suspended.
		/// </summary>
		private int m_CountSuspend;

		/// <summary>
		/// Количество элементов в словаре
		/// </summary>
		public int Count {
			get {
				return m_List.Count;
			}
		}
		/// <summary>
		/// Список элементов словаря
		/// </summary>
		protected ISortedList List {
			get {
				// Returns the collection itself, so derived classes reach the explicit ISortedList
				// members through it.
				return this;
			}
		}

		/// <summary>
		/// Является ли коллекция приостановленной
		/// </summary>
		public bool IsSuspended {
			get {
				return (m_CountSuspend > 0);
			}
		}

		#region ISortedList Members
		ISortable ISortedList.this[int Index] {
			get { return (ISortable)m_List.GetByIndex(Index); }
		}

		int ISortedList.Add(ISortable Item) {
			// Inserting fires with index -1 before the position is known, and fires even when the
			// key already exists.
			OnInserting(Item);
			if (m_List.Contains(Item.Key))
				return m_List.IndexOfKey(Item.Key);
			m_List.Add(Item.Key, Item);
			OnInserted(m_List.IndexOfKey(Item.Key), Item);
			return m_List.IndexOfKey(Item.Key);
		}

		void ISortedList.Remove(ISortable Item) {
			// The position is taken before removal so both events report where the item was.
			int iPos = m_List.IndexOfKey(Item.Key);
			if (iPos < 0)
				return;
			OnRemoving(iPos, Item);
			m_List.Remove(Item.Key);
			OnRemoved(iPos, Item);

		}

		int ISortedList.IndexOf(ISortable Item) {
			return m_List.IndexOfKey(Item.Key);
		}

		bool ISortedList.ContainsKey(object Key) {
			return m_List.ContainsKey(Key);
		}

		ISortable ISortedList.GetByKey(object Key) {
			// Indexing SortedList by a missing key gives null, so this returns null instead of
			// throwing.
			return (ISortable)m_List[Key];
		}

		/// <summary>
		/// Клонирует коллекцию
		/// </summary>
		/// <returns>Клонированая коллекция</returns>
		public SortedList Clone() {
			return (SortedList)m_List.Clone();
		}

		/// <summary>
		/// Очищает коллекцию
		/// </summary>
		public void Clear() {
			OnClearing();
			m_List.Clear();
			OnCleared();
		}

		#endregion


		/// <summary>
		/// Приостановка событий
		/// </summary>
		public void SuspendEvents() {
			++m_CountSuspend;
		}

		/// <summary>
		/// Возобновляет события
		/// </summary>
		public void ResumeEvents() {
			--m_CountSuspend;
		}

		/// <summary>
		/// Возвращает перечислитель для элементов словаря
		/// </summary>
		/// <returns>Возвращает перечислитель для элементов словаря</returns>
		public IEnumerator GetEnumerator() {
			// Enumerates the stored items in key order, not key and value pairs.
			return m_List.Values.GetEnumerator();
		}

		#region Public events...
		private EventHandler m_Clearing;
		/// <summary>
		/// Событие перед очисткой коллекции
		/// </summary>
		public event EventHandler Clearing { add { m_Clearing += value; } remove { m_Clearing -= value; } }

		private EventHandler m_Cleared;
		/// <summary>
		/// Событие после очистки коллекции
		/// </summary>
		public event EventHandler Cleared { add { m_Cleared += value; } remove { m_Cleared -= value; } }

		private CollectionChangeEventHandler m_Inserting;
		/// <summary>
		/// Событие перед добавлением одного элементов в коллекцию
		/// </summary>
		public event CollectionChangeEventHandler Inserting { add { m_Inserting += value; } remove { m_Inserting -= value; } }

		private CollectionChangeEventHandler m_Inserted;
		/// <summary>
		/// Событие после добавления одного элементов в коллекцию
		/// </summary>
		public event CollectionChangeEventHandler Inserted { add { m_Inserted += value; } remove { m_Inserted -= value; } }

		private CollectionChangeEventHandler m_Removing;
		/// <summary>
		/// Событие перед удалением из коллекции
		/// </summary>
		public event CollectionChangeEventHandler Removing { add { m_Removing += value; } remove { m_Removing -= value; } }

		private CollectionChangeEventHandler m_Removed;
		/// <summary>
		/// Событие после удаления из коллекции
		/// </summary>
		public event CollectionChangeEventHandler Removed { add { m_Removed += value; } remove { m_Removed -= value; } }
		#endregion Public events...

		#region Protected event member callers...

		/// <summary>
		/// Вызывает событие перед вставкой элемента коллекции
		/// </summary>
		protected virtual  void OnInserting(object Value) {
			if (m_Inserting != null)
				m_Inserting(this, new CollectionChangeEventArgs(-1, Value));
		}

		/// <summary>
		/// Вызывает событие после вставки элемента коллекции
		/// </summary>
		protected virtual void OnInserted(int Index, object Value) {
			if (m_Inserted != null)
				m_Inserted(this, new CollectionChangeEventArgs(Index, Value));
		}

		/// <summary>
		/// Вызывает событие перед удалением элемента коллекции
		/// </summary>
		protected virtual  void OnRemoving(int Index, object Value) {
			if (m_Removing != null)
				m_Removing(this, new CollectionChangeEventArgs(Index, Value));

		}

		/// <summary>
		/// Вызывает событие после удаления элемента коллекции
		/// </summary>
		protected virtual void OnRemoved(int Index, object Value) {
			if (m_Removed != null)
				m_Removed(this, new CollectionChangeEventArgs(Index, Value));
		}

		/// <summary>
		/// Вызывает событие перед очисткои коллекции
		/// </summary>
		protected virtual void OnClearing() {
			if (m_Clearing != null)
				m_Clearing(this, EventArgs.Empty);
		}

		/// <summary>
		/// Вызывает событие после очистки
		/// </summary>
		protected virtual  void OnCleared() {
			// Only Cleared honors suspension; Clearing still fires while events are suspended.
			if (this.IsSuspended)
				return;
			if (m_Cleared != null)
				m_Cleared(this, EventArgs.Empty);
		}
		#endregion Protected event member callers...
	}
}
