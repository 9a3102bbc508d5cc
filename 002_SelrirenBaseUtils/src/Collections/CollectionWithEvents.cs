using System;
using System.Collections;
namespace Selriren.Base.Utils.Collections {
	/// <summary>
	/// Коллекция с событиями
	/// </summary>
	public class CollectionWithEvents : CollectionBase, ICollectionWithEvents {
		/// <summary>
		/// Nesting counter: each SuspendEvents needs its own ResumeEvents before events fire again.
		/// </summary>
		private int _suspendCount;

		/// <summary>
		/// Является ли коллекция пустой
		/// </summary>
		public bool Empty { get { return Count == 0; } }

		/// <summary>
		/// Является ли коллекция приостановленной
		/// </summary>
		public bool IsSuspended { get { return (_suspendCount > 0); } }

		/// <summary>
		/// Клонирует коллекцию
		/// </summary>
		/// <returns>Клонированая коллекция</returns>
		public IList Clone() {
			// Returns a shallow copy of the inner list; sorting or editing it does not touch this
			// collection.
			return (IList)InnerList.Clone();
		}

		/// <summary>
		/// Сортирует коллекцию
		/// </summary>
		/// <param name="Comparer">Сравниватель элементов</param>
		public void Sort(IComparer Comparer) {
			// Sorting bypasses the List hooks, so Sorting and Sorted are the only notice of the
			// new order.
			this.OnSort();
			InnerList.Sort(Comparer);
			this.OnSortComplete();
		}

		/// <summary>
		/// Метод определяет первый элемент <param name="value">искомого объекта</param> в коллекции
		/// </summary>
		/// <param name="value">Искомый элемент</param>
		/// <returns>Индекс первого найденного элемента или -1 если элемент не найден</returns>
		protected int IndexOf(object value) {
			return List.IndexOf(value);
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public CollectionWithEvents() {
			_suspendCount = 0;
		}

		/// <summary>
		/// Приостановка событий
		/// </summary>
		public void SuspendEvents() {
			++_suspendCount;
		}

		/// <summary>
		/// Возобновляет события
		/// </summary>
		public void ResumeEvents() {
			// Not guarded, so an extra ResumeEvents makes the count negative, and the next
			// SuspendEvents only brings it back to zero.
			--_suspendCount;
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

		private EventHandler m_Sorting;
		/// <summary>
		/// Событие перед сортировкой коллекции
		/// </summary>
		public event EventHandler Sorting { add { m_Sorting += value; } remove { m_Sorting -= value; } }

		private EventHandler m_Sorted;
		/// <summary>
		/// Событие после сортировки коллекции
		/// </summary>
		public event EventHandler Sorted { add { m_Sorted += value; } remove { m_Sorted -= value; } }

		private CollectionChangeEventHandler m_Setting;
		/// <summary>
		/// Событие перед установкой элемента коллекции
		/// </summary>
		public event CollectionChangeEventHandler Setting { add { m_Setting += value; } remove { m_Setting -= value; } }

		private CollectionChangeEventHandler m_Set;
		/// <summary>
		/// Событие после установки элемента коллекции
		/// </summary>
		public event CollectionChangeEventHandler Set { add { m_Set += value; } remove { m_Set -= value; } }
		#endregion Public events...

		#region Protected event member callers...
		/// <summary>
		/// Вызывает событие перед сортировкой коллекции
		/// </summary>
		protected virtual void OnSort() {
			// Events suppressed while suspended are dropped, not queued, and are not replayed on
			// resume.
			if (!this.IsSuspended) {
				if (m_Sorting != null) {
					m_Sorting(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Вызывает событие после сортировки коллекции
		/// </summary>
		protected virtual void OnSortComplete() {
			if (!this.IsSuspended) {
				if (m_Sorted != null) {
					m_Sorted(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Вызывает событие перед очисткой коллекции
		/// </summary>
		protected override void OnClear() {
			if (!this.IsSuspended) {
				if (m_Clearing != null) {
					m_Clearing(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Вызывает событие после очисткой коллекции
		/// </summary>
		protected override void OnClearComplete() {
			if (!this.IsSuspended) {
				if (m_Cleared != null) {
					m_Cleared(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Вызывает событие перед вставкой элемента коллекции
		/// </summary>
		protected override void OnInsert(int Index, object Value) {
			// CollectionBase calls this before inserting; a handler that throws cancels the
			// insert.
			if (!this.IsSuspended) {
				if (m_Inserting != null) {
					m_Inserting(this, new CollectionChangeEventArgs(Index, Value));
				}
			}
		}

		/// <summary>
		/// Вызывает событие после вставки элемента коллекции
		/// </summary>
		protected override void OnInsertComplete(int Index, object Value) {
			if (!this.IsSuspended) {
				if (m_Inserted != null) {
					m_Inserted(this, new CollectionChangeEventArgs(Index, Value));
				}
			}
		}

		/// <summary>
		/// Вызывает событие перед удалением элемента коллекции
		/// </summary>
		protected override void OnRemove(int Index, object Value) {
			if (!this.IsSuspended) {
				if (m_Removing != null) {
					m_Removing(this, new CollectionChangeEventArgs(Index, Value));
				}
			}
		}

		/// <summary>
		/// Вызывает событие после удаления элемента коллекции
		/// </summary>
		protected override void OnRemoveComplete(int Index, object Value) {
			if (!this.IsSuspended) {
				if (m_Removed != null) {
					m_Removed(this, new CollectionChangeEventArgs(Index, Value));
				}
			}
		}

		/// <summary>
		/// Вызывает событие перед заменой элемента коллекции
		/// </summary>
		protected override void OnSet(int Index, object oldValue, object newValue) {
			if (!this.IsSuspended) {
				if (m_Setting != null) {
					// Both Set events pass the new value first and the old second, matching the
					// constructor's parameter order.
					m_Setting(this, new CollectionChangeEventArgs(Index, newValue, oldValue));
				}
			}
		}

		/// <summary>
		/// Вызывает событие после замены элемента коллекции
		/// </summary>
		protected override void OnSetComplete(int Index, object oldValue, object newValue) {
			if (!this.IsSuspended) {
				if (m_Set != null) {
					m_Set(this, new CollectionChangeEventArgs(Index, newValue, oldValue));
				}
			}
		}
		#endregion Protected event member callers...
	}
	/// <summary>
	/// Класс - аргумент, содержашищий данные об изменении коллекции
	/// </summary>
	public class CollectionChangeEventArgs : EventArgs {
		private readonly int m_Index;
		private readonly object m_Value;
		private readonly object m_ValueOld;

		/// <summary>
		/// Позиция, где произошло изменение
		/// </summary>
		public int Index {
			get {
				return m_Index;
			}
		}

		/// <summary>
		/// Значение, которое получено/получается
		/// </summary>
		public object Value {
			get {
				return m_Value;
			}
		}

		/// <summary>
		/// Предыдущее значение
		/// </summary>
		public object ValueOld {
			get {
				return m_ValueOld;
			}
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="Index">Позиция, где произошло событие</param>
		/// <param name="Value">Значение, которое получено/получается</param>
		public CollectionChangeEventArgs(int Index, object Value) {
			m_Index = Index;
			m_Value = Value;
			// Only replacement events carry an old value; for insert and remove it stays null.
			m_ValueOld = null;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="Index">Позиция, где произошло событие</param>
		/// <param name="Value">Значение, которое получено/получается</param>
		/// <param name="ValueOld">Значение, которое было</param>
		public CollectionChangeEventArgs(int Index, object Value, object ValueOld) {
			m_Index = Index;
			m_Value = Value;
			m_ValueOld = ValueOld;
		}
	}

	/// <summary>
	/// Класс - аргумент, содержащий данные об изменении словаря
	/// </summary>
	public class HashChangeEventArgs : EventArgs {
		private readonly object m_Key;
		private readonly object m_Value;

		/// <summary>
		/// Ключ, по которому добавляется/установлено значение/удаляется
		/// </summary>
		public object Key {
			get {
				return m_Key;
			}
		}

		/// <summary>
		/// Значение, которое добавляется/изменилось/которое удаляется
		/// </summary>
		public object Value {
			get {
				return m_Value;
			}
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="Key">Ключ, по которому добавляется/установлено значение/удаляется</param>
		/// <param name="Value">Значение, которое добавляется/изменилось/которое удаляется</param>
		public HashChangeEventArgs(object Key, object Value) {
			m_Key = Key;
			m_Value = Value;
		}
	}
}
