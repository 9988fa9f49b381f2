/*
 * Display-ready view of one event: names, weekday, description, tags and formatted amount and
 * balance strings, with Date and Recurrent settable.
 */
using System;

namespace CashFlowPlanner.Model
{
    public interface IEventDisplayData
    {
        string AccountName { get; }
        string TransferAccountName { get; }
        string DayOfWeek { get; }
        DateTime Date { get; set; }
        string DirectionName { get; }
        string EventTypeName { get; }
        string Description { get; }
        string TagsStr { get; }
        CFRecurrentBase Recurrent { get; set; }
        string AmountDisplayString { get; }
        string BalanceDisplayString { get; }
    }
}
