/*
 * Mirrors the vendor contracts under another namespace. A receiver ticks one way, raises Changed,
 * and is joined through add_Connection and left through remove_Connection. Generic layers add an
 * updater getter, typed settable Params, a read-only query, and ReadOnlyChanged and DataChanged
 * events.
 */
using Selriren.Base.Interfaces.Data;
using Selriren.Base.Utils.Common;

namespace Selriren.Base.Interfaces.Data2
{
	public interface IDataReceiver : System.IDisposable
	{
		/// <summary>
		/// OneWay means remoting callers get no result or exception back.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWay]
		void Tick();
	
		event RemotingEventHandler<System.EventArgs> Changed;
		
		/// <summary>
		/// Подключение к источнику данных
		/// </summary>
		/// <returns>Начальный снимок</returns>
		DataInfo add_Connection(RemotingEventHandler<DataChangedEventArgs> handler);
		
		/// <summary>
		/// Отключение от источника данных
		/// </summary>
		void remove_Connection(RemotingEventHandler<DataChangedEventArgs> handler);
	}
	
	public interface IDataReceiver<TDataUpdater> : IDataReceiver, System.IDisposable where TDataUpdater : IDataUpdater
	{
		TDataUpdater GetDataUpdater();
	}
	
	public interface IDataReceiver<TParams, TDataUpdater> : IDataReceiver<TDataUpdater>, IDataReceiver, System.IDisposable
		where TParams: DataParams where TDataUpdater: IDataUpdater
	{
		TParams Params
		{ 
			get;set;
		}
		bool IsReadOnly ();
		
        event RemotingEventHandler<System.EventArgs> ReadOnlyChanged;

        event RemotingEventHandler<DataChangedEventArgs> DataChanged;
	}
}
