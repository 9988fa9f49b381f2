/*
 * Statistics for a single day, exposing the generic period as a Day and its strings under
 * day-based names.
 */
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
    public class CFDayStats : CFPeriodStats<Day>
    {
        public Day Day { get { return (Day)Period; } set { Period = value; } }
        public string DayStr { get { return PeriodStr; } }
        public string DayStrLong { get { return PeriodStrLong; } }
    }
}
