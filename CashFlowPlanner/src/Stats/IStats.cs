/*
 * Contract for stats built from events: Reset with settings, feed events through AddEvent and
 * PushBalance, then Complete.
 */
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Stats
{
    public interface IStats
    {
        bool IsEmpty { get; }

        int Count { get; }

        CFStatsSettings Settings { get; }

        void Reset(CFStatsSettings i_settings);

        void AddEvent(CFEvent i_event);
        
        void PushBalance(CFEvent i_event);

        void Complete();
    }
}
