namespace Selriren.Base.Utils.Collections {
	/// <summary>
	/// Элемент сортированной коллекции
	/// </summary>
	public interface ISortable {
		/// <summary>
		/// Ключ, по которому упорядочивается элемент
		/// </summary>
		object Key { get; }
	}
}
