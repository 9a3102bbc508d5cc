/*
 * Read-only operator identity: numeric id, login and name.
 */
namespace Selriren.Base.Interfaces.Interfaces
{
	public interface IOperatorInfo
	{
		int OperatorID{get;}
		string	Login{get;}
		string	Name{get;}
	}
}
