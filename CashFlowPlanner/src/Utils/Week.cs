/*
 * Models a seven-day period as its first day at midnight. LastDate, containment, both labels,
 * ordering, equality and hashing all derive from that one stored date, and stepping forward adds
 * seven days.
 */
using System;
using Newtonsoft.Json;
using CashFlowPlanner.App;

namespace CashFlowPlanner.Utils
{
	public class Week : IPeriod, IComparable, IComparable<Week>, IEquatable<Week>
    {
        #region Constructors

        public Week()
        {
        }

        public Week(DateTime date)
        {
            SetFromDate (date);
        }

        #endregion

        #region Set

        private DateTime m_1stDateOfWeek;

        public void SetFromDate(DateTime date)
        {
            // Steps back by the weekday offset to reach the week's first day, at midnight, so
            // dates of one week give equal weeks whatever their time of day.
            m_1stDateOfWeek = date.Date.AddDays (-DateUtil.DayOfWeek2Int (date.DayOfWeek));
        }

        #endregion

        #region IPeriod implementation

        public DateTime IncrementDateOnAPeriod(DateTime date)
        {
			return date.AddDays (7);
        }

        public bool ContainsDate(DateTime date)
        {
            // The bounds are whole days, so any time on the last day falls inside.
            return FirstDate <= date && date.Date <= LastDate;
        }

        #endregion

        #region IPeriod implementation


        public DateTime FirstDate
        {
            get
            {
                return m_1stDateOfWeek;
            }
        }

        public DateTime LastDate
        {
            get
            {
                return m_1stDateOfWeek.AddDays(6);
            }
        }

        public string ValueStr
        {
            get
            {
                return DateUtil.Date2Str(FirstDate);
            }
        }

        public string ValueStrLong
        {
            get
            {
                // For example, a week starting on the 3rd reads as the 3rd's label and the 9th's
                // label joined by '-'.
                return DateUtil.Date2Str(FirstDate) + '-' + DateUtil.Date2Str(LastDate);
            }
        }

        #endregion

        public void Increment()
        {
            // Adding 7 days to a first day gives the next first day, so the week stays aligned.
            m_1stDateOfWeek = m_1stDateOfWeek.AddDays(7);
        }

        public static int GetWeeksBetween(Week w1, Week w2)
        {
            // The cast to int truncates any fractional result toward zero.
            return (int)DateUtil.GetWeeksBetween(w1.FirstDate, w2.FirstDate);
        }

        #region IComparable<Week> implementation

        public int CompareTo(Week other)
        {
            return FirstDate.CompareTo(other.FirstDate);
        }

        #endregion

        #region IEquatable<Week> implementation

        public bool Equals (Week other)
		{
			// Null gives false. Through the as-cast, this also covers Equals(object) with a
			// non-Week argument.
			if (other == null)
				return false;
			return FirstDate.Equals (other.FirstDate);
		}

        #endregion

        #region Overrides

        public override bool Equals (object obj)
		{
			return Equals (obj as Week);
		}
		
		public override int GetHashCode ()
		{
			return FirstDate.GetHashCode ();
		}

		#endregion

		#region IComparable implementation

		public int CompareTo (object obj)
		{
			// A non-Week argument throws InvalidCastException from the cast.
			return CompareTo ((Week)obj);
		}

		#endregion
	}
}
