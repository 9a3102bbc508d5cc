/*
 * Per-session remote server object and lease sponsor, as returned by the session manager. It
 * reports establishment, application and session details, reads and updates DataSets, checks and
 * sets passwords, and gets and sets access control lists.
 */
using System;
using System.Data;

namespace Selriren.Base.Interfaces.Server
{
	public interface IPersonalServer: System.Runtime.Remoting.Lifetime.ISponsor
	{
		string EstablishmentName{get;}
		string ApplicationName{get;}
		Interfaces.ISessionInfo SessionInfo {get;}
		TimeSpan LeaseRenewOnCallTime {get;}
		Data.ISecurity Security
		{
			get;
		}
		void Close();
		/// <summary>
		/// Closing uses a plain EventHandler, unlike the RemotingEventHandler events of the data
		/// contracts.
		/// </summary>
		event EventHandler Closing;
		bool IsAlive();
		void Update(DataSet dataSet);
		DataSet GetRecords(string tablename, string where);

		bool CheckPassword(string password);
		void SetPassword(string password);
		void SetPassword(string password, int idOperator);

		Security.ISecurityModel GetACL(Security.SecureObjectInfo info);
		void SetACL(Security.SecureObjectInfo info, Security.ISecurityModel security);
		void ServerGC();
		
		Security.ZalviniaPrincipalInfo GetPrincipal();
		IPersonalServer GetAdmin();
		DataSet GetDataFromDB(System.Collections.ArrayList arParams, string strStoredProcedureName, string[] strTablesNames);
		string GetLastAddress(double longitude, double latitude);

        DataSet GetAddressByPoint(Guid guid, DataSet dataSet);
	}
}
