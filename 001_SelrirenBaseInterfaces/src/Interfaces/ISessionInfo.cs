/*
 * Describes a client session (operator, client id and version, host, IP address and start time)
 * through an interface and a serializable struct that implements it. Only the stop time can change
 * after construction.
 */
using System;
using System.Net;

namespace Selriren.Base.Interfaces.Interfaces
{
	public interface ISessionInfo
	{
		int SessionID{get;}
		IOperatorInfo OperatorInfo{get;}

		Guid ClientID{get;}
		string ClientVersion{get;}
		DateTime StartOn{get;}
		DateTime? StopOn{get;set;}
		string HostName{get;}
		IPAddress IP{get;}
	}

	[Serializable]
	public struct SessionInfo : Interfaces.ISessionInfo
	{
		int sessionID;
		IOperatorInfo operatorInfo;
		
		Guid clientID;
		string clientVersion;
		string hostName;
		System.Net.IPAddress ip;
		System.DateTime startOn;
		DateTime? stopOn;

		public SessionInfo(int sessionID, IOperatorInfo operatorInfo, Guid clientID, string clientVersion, string hostName, System.Net.IPAddress ip, System.DateTime startOn)
		{
			this.sessionID = sessionID;
			this.operatorInfo = operatorInfo;
			this.clientID = clientID;
			this.clientVersion = clientVersion;
			this.hostName = hostName;
			this.ip = ip;
			this.startOn = startOn;
			// A new session has no stop time until StopOn is set.
			this.stopOn = null;
		}

		public int SessionID{ get{return sessionID;}}
		public IOperatorInfo OperatorInfo{ get{return operatorInfo;}}
		public Guid ClientID{ get{return clientID;}}
		public string ClientVersion{ get{return clientVersion;}}
		public string HostName{ get{return hostName;}}
		public IPAddress IP{ get{return ip;}}
		public DateTime StartOn{ get{return startOn;}}
		/// <summary>
		/// SessionInfo is a value type: setting StopOn on a copy leaves other copies unchanged,
		/// while setting it through the interface changes the boxed instance.
		/// </summary>
		public DateTime? StopOn{ get{return stopOn;} set {stopOn = value;}}
	}
}
