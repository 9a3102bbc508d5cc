namespace Selriren.Base.Interfaces.Map
{
	/// <summary>
	/// Point of the local planar frame of <see cref="GeoMath"/>, in metres.
	/// </summary>
	public struct DPoint
	{
		public double x;
		public double y;
	}
}
