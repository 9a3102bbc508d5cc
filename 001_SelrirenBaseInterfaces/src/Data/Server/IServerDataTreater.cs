/*
 * A server-side updater that adds deleting a session by its integer id.
 */
using Selriren.Base.Interfaces.Data;

namespace Selriren.Base.Interfaces.Data.Server
{
	public interface IServerDataTreater : IDataUpdater
	{
		void SessionDelete(int sessionId);
	}
}
