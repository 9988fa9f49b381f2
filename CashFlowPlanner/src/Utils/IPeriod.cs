/*
 * A comparable calendar period set from a date, with first and last dates, a step to the next
 * period, and labels.
 */
using System;

namespace CashFlowPlanner.Utils
{
    public interface IPeriod : IComparable
    {
        void SetFromDate(DateTime date);
        bool ContainsDate(DateTime date);
        DateTime FirstDate { get; }
        DateTime LastDate { get; }

        void Increment();
        DateTime IncrementDateOnAPeriod(DateTime date);

        string ValueStr { get; }
        string ValueStrLong { get; }
    }
}
