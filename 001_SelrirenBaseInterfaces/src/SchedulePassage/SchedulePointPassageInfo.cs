using System;

namespace Selriren.Base.Interfaces.SchedulePassage
{
	using Gettext = Selriren.Base.Utils.Localization.LocalizationProvider;

	/// <summary>
	/// Describes the individual realization point passage of a single person.
	/// </summary>
	[Serializable]
	public struct SchedulePointPassageInfo : ISchedulePointPassageInfo
	{
		readonly int idPoint;
		readonly int idSchedulePoint;
		readonly DateTime? logTimeIn;
		readonly DateTime? logTimeOut;
		readonly DateTime timeIn;
		readonly DateTime timeOut;

		/// <summary>
		/// Initializes a new instance of <see cref="SchedulePointPassageInfo"/>.
		/// </summary>
		/// <param name="idPoint">Realization point identifier.</param>
		/// <param name="idSchedulePoint">Schedule point identifier.</param>
		/// <param name="timeIn">A time of passage, adjusted for schedule settings.</param>
		/// <param name="timeOut">A time of passage, adjusted for schedule settings.</param>
		/// <param name="logTimeIn">Input time (<see langword="null"/> if is missing).</param>
		/// <param name="logTimeOut">Output time (<see langword="null"/> if is missing).</param>
		public SchedulePointPassageInfo( int idPoint, int idSchedulePoint, DateTime timeIn,
			DateTime timeOut, DateTime? logTimeIn, DateTime? logTimeOut )
		{
			this.idPoint = idPoint;
			this.idSchedulePoint = idSchedulePoint;
			this.timeIn = timeIn;
			this.timeOut = timeOut;
			
			//	Удаляем случайные секунды, добавленные в результате операций над датами
			Date logTime;
			// Rounds the entry time up to a whole minute: 08:59:20 becomes 09:00, while 09:00:00
			// stays.
			if( logTimeIn != null )
			{
				logTime = (Date) logTimeIn.Value;
				double seconds = ( logTimeIn.Value - logTime).TotalSeconds;
				// The total minutes since midnight are rounded, so seconds and milliseconds are
				// gone from the stored value.
				this.logTimeIn = logTime.AddMinutes( (int) Math.Ceiling( seconds / 60.0 ) );
			}
			else
				this.logTimeIn = null;
			
			// Rounds the exit time down to a whole minute: 18:00:40 becomes 18:00. Rounding in and
			// out inward never lengthens the logged stay.
			if( logTimeOut != null )
			{
				logTime = (Date) logTimeOut.Value;
				double seconds = ( logTimeOut.Value - logTime ).TotalSeconds;
				this.logTimeOut = logTime.AddMinutes( (int) Math.Floor( seconds / 60.0 ) );
			}
			else
				this.logTimeOut = null;
		}

		/// <summary>
		/// Realization point identifier (optional, should ignore if is less or equals zero).
		/// </summary>
		public int IdPoint
		{
			get { return idPoint; }
		}

		/// <summary>
		/// Schedule point identifier.
		/// </summary>
		public int IdSchedulePoint
		{
			get { return idSchedulePoint; }
		}

		/// <summary>
		/// A time of passage, adjusted for accrual time calculation accuracy settings and assigned time gaps.
		/// </summary>
		public DateTime TimeIn
		{
			get { return timeIn; }
		}

		/// <summary>
		/// A time of passage, adjusted for accrual time calculation accuracy settings and assigned time gaps.
		/// </summary>
		public DateTime TimeOut
		{
			get { return timeOut; }
		}


		/// <summary>
		/// Input time (<see langword="null"/> if is missing).
		/// </summary>
		public DateTime? LogTimeIn
		{ get { return logTimeIn; } }

		/// <summary>
		/// Exit time (<see langword="null"/> if is missing).
		/// </summary>
		public DateTime? LogTimeOut
		{ get { return logTimeOut; } }
		
	}
}
