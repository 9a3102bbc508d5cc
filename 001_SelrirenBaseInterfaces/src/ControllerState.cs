/*
 * Three states, where an unassigned field reads as Undefined, the zero value.
 */
namespace Selriren.Base.Interfaces
{
	public enum ControllerState
	{
		Undefined	= 0x00,
		Is			= 0x01,
		No			= 0x02
	}
}
