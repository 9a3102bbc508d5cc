/*
 * Extends the generic Dictionary so that Add and Remove notify subscribers of the key and value
 * involved. Handlers are kept in two delegate fields that are updated with a compare-and-swap
 * loop. Add and Remove hide the base methods rather than override them, so calls made through a
 * Dictionary or IDictionary reference raise no events.
 */
using System;
using System.Collections.Generic;

namespace Selriren.Base.Utils.Common
{
    public class CustomDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public class DictEventArgs : EventArgs
        {
            private readonly TKey tKey;
            private readonly TValue tValue;
            public DictEventArgs(TKey key, TValue value)
            {
                tKey = key;
                tValue = value;
            }
            public TKey Key { get { return tKey; } }
            public TValue Value { get { return tValue; } }
        }
        
        public delegate void AddEventHandler(DictEventArgs addEventArgs);
        public delegate void RemoveEventHandler(DictEventArgs removeEventArgs);

        private AddEventHandler addEvent;
        private RemoveEventHandler removeEvent;

        public event AddEventHandler AddEvent
        {
            add
            {
                // Reads the current handler list, builds a combined list, and stores it only if
                // the field still holds the value that was read. If another thread changed the
                // field in between, the loop retries.
                AddEventHandler save;
                do
                {
                    save = this.addEvent;
                }
                while (System.Threading.Interlocked.CompareExchange<AddEventHandler>(ref this.addEvent, (AddEventHandler)Delegate.Combine(save, value), save) != save);
            }

            remove
            {
                AddEventHandler save;
                do
                {
                    save = this.addEvent;
                }
                while (System.Threading.Interlocked.CompareExchange<AddEventHandler>(ref this.addEvent, (AddEventHandler)Delegate.Remove(save, value), save) != save);
            }
        }

        public event RemoveEventHandler RemoveEvent
        {
            add
            {
                RemoveEventHandler save;
                do
                {
                    save = this.removeEvent;
                }
                while (System.Threading.Interlocked.CompareExchange<RemoveEventHandler>(ref this.removeEvent, (RemoveEventHandler)Delegate.Combine(save, value), save) != save);
            }

            remove
            {
                RemoveEventHandler save;
                do
                {
                    save = this.removeEvent;
                }
                while (System.Threading.Interlocked.CompareExchange<RemoveEventHandler>(ref this.removeEvent, (RemoveEventHandler)Delegate.Remove(save, value), save) != save);
            }
        }

        public CustomDictionary() : base()
        {
        }
        public new void Add(TKey tKey, TValue tValue)
        {
            // The base call runs first, so a duplicate or null key throws before any handler is
            // notified.
            base.Add(tKey, tValue);
            if (addEvent != null)
            {
                addEvent(new DictEventArgs(tKey, tValue));
            }
        }
       
        public new void Remove(TKey tKey)
        {
            // The event fires before removal so that handlers can still see the value. With a
            // handler attached, a missing key makes the indexer throw KeyNotFoundException; with
            // no handler, the base Remove simply finds nothing to remove.
            if (removeEvent != null)
            {
                removeEvent(new DictEventArgs(tKey, this[tKey]));
            }
            base.Remove(tKey);
        }

    }
}
