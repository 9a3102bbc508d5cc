/*
 * A remoting lease sponsor that returns schedule point passage records on a date, for one trip id
 * or for many.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;

namespace Selriren.Base.Interfaces.SchedulePassage
{
	public interface ISchedulePassageService : ISponsor
	{
		ISchedulePointPassageInfo[] GetPassageInfo(int idWbTrip, DateTime date);
        
        IDictionary<int, ISchedulePointPassageInfo[]> GetPassageInfo(int[] wbTrips, DateTime date);
	}
}
