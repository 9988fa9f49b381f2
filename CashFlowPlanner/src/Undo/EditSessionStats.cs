/*
 * Per-session edit counters, copied by value into each save log entry; the editor exposes them by
 * reference, so increments change them in place.
 */
using System;

namespace CashFlowPlanner.Undo
{
    [Serializable]
    public struct EditSessionStats
    {
        public int CreatedBalanceAdjusters;

        public int CreatedEvents;

        public int ChangedEvents;

        public int DeletedEvents;

        public int CreatedRecurrents;

        public int ChangedRecurrents;

        public int DeletedRecurrents;

        public int CreatedAccounts;

        public int DeletedAccounts;
    }
}
