/*
 * Disposable contract with a single Save method that takes a DataSet.
 */
using System;
using System.Data;
using System.CodeDom.Compiler;

namespace Selriren.Base.Interfaces.Data
{
	public interface  IDataUpdater : IDisposable 
	{
		void Save (DataSet ds);
	}
}
