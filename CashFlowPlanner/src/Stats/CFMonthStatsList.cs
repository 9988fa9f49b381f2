/*
 * Monthly statistics list that keeps one CFMonthStats entry for each MonthYear period.
 */
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
    public class CFMonthStatsList : CFPeriodStatsList<MonthYear, CFMonthStats>
    {
    }
}
