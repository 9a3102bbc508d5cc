/*
 * Wraps a non-generic Hashtable so that adding, removing and clearing each raise a before event
 * and an after event. Subclasses change contents through the protected Add and Remove, while Clear
 * is public. Every change passes through its matching pair of virtual OnXxx methods, which
 * subclasses may override. All six events are raised only while the suspend counter is zero.
 */
using System;
using System.Collections;

namespace Selriren.Base.Utils.Collections
{
    public class HashWithEvents: IEnumerable
    {
        readonly Hashtable m_Hash;
        /// <summary>
        /// The OnXxx methods raise events only while this is zero; IsSuspended reports whether it
        /// is above zero.
        /// </summary>
        int m_CountSuspend;
        EventHandler m_Cleared;
        EventHandler m_Clearing;
        HashChangeEventHandler m_Inserted;
        HashChangeEventHandler m_Inserting;
        HashChangeEventHandler m_Removed;
        HashChangeEventHandler m_Removing;

        public object this[object Key]
        {
            get
            {
                // Returns null for a missing key, as the Hashtable indexer does.
                return m_Hash[Key];
            }
        }

        public bool IsSuspended { get { return m_CountSuspend > 0; } }
        public int Count { get { return m_Hash.Count; } }
        public bool Empty { get { return m_Hash.Count==0; } }
        public ICollection Keys { get { return m_Hash.Keys; } }
        public ICollection Values { get { return m_Hash.Values; } }

        public HashWithEvents()
        {
            m_Hash = new Hashtable();
        }
        
        protected void Remove(Object Key)
        {
            // The value is read before Removing so that both events carry it. For a missing key it
            // is null, and both events still fire although nothing is removed.
            object obj=this[Key];
            OnRemove(Key, obj);
            if (Contains(Key))
                m_Hash.Remove(Key);
            OnRemoveComplete(Key, obj);
        }
        
        protected void Add(Object Key, Object Value)
        {
            OnInsert(Key, Value);
            // Inserting has already fired by this point. A duplicate key returns here without
            // changing the table or raising Inserted, which avoids the exception Hashtable.Add
            // throws on duplicates.
            if (m_Hash.Contains(Key)) return;
            m_Hash.Add(Key, Value);
            OnInsertComplete(Key, Value);
        }

        public Hashtable Clone()
        {
            // Returns a shallow copy that is detached from this wrapper, so changing the copy
            // raises no events.
            return (Hashtable)m_Hash.Clone();
        }

        public void Clear()
        {
            // Clearing fires while the table still holds its entries, so handlers can read them;
            // Cleared fires only after the table is empty.
            OnClear();
            m_Hash.Clear();
            OnClearComplete();
        }

        public bool Contains(object Key)
        {
            return m_Hash.Contains(Key);
        }

        public event HashChangeEventHandler Removing
        {
            add { m_Removing += value; }
            remove { m_Removing -= value; }
        }
        public event HashChangeEventHandler Removed
        {
            add { m_Removed += value; }
            remove { m_Removed -= value; }
        }
        public event HashChangeEventHandler Inserting
        {
            add { m_Inserting += value; }
            remove { m_Inserting -= value; }
        }
        public event HashChangeEventHandler Inserted
        {
            add { m_Inserted += value; }
            remove { m_Inserted -= value; }
        }
        public event EventHandler Clearing
        {
            add { m_Clearing += value; }
            remove { m_Clearing -= value; }
        }
        public event EventHandler Cleared
        {
            add { m_Cleared += value; }
            remove { m_Cleared -= value; }
        }

        protected virtual void OnRemove(Object Key, Object Value)
        {
            // Each raise builds a new HashChangeEventArgs holding the key and value, and passes
            // this wrapper as the sender.
            if (m_Removing != null && IsSuspended == false)
                m_Removing(this, new HashChangeEventArgs(Key, Value));
        }
        protected virtual void OnRemoveComplete(Object Key, Object Value)
        {
            if (m_Removed != null && IsSuspended == false)
                m_Removed(this, new HashChangeEventArgs(Key, Value));
        }
        protected virtual void OnInsert(Object Key, Object Value)
        {
            if (m_Inserting != null && IsSuspended == false)
                m_Inserting(this, new HashChangeEventArgs(Key, Value));
        }
        protected virtual void OnInsertComplete(Object Key, Object Value)
        {
            if (m_Inserted != null && IsSuspended == false)
                m_Inserted(this, new HashChangeEventArgs(Key, Value));
        }
        protected virtual void OnClear()
        {
            if (m_Clearing != null && IsSuspended == false)
                m_Clearing(this, EventArgs.Empty);
        }
        protected virtual void OnClearComplete()
        {
            if (m_Cleared != null && IsSuspended == false)
                m_Cleared(this, EventArgs.Empty);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Hash.GetEnumerator();
        }
    }
}
