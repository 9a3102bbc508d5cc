/*
 * Converts between geographic degrees and a planar frame using a fixed linear scale around a fixed
 * origin, and turns degrees into NMEA degree-minute form.
 */
namespace Selriren.Base.Interfaces.Map
{
	public class GeoMath
	{
		#region Constants

		internal const double kx = 63166.0;
		internal const double ky = 111411.0;
		internal const double origCenterX = 38.0;
		internal const double origCenterY = 55.665;

		#endregion

		#region Public static methods

		/// <summary>
		/// For example, geoX 38.1 gives 63166 × 0.1 = 6316.6; results are cast to float.
		/// </summary>
		public static void GlobalToLocal (double geoX, double geoY, out DPoint planar)
		{
			planar.x = (float)(kx * (geoX - origCenterX));
			planar.y = (float)(ky * (geoY - origCenterY));
		}

		public static void LocalToGlobal (DPoint planar, out double geoX, out double geoY)
		{
			LocalToGlobal (planar.x, planar.y, out geoX, out geoY);
		}

		public static void LocalToGlobal (double planarX, double planarY, out double geoX, out double geoY)
		{
			geoX = planarX / kx + origCenterX;
			geoY = planarY / ky + origCenterY;
		}

		public static void GlobalToNMEA (double geoX, double geoY, out double nmeaX, out double nmeaY)
		{
			// Whole degrees times 100 plus minutes, so 37.5 gives 3700 + 30 = 3730; a negative
			// input keeps its sign in both parts.
			double degrees = (int)geoX;
			double min = (geoX - degrees) * 60.0;
			nmeaX = degrees * 100.0 + min;

			degrees = (int)geoY;
			min = (geoY - degrees) * 60.0;
			nmeaY = degrees * 100.0 + min;
		}

		#endregion
	}
}
