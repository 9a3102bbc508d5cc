/*
 * Defines parameter objects for data requests. The base class counts every DataParams as equal to
 * any other, while DateDataParams compares by its Date value. The == and != operators go through
 * object.Equals, which settles null operands first and then calls the left operand's Equals
 * override.
 */
using System;

namespace Selriren.Base.Interfaces.Data
{
	[Serializable]
	public class DataParams
	{
		#region Static members

		public static DataParams Empty { get { return s_empty;}}

		#endregion

		#region Implementation

		private static readonly DataParams s_empty = new DataParams();

		#endregion

		#region Overriden methods

		public override bool Equals(object obj)
		{
			if(obj is DataParams)
				return true;
			
			return false;
		}

		/// <summary>
		/// A constant hash keeps hashing consistent with the all-equal Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		#endregion
		#region Operators
		public static bool operator ==(DataParams params1, DataParams params2)
		{
			return Equals(params1, params2);
		}

		public static bool operator !=(DataParams params1, DataParams params2)
		{
			return !(params1 == params2);
		}		
		#endregion
	}

	[Serializable]
	public class DateDataParams : DataParams
	{
		private Date date;

		public Date Date 
		{
			get { return date; }
			set { date = value;}
		}

		public override bool Equals(object obj)
		{
			return obj is DateDataParams && ((DateDataParams)obj).date == date;
		}

		public override int GetHashCode()
		{
			return date.GetHashCode();
		}
	}
}
