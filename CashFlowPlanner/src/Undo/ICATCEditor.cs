/*
 * Editing surface over a cash-flow plan. It has methods that change event types, tags, events,
 * recurrents, filters and stats settings, plus an undo manager and per-session edit counters.
 */
using System.Collections.Generic;

using CashFlowPlanner.Model;

namespace CashFlowPlanner.Undo
{
    public interface ICATCEditor
    {
        CashFlowPlan ThePlan { get; }
        IUndoManager UndoManager { get; }
        /// <summary>
        /// Returned by reference, so callers change the editor's own struct rather than a copy;
        /// LogPlanSave receives it by ref.
        /// </summary>
        ref EditSessionStats EditStats { get; }

        // new edit session begins, e.g. when you open a file
        void NewEditSession();

        int AddEventType(CFDirection i_dir, CFEventType i_etype);
        void DeleteEventType(CFDirection i_dir, CFEventType i_etype);
        bool MoveEventType(CFDirection i_dir, int i_oldIndex, int i_newIndex);

        void AddTag(string tag);
        void RemoveTag(string tag);
        bool MoveTag(int i_oldIndex, int i_newIndex);

        void AddBalanceAdjuster(CFBalanceAdjuster theEvent);
        void UpdateBalanceAdjuster(CFBalanceAdjuster theEvent,
            CFBalanceAdjuster changedSample);
        
        void AddEvent(CFEvent theEvent);
        void UpdateEvent(CFEvent theEvent, CFEvent changedSample);
        int MoveEventForward(CFEvent theEvent);
        int MoveEventBackward(CFEvent theEvent);
        bool MoveFilteredEvent(CFAccount theAccount, int i_oldIndex, int i_newIndex);
        
        void RemoveEvent(CFEvent theEvent);
        void RemoveEvents(IList<CFEvent> theEvents);
        
        void AddRecurrentEvent(CFRecurrent theEvent, bool onlyFuture);
        void UpdateRecurrentEvent(CFRecurrent theEvent, CFRecurrent changedSample,
            bool onlyFuture);

        bool MoveRecurrent(int i_oldIndex, int i_newIndex);

        void RemoveRecurrentEvent(CFRecurrent theEvent, bool onlyFuture);

        void UpdateFilter(CFEventFilter theFilter,
            CFEventFilter changedSample);

        /// <summary>
        /// Generic over the value type, with the filter property named by a string.
        /// </summary>
        void UpdateFilterItem<T>(CFEventFilter theFilter,
            string filterPropertyName,
            T changedSample);

        void FilterAddEventType(CFEventFilter theFilter,
            CFDirection i_dir, CFEventType i_etype);

        /// <summary>
        /// Takes the type by name, unlike FilterAddEventType, which takes the type object.
        /// </summary>
        void FilterRemoveEventType(CFEventFilter theFilter,
            CFDirection i_dir, string typename);

        void FilterSetInclude(CFEventFilter theFilter, CFDirection i_dir, bool newValue);
        
        void FilterAddAllEventTypes(CFEventFilter theFilter, CFDirection i_dir);

        void UpdateStatsSettings(CFStatsSettings theSettings,
            CFStatsSettings changedSample);
  }
}
