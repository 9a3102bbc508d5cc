using System.ComponentModel;

namespace Selriren.Base.Utils.Common {
	/// <summary>
	/// Класс, который можно будет использовать и для того, чтобы папить некоторые действия
	/// и для того, чтобы обозначит принадлежность к какому-либо классу и пр.
	/// </summary>
	/// <typeparam name="T">Тип Item</typeparam>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class Delegator<T> : Component {
		/// <summary>
		/// Starts enabled, so the first assignment of false raises Disable but assigning true first
		/// raises nothing.
		/// </summary>
		private bool m_Enabled = true;
		/// <summary>
		/// Доступность данного массива делегирования
		/// </summary>
		[DefaultValue(true), Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled {
			get { return m_Enabled; }
			set {
				// Assigning the current value raises no event, so Enable and Disable only fire on
				// an actual switch.
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (m_Enabled)
					OnEnable(new DelegatorEventArgs<T>(this));
				else
					OnDisable(new DelegatorEventArgs<T>(this));
			}
		}

		private T item;
		/// <summary>
		/// Объект делегирования
		/// </summary>
		[DefaultValue(null), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public T Item {
			get { return item; }
			set {
				// Handlers of BeforeSetItem still see the old Item and AfterSetItem sees the new
				// one; both fire even when the same value is assigned again.
				OnBeforeSetItem(new DelegatorEventArgs<T>(this));
				item = value;
				OnAfterSetItem(new DelegatorEventArgs<T>(this));
			}
		}
		/// <summary>
		/// Конструктор
		/// </summary>
		public Delegator() { }

		/// <summary>
		/// Goes through the property, but handlers cannot be attached yet, so construction raises
		/// no event to outside listeners.
		/// </summary>
		public Delegator(T Item) {
			this.Item = Item;
		}		

		/// <summary>
		/// Dropping the handler lists lets subscribers be collected and stops events from a
		/// disposed delegator.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				dlgtBeforeSetItem = null;
				dlgtAfterSetItem = null;
				dlgtEnable = null;
				dlgtDisable = null;
			}			
			base.Dispose(disposing);
		}

		private DelegatorEventHandler<T> dlgtBeforeSetItem;
		/// <summary>
		/// Событие перед присвоением объекта
		/// </summary>
		public event DelegatorEventHandler<T> BeforeSetItem { add { dlgtBeforeSetItem += value; } remove { dlgtBeforeSetItem -= value; } }

		private DelegatorEventHandler<T> dlgtAfterSetItem;
		/// <summary>
		/// Событие после присвоения объекта
		/// </summary>
		public event DelegatorEventHandler<T> AfterSetItem { add { dlgtAfterSetItem += value; } remove { dlgtAfterSetItem -= value; } }

		private DelegatorEventHandler<T> dlgtEnable;
		/// <summary>
		/// Событие после разрешения работы
		/// </summary>
		public event DelegatorEventHandler<T> Enable { add { dlgtEnable += value; } remove { dlgtEnable -= value; } }

		private DelegatorEventHandler<T> dlgtDisable;
		/// <summary>
		/// Событие после запрета работы
		/// </summary>
		public event DelegatorEventHandler<T> Disable { add { dlgtDisable += value; } remove { dlgtDisable -= value; } }

		/// <summary>
		/// Событие перед присвоением объекта
		/// </summary>
		protected virtual void OnBeforeSetItem(DelegatorEventArgs<T> e) {
			if (dlgtBeforeSetItem != null)
				dlgtBeforeSetItem(this, e);
		}
		/// <summary>
		/// Событие после присвоения объекта
		/// </summary>
		protected virtual void OnAfterSetItem(DelegatorEventArgs<T> e) {
			if(dlgtAfterSetItem != null)
				dlgtAfterSetItem(this, e);
		}
		/// <summary>
		/// Событие после разрешения работы
		/// </summary>
		protected virtual void OnEnable(DelegatorEventArgs<T> e) {
			if (dlgtEnable != null)
				dlgtEnable(this, e);
		}
		/// <summary>
		/// Событие после запрета работы
		/// </summary>
		protected virtual void OnDisable(DelegatorEventArgs<T> e) {
			if (dlgtDisable != null)
				dlgtDisable(this, e);
		}
	}
}
