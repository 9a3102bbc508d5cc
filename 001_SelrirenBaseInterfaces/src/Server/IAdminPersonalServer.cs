/*
 * Extends the personal server with a server data supplier, a cache reset that returns strings, and
 * closing sessions by id.
 */
using Selriren.Base.Interfaces.Data.Server;

namespace Selriren.Base.Interfaces.Server
{
	public interface IAdminPersonalServer : IPersonalServer, System.Runtime.Remoting.Lifetime.ISponsor
	{
		IServerDataSupplier GetServerDataSupplier ();
		System.Collections.Generic.IList<string> ResetStoredProceduresParametersCache();
        void CloseSession (int sessionId);
    }
}
