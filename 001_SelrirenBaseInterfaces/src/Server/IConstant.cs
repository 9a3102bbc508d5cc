/*
 * A named constant; the generic form adds a typed read-write value and a ValueChanged event.
 */
namespace Selriren.Base.Interfaces.Server
{
	public interface IConstant
	{
		string Name { get; }
	}

	public interface IConstant<TValue> : IConstant
	{
		TValue Value { get;set;}
		event Selriren.Base.Utils.Common.RemotingEventHandler<System.EventArgs> ValueChanged;
	}
}
