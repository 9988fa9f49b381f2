/*
 * Statistics for one MonthYear period, exposing the generic period as a MonthYear and its strings
 * under month-based names.
 */
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
    public class CFMonthStats : CFPeriodStats<MonthYear>
    {
        public MonthYear Month { get { return (MonthYear)Period; } set { Period = value; } }
        public string MonthStr { get { return PeriodStr; } }
        public string MonthStrLong { get { return PeriodStrLong; } }
    }
}
