/*
 * Gives a derived class one stream of notifications about the values held in the delegator
 * collection it supplies. A wrapper entering the collection is reported through OnAfterSetItem. A
 * wrapper leaving it, by removal or clearing, is reported through OnBeforeSetItem. While a wrapper
 * stays in the collection, replacing its value reports the same pair around the change. Initialize
 * wires these handlers from the constructor, and Dispose unwires them.
 */
using System;
using System.ComponentModel;

namespace Selriren.Base.Utils.Common {
	/// <summary>
	/// Диспетчер объектов делегирования
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[ToolboxItem(false)]
	public abstract class DelegatorDispatcher<T> : Component {
		private DelegatorCollection<T> delegators;
		private DelegatorEventHandler<T> eventHandlerBeforeSetItem;
		private DelegatorEventHandler<T> eventHandlerAfterSetItem;
		/// <summary>
		/// Конструктор
		/// </summary>
		public DelegatorDispatcher() {
			// Runs before a derived constructor body, so GetDelegatorCollection must not rely on
			// state that body sets, and must return a non-null collection.
			Initialize();
		}

		#region protected override void Dispose(bool disposing) {...
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Disposing a Delegator clears its own event handlers. The collection is cleared
				// before its events are unhooked, so ambassadors_Clearing still reports each
				// wrapper through OnBeforeSetItem.
				foreach (Delegator<T> ambassador in delegators) {
					ambassador.Dispose();
				}
				delegators.Clear();

				delegators.Inserted -= ambassadors_Inserted;
				delegators.Removing -= ambassadors_Removing;
				delegators.Clearing -= ambassadors_Clearing;

				this.dlgtBeforeChange = null;
				this.dlgtAfterChange = null;
			}
			base.Dispose(disposing);
		}
		#endregion // protected override void Dispose(bool disposing) {...

		#region private void Initialize() {...
		private void Initialize() {
			delegators = GetDelegatorCollection();

			delegators.Inserted += ambassadors_Inserted;
			delegators.Removing += ambassadors_Removing;
			delegators.Clearing += ambassadors_Clearing;
			// Stored once, so every wrapper is subscribed and unsubscribed with the same delegate
			// instances.
			eventHandlerBeforeSetItem = ambassador_BeforeSetItem;
			eventHandlerAfterSetItem = ambassador_AfterSetItem;
		}
		#endregion // private void Initialize() {...		

		#region private void ambassadors_Inserted(object sender, CollectionChangeEventArgs<Delegator<T>> e) {
		private void ambassadors_Inserted(object sender, CollectionChangeEventArgs<Delegator<T>> e) {
			Delegator<T> delegator = e.Item;
			// The new wrapper's current value is reported as if it had just been set, before its
			// own events are hooked.
			OnAfterSetItem(delegator);

			delegator.BeforeSetItem += eventHandlerBeforeSetItem;
			delegator.AfterSetItem += eventHandlerAfterSetItem;
		}
		#endregion // private void ambassadors_Inserted(object sender, CollectionChangeEventArgs<Delegator<T>> e) {		

		#region private void ambassadors_Removing(object sender, CollectionChangeEventArgs<Delegator<T>> e) {
		private void ambassadors_Removing(object sender, CollectionChangeEventArgs<Delegator<T>> e) {
			Delegator<T> delegator = e.Item;
			// Reported while the wrapper is still in the collection, mirroring the report made on
			// insertion.
			OnBeforeSetItem(delegator);

			delegator.BeforeSetItem -= eventHandlerBeforeSetItem;
			delegator.AfterSetItem -= eventHandlerAfterSetItem;
		}
		#endregion // private void ambassadors_Removing(object sender, CollectionChangeEventArgs<Delegator<T>> e) {		

		#region private void ambassadors_Clearing(object sender, CollectionEventArgs<Delegator<T>> e) {
		private void ambassadors_Clearing(object sender, CollectionEventArgs<Delegator<T>> e) {
			// Raised before the items are removed, so this loop still sees every wrapper; an empty
			// collection reports nothing.
			foreach (Delegator<T> delegator in delegators) {
				OnBeforeSetItem(delegator);

				delegator.BeforeSetItem -= eventHandlerBeforeSetItem;
				delegator.AfterSetItem -= eventHandlerAfterSetItem;
			}
		}
		#endregion // private void ambassadors_Clearing(object sender, CollectionEventArgs<Delegator<T>> e) {		

		#region private void ambassador_BeforeSetItem(object sender, DelegatorEventArgs<T> e) {
		/// <summary>
		/// Forwards value changes of a wrapper in the collection, so the derived class sees the old
		/// value leave and the new one arrive.
		/// </summary>
		private void ambassador_BeforeSetItem(object sender, DelegatorEventArgs<T> e) {
			OnBeforeSetItem(e.Delegator);
		}
		#endregion // private void ambassador_BeforeSetItem(object sender, DelegatorEventArgs<T> e) {		

		#region private void ambassador_AfterSetItem(object sender, DelegatorEventArgs<T> e) {
		private void ambassador_AfterSetItem(object sender, DelegatorEventArgs<T> e) {
			OnAfterSetItem(e.Delegator);
		}
		#endregion // private void ambassador_AfterSetItem(object sender, DelegatorEventArgs<T> e) {...	

		#region protected abstract DelegatorCollection<T> GetDelegatorCollection();
		/// <summary>
		/// Called once from the constructor; Dispose later clears the collection it returns.
		/// </summary>
		protected abstract DelegatorCollection<T> GetDelegatorCollection();
		#endregion // protected abstract DelegatorCollection<T> GetDelegatorCollection();
		#region protected abstract void OnAfterSetItem(Delegator<T> delegator);
		protected abstract void OnAfterSetItem(Delegator<T> delegator);
		#endregion // protected abstract void OnAfterSetItem(Delegator<T> delegator);
		#region protected abstract void OnBeforeSetItem(Delegator<T> delegator);
		protected abstract void OnBeforeSetItem(Delegator<T> delegator);
		#endregion // protected abstract void OnBeforeSetItem(Delegator<T> delegator);

		EventHandler dlgtBeforeChange;
		/// <summary>
		/// Событие перед изменением данных массива
		/// </summary>
		public event EventHandler BeforeChange { add { dlgtBeforeChange += value; } remove { dlgtBeforeChange -= value; } }

		EventHandler dlgtAfterChange;
		/// <summary>
		/// Событие после изменением данных массива
		/// </summary>
		public event EventHandler AfterChange { add { dlgtAfterChange += value; } remove { dlgtAfterChange -= value; } }

		/// <summary>
		/// Событие перед изменением данных массива
		/// </summary>
		protected virtual void OnBeforeChange() {
			// Raises BeforeChange with empty arguments, and does nothing when no handler is
			// attached.
			if (dlgtBeforeChange != null)
				dlgtBeforeChange(this, EventArgs.Empty);
		}
		/// <summary>
		/// Событие после изменением данных массива
		/// </summary>
		protected virtual void OnAfterChange() {
			// Counterpart of OnBeforeChange for AfterChange; with no handler attached it returns
			// without effect.
			if (dlgtAfterChange != null)
				dlgtAfterChange(this, EventArgs.Empty);
		}
	}
}
