namespace Selriren.Base.Interfaces.Data.Security
{
	/// <summary>
	/// Vendor of the principals' data.
	/// </summary>
	public interface IPrincipalDataSupplier : IDataVendor, System.IDisposable
	{
	}
}
