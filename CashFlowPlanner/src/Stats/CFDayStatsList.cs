/*
 * Per-day statistics list that holds one CFDayStats entry for each Day period.
 */
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
    public class CFDayStatsList : CFPeriodStatsList<Day, CFDayStats>
    {
    }
}
