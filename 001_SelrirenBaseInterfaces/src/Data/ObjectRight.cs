using System;

namespace Selriren.Base.Interfaces.Data
{
	/// <summary>
	/// Right on one row, as <see cref="ISecurity.GetRight"/> returns it; holds no state.
	/// </summary>
	[Serializable]
	public class ObjectRight
	{
	}
}
