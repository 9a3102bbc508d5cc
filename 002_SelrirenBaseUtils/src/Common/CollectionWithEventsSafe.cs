using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Selriren.Base.Utils.Common
{
    /// <summary>
    /// Collection that raises events before and after each change. A throwing handler never aborts
    /// the change or stops later handlers; its exception is stored and can be read with
    /// ExtractExceptions.
    /// </summary>
    public class CollectionWithEventsSafe <TItem>:
		Collection<TItem>, ICollectionWithEvents<TItem>, IDisposable

    {
        private readonly List<Exception> exceptions = new List<Exception>();
        #region Collection events

        private CollectionChangeEventHandler<TItem> dlgtInserting;
        /// <summary>
        /// Occurs before an item is added to the collection.
        /// </summary>
        public event CollectionChangeEventHandler<TItem> Inserting
        {
            add { dlgtInserting += value; }
            remove { dlgtInserting -= value; }
        }

        /// <summary>
        /// Raises the <see cref="Inserting"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnInserting(CollectionChangeEventArgs<TItem> e)
        {
            // The delegate is copied first, so handlers added or removed while the event is being
            // raised do not change this round.
            CollectionChangeEventHandler<TItem> dlgt = dlgtInserting;
            if (dlgt == null) return;
            // Each handler is invoked on its own so that one throwing handler does not stop the
            // rest of the invocation list. Invoking the multicast delegate directly would stop at
            // the first exception.
            Delegate[] deleg = dlgt.GetInvocationList();
            for (Int32 i = 0; i < deleg.Length; i++)
            {
                dlgt = ((CollectionChangeEventHandler<TItem>)deleg[i]);
                try
                {
                    dlgt(this, e);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        private CollectionChangeEventHandler<TItem> dlgtInserted;
        /// <summary>
        /// Occurs after an item has been added to the collection.
        /// </summary>
        public event CollectionChangeEventHandler<TItem> Inserted
        {
            add { dlgtInserted += value; }
            remove { dlgtInserted -= value; }
        }

        /// <summary>
        /// Raises the <see cref="Inserted"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnInserted(CollectionChangeEventArgs<TItem> e)
        {
            CollectionChangeEventHandler<TItem> dlgt = dlgtInserted;
            if (dlgt == null) return;
            Delegate[] deleg = dlgt.GetInvocationList();
            for (Int32 i = 0; i < deleg.Length; i++)
            {
                dlgt = ((CollectionChangeEventHandler<TItem>)deleg[i]);
                try
                {
                    dlgt(this, e);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        private CollectionChangeEventHandler<TItem> dlgtRemoving;
        /// <summary>
        /// Occurs before an item is removed from the collection.
        /// </summary>
        public event CollectionChangeEventHandler<TItem> Removing
        {
            add { dlgtRemoving += value; }
            remove { dlgtRemoving -= value; }
        }

        /// <summary>
        /// Raises the <see cref="Removing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnRemoving(CollectionChangeEventArgs<TItem> e)
        {
            CollectionChangeEventHandler<TItem> dlgt = dlgtRemoving;
            if (dlgt == null) return;
            Delegate[] deleg = dlgt.GetInvocationList();
            for (Int32 i = 0; i < deleg.Length; i++)
            {
                dlgt = ((CollectionChangeEventHandler<TItem>)deleg[i]);
                try
                {
                    dlgt(this, e);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        private CollectionChangeEventHandler<TItem> dlgtRemoved;
        /// <summary>
        /// Occurs after an item has been removed from the collection.
        /// </summary>
        public event CollectionChangeEventHandler<TItem> Removed
        {
            add { dlgtRemoved += value; }
            remove { dlgtRemoved -= value; }
        }

        /// <summary>
        /// Raises the <see cref="Removed"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CollectionChangeEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnRemoved(CollectionChangeEventArgs<TItem> e)
        {
            CollectionChangeEventHandler<TItem> dlgt = dlgtRemoved;
            if (dlgt == null) return;
            Delegate[] deleg = dlgt.GetInvocationList();
            for (Int32 i = 0; i < deleg.Length; i++)
            {
                dlgt = ((CollectionChangeEventHandler<TItem>) deleg[i]);
                try
                {
                    dlgt(this, e);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        private CollectionEventHandler<TItem> dlgtClearing;
        /// <summary>
        /// Occurs before the list is cleared.
        /// </summary>
        public event CollectionEventHandler<TItem> Clearing
        {
            add { dlgtClearing += value; }
            remove { dlgtClearing -= value; }
        }

        /// <summary>
        /// Raises the <see cref="Clearing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CollectionEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnClearing(CollectionEventArgs<TItem> e)
        {
            CollectionEventHandler<TItem> dlgt = dlgtClearing;
            if (dlgt == null) return;
            Delegate[] deleg = dlgt.GetInvocationList();
            for (Int32 i = 0; i < deleg.Length; i++)
            {
                dlgt = ((CollectionEventHandler<TItem>)deleg[i]);
                try
                {
                    dlgt(this, e);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        private CollectionEventHandler<TItem> dlgtCleared;
        /// <summary>
        /// Occurs after the list has been cleared.
        /// </summary>
        public event CollectionEventHandler<TItem> Cleared
        {
            add { dlgtCleared += value; }
            remove { dlgtCleared -= value; }
        }

        /// <summary>
        /// Raises the <see cref="Cleared"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CollectionEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnCleared(CollectionEventArgs<TItem> e)
        {
            CollectionEventHandler<TItem> dlgt = dlgtCleared;
            if (dlgt == null) return;
            Delegate[] deleg = dlgt.GetInvocationList();
            for (Int32 i = 0; i < deleg.Length; i++)
            {
                dlgt = ((CollectionEventHandler<TItem>)deleg[i]);
                try
                {
                    dlgt(this, e);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>Inserts an item into the collection &lt;TItem&gt; at the specified index.</summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        /// <exception cref="T:System.NotSupportedException">The collection is read-only.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is greater than <see cref="P:Collection.Count"/></exception>
        protected override void InsertItem(Int32 index, TItem item)
        {
            // Inserting fires even if base.InsertItem then throws for a bad index. In that case
            // Inserted never fires.
            OnInserting(new CollectionChangeEventArgs<TItem>(index, item));
            base.InsertItem(index, item);
            OnInserted(new CollectionChangeEventArgs<TItem>(index, item));
        }

        /// <summary>Removes and returns the item at the specified index contained in collection.</summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="T:System.NotSupportedException">The collection is read-only.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.-or- index is equal to or greater than <see cref="P:Collection.Count"/></exception>
        protected override void RemoveItem(Int32 index)
        {
            // The item is read before removal so that Removed can still report it. An index that
            // is out of range throws here, before any event fires.
            TItem item = this[index];
            OnRemoving(new CollectionChangeEventArgs<TItem>(index, item));
            base.RemoveItem(index);
            OnRemoved(new CollectionChangeEventArgs<TItem>(index, item));
        }

        /// <summary>Removes all the items from the collection.</summary>
        /// <exception cref="T:System.NotSupportedException">The collection is read-only.</exception>
        protected override void ClearItems()
        {
            // The items are copied before clearing. Cleared then receives the removed items, while
            // Clearing receives the live collection, which is still full at that point. For
            // example, three items give a three-element snapshot.
            TItem[] tempArray = new TItem[Count];
            CopyTo(tempArray, 0);
            ICollection<TItem> itemCollection = new Collection<TItem>(tempArray);
            OnClearing(new CollectionEventArgs<TItem>(this));
            base.ClearItems();
            OnCleared(new CollectionEventArgs<TItem>(itemCollection));
        }

        #endregion

        #region Special methods/getter
        /// <summary>
        /// Is the same as <code>collection.ToArray</code>.
        /// </summary>
        /// <returns>Array of all items in the collection.</returns>
        public TItem[] ToArray()
        {
            var res = new TItem[Count];

            // copy it
            Items.CopyTo(res, 0);
            return res;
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

        private void HandleException(Exception ex)
        {
            exceptions.Add(ex);
        }

        public bool HasExceptions
        {
            get { return exceptions.Count != 0; }
        }

        /// <summary>
        /// Exceptions may occur when event handlers throw.
        /// Those are collected into a temp location and can bee collected by calling this function once.
        /// </summary>
        public IEnumerable<Exception> ExtractExceptions
        {
            get
            {
                // Reading this property empties the stored exceptions, so a second read returns an
                // empty sequence.
                var a = exceptions.ToArray();
                exceptions.Clear();
                return a;
            }
        }

        /// <summary>
        /// Call this from IDisposable client code.
        /// </summary>
        public void Dispose()
        {
            // This only detaches all handlers. The items stay in place and the collection can
            // still be used, but it will no longer raise events.
            dlgtCleared = null;
            dlgtInserted = null;
            dlgtClearing = null;
            dlgtInserting = null;
            dlgtRemoved = null;   
            dlgtRemoving = null;
        }
    }
}
