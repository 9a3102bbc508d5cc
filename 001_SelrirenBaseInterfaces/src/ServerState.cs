/*
 * Serializable lifecycle state: Undefined, zero, is the default, followed by Starting through
 * Stopped.
 */
namespace Selriren.Base.Interfaces
{
	[System.Serializable]
	public enum ServerState
	{
		Undefined					= 0x00,
		Starting					= 0x01,
		Running						= 0x02,
		Stopping					= 0x03,
		Stopped						= 0x04
	}
}
