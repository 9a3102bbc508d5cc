/*
 * Layers data-source contracts. The base vendor offers a one-way Tick, change sets fetched by
 * version, a Changed event, and explicit connect and disconnect calls. Generic layers add an
 * updater getter, then typed Params, read-only state and data events. ISecurity judges rows and
 * DataInfo snapshots.
 */
using System;
using System.CodeDom.Compiler;
using Selriren.Base.Utils.Common;
using Selriren.Base.Interfaces.Data.Security;

namespace Selriren.Base.Interfaces.Data
{
	public interface IDataVendor : IDisposable
	{		
		/// <summary>
		/// OneWay makes remoting callers return without waiting for completion or receiving
		/// exceptions.
		/// </summary>
		[System.Runtime.Remoting.Messaging.OneWay]
		void Tick();
		
		DataChangedEventArgs GetChangeSetByUpdatableVersion(Guid version);

		event RemotingEventHandler<System.EventArgs> Changed;
		
		/// <summary>
		/// These are plain methods named like event accessors: connecting returns a DataInfo, and
		/// disconnecting takes the same handler.
		/// </summary>
		DataInfo add_Connection (RemotingEventHandler<DataChangedEventArgs> handler);
		void remove_Connection (RemotingEventHandler<DataChangedEventArgs> handler);
	}

	public interface IDataVendor<TDataTreater> : IDataVendor, IDisposable
		where TDataTreater : IDataUpdater
	{
		TDataTreater GetDataTreater ();
	}

	public interface IDataVendor<TParams,TDataTreater> : IDataVendor<TDataTreater>, IDataVendor, IDisposable
		where TParams: DataParams where TDataTreater: IDataUpdater
	{
		TParams Params 
		{ 
			get;
			set;
		}
        
		bool IsReadOnly ();

		#region Events

        event RemotingEventHandler<System.EventArgs> ReadOnlyChanged;

        event RemotingEventHandler<DataChangedEventArgs> DataChanged;

		#endregion		
	}

    public interface ISecureDataSupplier<TSecurityDataSupplier, TPrincipalDataSupplier> 
		: IDataVendor, System.IDisposable
		where TSecurityDataSupplier : ISecurityDataSupplier<TPrincipalDataSupplier>
		where TPrincipalDataSupplier : IPrincipalDataSupplier
	{
		TSecurityDataSupplier SecurityDataSupplier { get;}
	}

    public interface ISecurity
    {
        ObjectRight GetRight (System.Data.DataRow dataRow);

        DataInfo Check (DataInfo dataInfo);
    }
}
