/*
 * Unknown is zero, the default; Operator and OperatorGroup take one and two.
 */
namespace Selriren.Base.Interfaces.Security
{
	public enum ZalviniaPrincipalType
	{
		Unknown = 0,
		Operator,
		OperatorGroup
	}
}
