/*
 * Describe one period's income, expense, margin and end balance. Also describe a list of such
 * periods, with balance and amount extremes and a lookup from a date to its period index.
 */
using System;

using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
    public interface IPeriodStats 
    {
        IPeriod Period { get; set; }
        string PeriodStr { get; }
        string PeriodStrLong { get; }
        double IncomeSum { get; }
        double ExpenseSum { get; }
        double Margin { get; }
        double EndBalance { get; }
        DateTime BalanceDate { get; }
        bool HasAnyEvent { get; }
        bool HasBalance { get; }
        bool IsTodayPeriod { get; }
    }

    public interface IPeriodStatsList : IStats
    {
        double MinBalance { get; }
        double MaxBalance { get; }
        double MinAmount { get; }
        double MaxAmount { get; }
        IPeriodStats this[int i] { get; set; }
        int FindItemIndexForDate(DateTime date);
    }
}
