/*
 * A data vendor that also exposes a principal data supplier of the chosen type.
 */
using System;
namespace Selriren.Base.Interfaces.Data.Security
{
	public interface ISecurityDataSupplier<TPrincipalDataSupplier> 
		: IDataVendor, System.IDisposable
		where TPrincipalDataSupplier : IPrincipalDataSupplier
	{

		TPrincipalDataSupplier PrincipalDataSupplier{get;}
	}
}
