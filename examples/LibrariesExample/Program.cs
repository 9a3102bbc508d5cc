// Example: calls a few jobs of Selriren.Base.Utils and Selriren.Base.Interfaces and prints what they give.
using System;
using Selriren.Base.Interfaces;
using Selriren.Base.Interfaces.Map;
using Selriren.Base.Utils;
using Selriren.Base.Utils.Common;

namespace LibrariesExample
{
	public static class Program
	{
		public static void Main()
		{
			// 0x5 is 0101 in four bits, and setting bit 1 gives 0111, so the line prints 111.
			BitMask bits = new BitMask(0x5, 4);
			bits[1] = true;
			Console.WriteLine("BitMask 0101 with bit 1 set: " + Convert.ToString((int)bits, 2));

			CollectionWithEvents<string> names = new CollectionWithEvents<string>();
			names.Inserted += (sender, e) => Console.WriteLine("inserted '" + e.Item + "' at " + e.Index);
			names.Add("first");
			names.Add("second");

			// The time of day is dropped. March has 31 days, so the day count from the start of
			// March to AddMonths(1) is 31.
			Date start = new Date(new DateTime(2024, 3, 1, 15, 30, 0));
			Console.WriteLine("days from " + start.ToShortDateString() + " to a month later: " + (start.AddMonths(1) - start).Days);

			DPoint planar;
			GeoMath.GlobalToLocal(38.01, 55.675, out planar);
			double nmeaX, nmeaY;
			// In the NMEA form, 38.51 degrees is 38 degrees and 30.6 minutes, written 3830.6, and
			// 55.25 becomes 5515.
			GeoMath.GlobalToNMEA(38.51, 55.25, out nmeaX, out nmeaY);
			Console.WriteLine("38.01, 55.675 in the local frame: " + planar.x.ToString("F2") + ", " + planar.y.ToString("F2") + "; 38.51, 55.25 as NMEA: " + nmeaX + ", " + nmeaY);

			// The Address is read back from its own Xml, and the two are expected to compare
			// equal, so the line prints True.
			Address address = new Address(GeoPoint.CreateGeo(37.62, 55.75), "depot");
			Console.WriteLine("address as Xml: " + address.Xml + "; read back equal: " + (new Address(address.Xml) == address));
		}
	}
}
