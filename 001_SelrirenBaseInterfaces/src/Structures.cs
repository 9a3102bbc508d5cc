using System;

namespace Selriren.Base.Interfaces
{
	using Gettext = Selriren.Base.Utils.Localization.LocalizationProvider;

	/// <summary>
	/// Represents a date value.
	/// </summary>
	[Serializable]
	public struct Date : IComparable
	{
		DateTime value;
	
		/// <summary>
		/// Initializes a new instance of <see cref="Date"/>.
		/// </summary>
		/// <param name="value">An initial value.</param>
		public Date( DateTime value )
		{
			// Drops the time of day, so every Date holds midnight of its day.
			this.value = value.Date;
		}

		/// <summary>
		/// Gets the stored value.
		/// </summary>
		public DateTime Value
		{
			get { return value; }
		}
		
		/// <summary>
		/// Gets month.
		/// </summary>
		public int Month
		{
			get { return value.Month; }
		}
		
		/// <summary>
		/// Gets year.
		/// </summary>
		public int Year
		{
			get { return value.Year; }
		}

		/// <summary>
		/// Gets day.
		/// </summary>
		public int Day
		{
			get { return value.Day; }
		}

		/// <summary>
		/// Gets the current date of the local computer.
		/// </summary>
		public static Date Today
		{
			get { return new Date( DateTime.Today ); }
		}

		/// <summary>
		/// Adds the specified number of days to a stored value.
		/// </summary>
		/// <param name="days">A number of days.</param>
		/// <returns>Modified <see cref="Date"/> object.</returns>
		public Date AddDays( int days )
		{
			return new Date( value.AddDays( days ) );
		}

		/// <summary>
		/// Adds the specified number of months to a stored value.
		/// </summary>
		/// <param name="months">A number of months.</param>
		/// <returns>Modified <see cref="Date"/> object.</returns>
		public Date AddMonths( int months )
		{
			return new Date( value.AddMonths( months ) );
		}
		
		/// <summary>
		/// Adds the specified number of hours to a stored value.
		/// </summary>
		/// <param name="hours">A number of hours.</param>
		/// <returns>Modified <see cref="Date"/> object.</returns>
		public DateTime AddHours( int hours )
		{
			// Returns a DateTime, not a Date, so the added hours are kept; the same holds for
			// minutes and seconds below.
			return ((DateTime) this).AddHours( hours );
		}

		/// <summary>
		/// Adds the specified number of minutes to a stored value.
		/// </summary>
		/// <param name="minutes">A number of minutes.</param>
		/// <returns>Modified <see cref="Date"/> object.</returns>
		public DateTime AddMinutes( int minutes )
		{
			return ((DateTime) this).AddMinutes( minutes );
		}

		/// <summary>
		/// Adds the specified number of seconds to a stored value.
		/// </summary>
		/// <param name="seconds">A number of seconds.</param>
		/// <returns>Modified <see cref="Date"/> object.</returns>
		public DateTime AddSeconds( int seconds )
		{
			return ((DateTime) this).AddSeconds( seconds );
		}

		/// <summary>
		/// Converts a stored value to UTC.
		/// </summary>
		/// <returns>An object that is the result of converting stored value.</returns>
		public DateTime ToUniversalTime()
		{
			return ((DateTime) this).ToUniversalTime();
		}

		public static explicit operator Date( DateTime value )
		{
			return new Date( value );
		}

		public static implicit operator DateTime( Date value )
		{
			return value.value;
		}
		
		/// <summary>
		/// Casts without a type check, so null or a non-Date argument throws instead of returning
		/// false.
		/// </summary>
		public override bool Equals(object obj)
		{
			return value.Equals(((Date)obj).value);
		}
		
		public override int GetHashCode()
		{
			return value.GetHashCode();
		}
		
		public string ToLongDateString()
		{
			return value.ToLongDateString();
		}
		
		public string ToShortDateString()
		{
			return value.ToShortDateString();
		}
		
		public override string ToString()
		{
			return value.ToLongDateString();
		}

		public static bool operator ==( Date date1, Date date2 )
		{
			// Goes through the Equals override, which compares the stored midnight values.
			return Equals( date1, date2 );
		}

		public static bool operator !=( Date date1, Date date2 )
		{
			return !( date1 == date2 );
		}

		public static DateSpan operator -( Date date1, Date date2 )
		{
			// Both values are midnight, so Days is whole; for example March 3 minus March 1 gives
			// 2.
			return new DateSpan( ( (DateTime) date1 - (DateTime) date2).Days );
		}

		public static DateTime operator +( Date date, TimeSpan time )
		{
			return date.value + time;
		}

		public static bool operator >( Date date1, Date date2 )
		{
			return (DateTime)date1 > (DateTime)date2;
		}
		
		public static bool operator <( Date date1, Date date2 )
		{
			return (DateTime)date1 < (DateTime)date2;
		}
		public static bool operator >=( Date date1, Date date2 )
		{
			return (DateTime)date1 >= (DateTime)date2;
		}

		public static bool operator <=( Date date1, Date date2 )
		{
			return (DateTime)date1 <= (DateTime)date2;
		}

		#region IComparable Members

		public int CompareTo( object value )
		{
			// Throws for null or a non-Date argument.
			Date d = (Date) value;
			if( this > d ) return 1;
			if( this < d ) return -1;
			return 0;
		}

		#endregion
	}

	/// <summary>
	/// Represents a time interval.
	/// </summary>
	public struct DateSpan
	{
		/// <summary>
		/// Whole days only; negative when the first date is earlier.
		/// </summary>
		private readonly int days;

		/// <summary>
		/// Initializes a new instance of <see cref="DateSpan"/>.
		/// </summary>
		/// <param name="days">A number of days in this interval.</param>
		public DateSpan( int days )
		{
			this.days = days;
		}

		/// <summary>
		/// Gets a number of days in this interval.
		/// </summary>
		public int Days
		{
			get { return days; }
		}
	}
}
