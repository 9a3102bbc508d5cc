using System;

namespace Selriren.Base.Interfaces.Map 
{
	/// <summary>
	/// Geographic point: X is the longitude and Y the latitude, in degrees. Two points with the
	/// same coordinates are equal.
	/// </summary>
	[Serializable]
	public class GeoPoint 
	{
		public static readonly GeoPoint Empty = new GeoPoint(0.0, 0.0);

		private readonly double x;
		private readonly double y;

		private GeoPoint(double longitude, double latitude) 
		{
			x = longitude;
			y = latitude;
		}

		public static GeoPoint CreateGeo(double longitude, double latitude) 
		{
			return new GeoPoint(longitude, latitude);
		}

		public double X { get { return x; } }

		public double Y { get { return y; } }

		public bool IsEmpty { get { return this == Empty; } }

		public override int GetHashCode() 
		{
			return x.GetHashCode() ^ y.GetHashCode();
		}

		public override bool Equals(object obj) 
		{
			GeoPoint point = obj as GeoPoint;
			return point != null && point.x == x && point.y == y;
		}

		public static bool operator == (GeoPoint point1, GeoPoint point2) 
		{
			return Equals (point1, point2);
		}

		public static bool operator != (GeoPoint point1, GeoPoint point2) 
		{
			return !Equals (point1, point2);
		}
	}
}
