/*
 * Models one calendar day as a period. Containment, ordering, equality and hashing all go through
 * the single midnight-truncated date, and stepping forward adds one day.
 */
using System;
using Newtonsoft.Json;
using CashFlowPlanner.App;

namespace CashFlowPlanner.Utils
{

	/// <summary>
	/// A one-day period; first and last date are the same stored value, the day at midnight.
	/// </summary>
	public class Day : IPeriod, IComparable, IComparable<Day>, IEquatable<Day>
	{
		#region Constructors

		public Day ()
		{
		}
		
		public Day (DateTime date)
		{
			SetFromDate(date);
		}

		#endregion

		#region Set

		private DateTime m_theDay;
		
		public void SetFromDate (DateTime date)
		{
			// .Date drops the time of day, so a Day made from 09:00 and one made from 18:00 on the
			// same date are equal; Equals, CompareTo and GetHashCode rely on this.
			m_theDay = date.Date;
		}

		#endregion

		#region IPeriod implementation

		public DateTime IncrementDateOnAPeriod (DateTime date)
		{
			return date.AddDays (1);
		}

		public bool ContainsDate (DateTime date)
		{
			// Any time of the day matches the day.
			return date.Date == m_theDay;
		}

		#endregion

		#region IPeriod implementation

		public DateTime FirstDate {
			get {
				return m_theDay;
			}
		}

		public DateTime LastDate {
			get {
				return m_theDay;
			}
		}

		public string ValueStr {
			get {
				return DateUtil.Date2Str (FirstDate);
			}
		}

		public string ValueStrLong {
			get {
				string ret;
				// Only the first of a month gets a label: 1 March yields ValueStr, while 2 March
				// yields an empty string.
				if (m_theDay.Day == 1)
					ret = ValueStr;
				else
					ret = "";
				return ret;
			}
		}

		#endregion

		public void Increment ()
		{
			m_theDay = m_theDay.AddDays (1);
		}

		public static int GetDaysBetween (Day d1, Day d2)
		{
			// Days counts whole days from d1 to d2 and is negative when d2 is earlier. Because
			// both dates are midnights, 1 March to 4 March gives 3.
			return d2.FirstDate.Subtract (d1.FirstDate).Days;
		}

        #region IComparable<Day> implementation

        public int CompareTo (Day other)
		{
			return FirstDate.CompareTo (other.FirstDate);
		}

        #endregion

        #region IEquatable<Day> implementation

        public bool Equals (Day other)
		{
			return FirstDate.Equals (other.FirstDate);
		}

        #endregion

        #region Overrides

        public override bool Equals (object obj)
		{
			Day other = obj as Day;
			return other != null && Equals (other);
		}
		
		public override int GetHashCode ()
		{
			return FirstDate.GetHashCode ();
		}

		#endregion

		#region IComparable implementation

		public int CompareTo (object obj)
		{
			// A non-Day argument throws InvalidCastException from the cast.
			return CompareTo ((Day)obj);
		}

		#endregion

		
	}
}
