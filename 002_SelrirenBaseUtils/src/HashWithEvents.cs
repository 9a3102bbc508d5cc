using System;
using System.Collections;
using Selriren.Base.Utils.Collections;

namespace Selriren.Base.Utils
{
	#region Hashtable with events

	/// <summary>
	/// Represents the method that will handle the change events of a hashtable with events.
	/// </summary>
	public delegate void HashChangeEventHandler(Object sender, HashChangeEventArgs e);

	#endregion
}
