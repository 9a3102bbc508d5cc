using System;
using Selriren.Base.Utils.Common;

namespace Selriren.Base.Utils
{
    #region Collection public delegates

    /// <summary>
    /// A strong typed event handler.
    /// Represents the method that will handle the <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Clearing">Clearing</see> and <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Cleared">Cleared</see> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="CollectionEventArgs&lt;TItem&gt;"/> that contains the event data.</param>
    public delegate void CollectionEventHandler<TItem>(Object sender, CollectionEventArgs<TItem> e);

    /// <summary>
    /// A strong typed event handler.
    /// Represents the method that will handle the <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Inserted">Inserted</see>, <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Inserting">Inserting</see>, <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Removed">Removed</see> and <see cref="CollectionWithEventsSafe&lt;TItem&gt;.Removing">Removing</see> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="CollectionChangeEventArgs&lt;TItem&gt;"/> that contains the event data.</param>
    /// <threadsafety instance="true" static="true"/>
    public delegate void CollectionChangeEventHandler<TItem>(Object sender, CollectionChangeEventArgs<TItem> e);

    /// <summary>
    /// Represents the method that will handle the change events of a collection with events.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="Collections.CollectionChangeEventArgs"/> that contains the event data.</param>
    public delegate void CollectionChangeEventHandler(Object sender, Collections.CollectionChangeEventArgs e);

    #endregion
}
