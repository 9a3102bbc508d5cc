/*
 * Contract with one method that receives a DataSet and returns nothing.
 */
using System.Data;

namespace Selriren.Base.Interfaces
{
	public interface IDatabaseSchema
	{
		void MakeSchema (DataSet dataSet);
	}
}
