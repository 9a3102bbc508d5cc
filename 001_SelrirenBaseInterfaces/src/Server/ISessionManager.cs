/*
 * Returns the current principal, and creates a personal server for a client id and version.
 */
using System;

namespace Selriren.Base.Interfaces.Server
{
	public interface ISessionManager
	{
		Security.ZalviniaPrincipalInfo GetCurrentPrincipal();
		IPersonalServer CreateSession(Guid clientId, string clientVersion, bool deleteExistSession);
	}
}
