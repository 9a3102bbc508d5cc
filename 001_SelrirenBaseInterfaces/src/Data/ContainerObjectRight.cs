/*
 * Empty class that holds no data and has only a parameterless constructor.
 */
namespace Selriren.Base.Interfaces.Data
{
	public class ContainerObjectRight
	{
		public ContainerObjectRight()
		{
		}
	}
}
