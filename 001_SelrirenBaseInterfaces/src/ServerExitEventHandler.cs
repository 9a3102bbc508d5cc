/*
 * Delegate for server exit notifications that carries a message string.
 */
namespace Selriren.Base.Interfaces
{
	public delegate void ServerExitEventHandler(string message);
}
