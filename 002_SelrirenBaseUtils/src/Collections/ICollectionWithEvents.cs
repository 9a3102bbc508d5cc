namespace Selriren.Base.Utils.Collections {
	/// <summary>
	/// Коллекция с событиями
	/// </summary>
	public interface ICollectionWithEvents {
	}
}
