using System;
using System.Collections.Generic;

namespace Selriren.Base.Utils.Common
{
    #region Collection EventArgs Classes

    /// <summary>
    /// Provides data for the <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Cleared"/> and <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Clearing"/> events.
    /// </summary>
    /// <remarks>
    /// The <b>CollectionEventArgs</b> class is used as the super class for the various event
    /// argument classes that are passed when the items in a collection have been <b>added</b>,
    /// <b>removed</b>, or <b>replaced</b> from a collection.
    /// </remarks>
    public class CollectionEventArgs<TItem> : EventArgs
    {
        /// <summary>
        /// The reference is stored as given, not copied. Whether it reflects later changes depends
        /// on what the caller passed in.
        /// </summary>
        private readonly ICollection<TItem> collection;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionEventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="Collection">The collection of replaced items of an existing collection.</param>
        public CollectionEventArgs(ICollection<TItem> Collection)
        {
            collection = Collection;
        }

        /// <summary>
        /// Gets an <see cref="ICollection{T}"/> collection of items.
        /// </summary>
        /// <value>Depending whether the event event relates to a removed collection or an added/replaced item, this property returns either the removed items or all items in a collection.</value>
        public ICollection<TItem> Collection
        {
            get { return collection; }
        }
    }
    
    /// <summary>
    /// Provides data for the <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Inserted"/>, <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Inserting"/>, <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Removed"/> and <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Removing"/> events.
    /// </summary>
    /// <remarks>
    /// The <b>CollectionChangeEventArgs</b> class is used as the super class for the various event
    /// argument classes that are passed when an item in a collection has been <b>added</b>,
    /// <b>removed</b>, or <b>replaced</b>.
    /// </remarks>
    public class CollectionChangeEventArgs<TItem> : EventArgs
    {
        /// <summary>
        /// The -1 default is always overwritten by the constructor. Callers do pass -1 themselves
        /// when no position is known yet, as SortedCollectionWithEvents.Add does.
        /// </summary>
        private readonly Int32 index = -1;
        private readonly TItem item;

        /// <summary>
        /// Gets a value of the type specified by the <see cref="CollectionChangeEventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <value>A value of the type specified by the <see cref="CollectionChangeEventArgs&lt;T&gt;"/> class.</value>
        public TItem Item
        {
            get { return item; }
        }

        /// <summary>
        /// Gets the zero-based index of the item.
        /// </summary>
        public Int32 Index
        {
            get { return index; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionChangeEventArgs&lt;T&gt;"/> class for the specified item.
        /// </summary>
        /// <param name="Index">Zero-based index of the item.</param>
        /// <param name="Item">A value of the type specified in the <see cref="CollectionChangeEventArgs&lt;T&gt;"/> class.</param>
        public CollectionChangeEventArgs(Int32 Index, TItem Item)
        {
            item = Item;
            index = Index;
        }
    }

    /// <summary>
    /// Provides data holding a dictionary.
    /// </summary>
    public class HashEventArgs<TKey, TValue>: EventArgs
    {
        /// <summary>
        /// The dictionary is stored by reference.
        /// </summary>
        private readonly IDictionary<TKey, TValue> dictionary;

        public HashEventArgs(IDictionary<TKey, TValue> dictionary)
        {
            this.dictionary = dictionary;
        }

		public IDictionary<TKey, TValue> Dictionary
		{
			get { return dictionary; }
		}
    }

    #endregion
}
