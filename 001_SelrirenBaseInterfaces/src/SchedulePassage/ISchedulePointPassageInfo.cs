/*
 * Per point, planned times in and out, plus logged times that may be null.
 */
using System;

namespace Selriren.Base.Interfaces.SchedulePassage
{
	public interface ISchedulePointPassageInfo
	{
		int IdPoint { get; }
		int IdSchedulePoint { get; }
		DateTime TimeIn { get; }
		DateTime TimeOut { get; }
		DateTime? LogTimeIn { get; }
		DateTime? LogTimeOut { get; }
	}
}
