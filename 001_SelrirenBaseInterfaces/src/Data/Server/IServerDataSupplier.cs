namespace Selriren.Base.Interfaces.Data.Server
{
	/// <summary>
	/// The server's data supplier; its treater writes the server's data.
	/// </summary>
	public interface IServerDataSupplier : IDataVendor<IServerDataTreater>, IDataVendor, System.IDisposable
	{
	}
}
