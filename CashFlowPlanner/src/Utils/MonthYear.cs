/*
 * Holds a calendar month as a year and month-number pair, and serves as a period that callers can
 * test dates against, step through, and turn into first and last dates or display labels.
 * Increment moves the instance itself forward, while IncrementDateOnAPeriod moves a given date by
 * one month. Ordering, equality and hashing all use the same year and month pair, so equal months
 * sort together and can serve as dictionary keys. The MonthNum and Year setters can change that
 * pair, which changes an instance's hash while it is stored as a key.
 */
using System;
using Newtonsoft.Json;
using CashFlowPlanner.App;

namespace CashFlowPlanner.Utils
{
    /// <summary>
    /// A calendar month; the month is 1-based, from 1 to 12.
    /// </summary>
    public class MonthYear : IPeriod, IComparable, IComparable<MonthYear>, IEquatable<MonthYear>
    {
        private int m_MonthNum;
        private int m_Year;

        #region Constructors

        /// <summary>
        /// Leaves month and year at zero, so FirstDate, LastDate and both labels throw until a
        /// month is set.
        /// </summary>
        public MonthYear()
        {
        }

        /// <summary>
        /// The month is not range-checked; a value of 13 is stored and fails only later, in
        /// FirstDate, LastDate or the labels.
        /// </summary>
        public MonthYear(int month, int year)
        {
            m_MonthNum = month;
            m_Year = year;
        }

        public MonthYear(DateTime date)
        {
            SetFromDate(date);
        }

        #endregion

        #region Set

        public void SetFromDate(DateTime date)
        {
            // The day and time of day are dropped.
            m_MonthNum = date.Month;
            m_Year = date.Year;
        }

        #endregion

        #region IPeriod implementation

        public DateTime IncrementDateOnAPeriod(DateTime date)
        {
            // AddMonths clamps the day to the target month's length, so January 31 becomes the
            // last day of February.
            return date.AddMonths(1);
        }

        public bool ContainsDate(DateTime date)
        {
            // Any day and time within the month matches.
            return m_MonthNum == date.Month && m_Year == date.Year;
        }

        public bool IsCurrentMonth
        {
            get
            {
                return ContainsDate(DateUtil.Today);
            }
        }

        #endregion

        #region IPeriod2 implementation


        public DateTime FirstDate
        {
            get
            {
                // Throws if MonthNum was set outside 1 to 12 through the setter.
                return new DateTime(m_Year, m_MonthNum, 1);
            }
        }

        public DateTime LastDate
        {
            get
            {
                // DaysInMonth counts leap years, so February 2024 ends on the 29th.
                return new DateTime(m_Year, m_MonthNum, DateTime.DaysInMonth(m_Year, m_MonthNum));
            }
        }

        public int MonthNum
        {
            get { return m_MonthNum; }
            set { m_MonthNum = value; }
        }

        public int Year
        {
            get { return m_Year; }
            set { m_Year = value; }
        }

        public string ValueStr
        {
            get
            {
                // The month name arrays are zero-based, hence MonthNum - 1.
                return DateUtil.DateTimeFormat.AbbreviatedMonthNames[MonthNum - 1] + "-" + Year;
            }
        }

        public string ValueStrLong
        {
            get
            {
                return DateUtil.DateTimeFormat.MonthNames[MonthNum - 1] + ", " + Year;
            }
        }

        #endregion

        public void Increment()
        {
            // Rolls December over, so December 2023 becomes January 2024.
            if (m_MonthNum < 12)
                m_MonthNum++;
            else
            {
                m_Year++;
                m_MonthNum = 1;
            }
        }

        public static int GetMonthsBetween(MonthYear my1, MonthYear my2)
        {
            // December 2023 to February 2024 gives 12 + (2 - 12) = 2; negative when my2 is
            // earlier.
            return (my2.Year - my1.Year) * 12 + (my2.MonthNum - my1.MonthNum);
        }

        #region IComparable<MonthYear> implementation

        public int CompareTo(MonthYear other)
        {
            // The year decides first, so March 2023 sorts before January 2024.
            int ret = Year.CompareTo(other.Year);
            if (ret == 0)
                ret = MonthNum.CompareTo(other.MonthNum);
            return ret;
        }

        #endregion

        #region IEquatable<MonthYear> implementation

        public bool Equals (MonthYear other)
		{
			// A null argument gives false rather than throwing.
			if (other == null)
				return false;
			return Year.Equals (other.Year) && MonthNum.Equals (other.MonthNum);
		}

        #endregion

        #region Overrides

        public override bool Equals (object obj)
		{
			// The cast throws when obj is of another type.
			return Equals ((MonthYear)obj);
		}
		
		public override int GetHashCode ()
		{
			// Year 2024, month 3 gives 202403; unique for valid months, so equal months share a
			// hash.
			return Year * 100 + MonthNum;
		}

		#endregion

		#region IComparable implementation

		public int CompareTo (object obj)
		{
			return CompareTo ((MonthYear)obj);
		}

		#endregion
	}
}
