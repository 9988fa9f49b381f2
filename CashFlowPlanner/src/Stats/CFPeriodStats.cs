/*
 * Holds a period's statistics with the period typed as TPeriod. Entries are ordered by their
 * periods' CompareTo, which is what lets a list of them be sorted.
 */
using System;

namespace CashFlowPlanner.Stats
{
	public class CFPeriodStats<TPeriod> : CFPeriodStatsBase, IComparable<CFPeriodStats<TPeriod>>, IComparable
		where TPeriod : Utils.IPeriod
	{
		protected TPeriod m_Period;

		public override Utils.IPeriod Period
		{
			get { return m_Period; }
			// Assigning an IPeriod of any other type throws InvalidCastException.
			set { m_Period = (TPeriod)value; }
		}
        public override string PeriodStr { get { return m_Period.ValueStr; } }
        public override string PeriodStrLong { get { return m_Period.ValueStrLong; } }
        public int CompareTo(CFPeriodStats<TPeriod> other)
        {
            return this.Period.CompareTo(other.Period);
        }
        public int CompareTo(object obj)
        {
            return this.Period.CompareTo((obj as CFPeriodStats<TPeriod>).Period);
        }
    }
}
