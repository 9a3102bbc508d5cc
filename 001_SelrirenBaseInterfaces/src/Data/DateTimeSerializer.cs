/*
 * Converts a DateTime to one kind letter followed by its tick count and back; for example, a Utc
 * value of 5 ticks becomes "U5".
 */
using System;

namespace Selriren.Base.Interfaces.Data
{
	public static class DateTimeSerializer
	{
		public static string Serialize (DateTime dateTime)
		{
			string cKind = "N";
			switch (dateTime.Kind)
			{
				case DateTimeKind.Local:
					cKind = "L";
					break;
				case DateTimeKind.Utc:
					cKind = "U";
					break;
				default:
					break;
			}
			return string.Format ("{0}{1}", cKind, dateTime.Ticks);
		}

		public static DateTime Deserialize (string data)
		{
			long ticks;
			// Null, one-character or non-numeric input throws; a tick count outside the DateTime
			// range makes AddTicks throw instead.
			if (data == null || data.Length < 2 || ! long.TryParse (data.Substring (1), out ticks))
				throw new ApplicationException ("DateTimeSerializer.Deserialize() -> wrong serialized data: '" + data + "'");

			string cKind = data.Substring (0, 1);

			DateTime dt = DateTime.MinValue.AddTicks (ticks);
			// Passing through the other zone and back sets Kind to Utc or Local, and letter case
			// is ignored; any other letter leaves Kind Unspecified.
			if (cKind.ToUpper() == "U")
				dt = dt.ToLocalTime ().ToUniversalTime ();
			else if (cKind.ToUpper() == "L")
				dt = dt.ToUniversalTime ().ToLocalTime ();
			
			return dt;
		}
	}
}
