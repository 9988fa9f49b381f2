/*
 * Applies user edits to the plan through the undo manager. An edit runs inside a using block over
 * the step returned by recordAction, which snapshots the plan first; the block then updates the
 * session's edit counters, and disposing the step ends the busy period. Filter-item edits, and tag
 * or event-type edits, are grouped: once one of them has opened a step, later edits of the same
 * group join it, until any recordAction call clears both group flags. The counters live in an
 * EditSessionStats that NewEditSession replaces and that undo steps read and restore through the
 * ref property.
 */
using System.Reflection;
using System.Collections.Generic;
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Undo
{
    public class CYRIDOREditor : ICATCEditor
    {
        private readonly IPlanHolder _planHolder;
        private readonly IUndoManager _undoManager;
        private EditSessionStats _editStats;

        /// <summary>
        /// Set after a filter-item edit, so the next one joins its undo step instead of opening a
        /// new one.
        /// </summary>
        private bool m_prevActionWasAnUpdateFilterItem = false;
        /// <summary>
        /// Provides the same grouping for tag and event-type edits.
        /// </summary>
        private bool m_prevActionWasAnUpdateSettings = false;

        public CYRIDOREditor(IPlanHolder planHolder)
        {
            _planHolder = planHolder;
            // Each editor owns a separate undo manager over the same plan holder.
            _undoManager = new CYRIDORUndoManager(planHolder);
            _editStats = new EditSessionStats();
        }

        #region ICATCEditor Members
        public CashFlowPlanner.Model.CashFlowPlan ThePlan
        {
            get { return _planHolder.ThePlan; }
        }

        public IUndoManager UndoManager { get { return _undoManager; } }


        /// <summary>
        /// Returned by reference so that callers, CYRIDORAction on undo and redo among them, can
        /// read and replace the counters in place.
        /// </summary>
        public ref EditSessionStats EditStats { get { return ref _editStats; } }

        /// <summary>
        /// Replaces the counters with a fresh EditSessionStats and leaves the undo history as it
        /// is.
        /// </summary>
        public void NewEditSession()
        {
            _editStats = new EditSessionStats();
        }

        /// <summary>
        /// Clears both grouping flags, so any recorded edit ends a running group. The manager
        /// returns null while a step is open, and using(null) is allowed, so a nested call adds no
        /// step and the outer step's Dispose does the release.
        /// </summary>
        IAction recordAction()
        { 
            m_prevActionWasAnUpdateFilterItem = false;
            m_prevActionWasAnUpdateSettings = false;
            return UndoManager.RecordAction(this);
        }


        public void AddBalanceAdjuster(CFBalanceAdjuster theEvent)
        {
            // Leaving the block, even by exception, disposes the step and ends the manager's busy
            // period.
            using (recordAction())
            {
                ThePlan.ActiveAccount.AddEvent(theEvent, false);
                ++_editStats.CreatedBalanceAdjusters;
                ++_editStats.CreatedEvents;
            } // using

        }
        public void UpdateBalanceAdjuster(CFBalanceAdjuster theEvent, CFBalanceAdjuster changedSample)
        {
            using (recordAction())
            {
                theEvent.CopyDataFrom(changedSample);
                theEvent.BalanceDouble = changedSample.BalanceDouble; // for Balance Adjusters I want to suppress value rounding            
                ++_editStats.ChangedEvents;
            } // using

        }

        public void AddEvent(CFEvent theEvent)
        {
            using (recordAction())
            {
                theEvent.AddToAccount(false);
                // An adjuster passed here is counted in both counters, as in AddBalanceAdjuster.
                if (theEvent is CFBalanceAdjuster)
                    ++_editStats.CreatedBalanceAdjusters;
                ++_editStats.CreatedEvents;
            } // using
        }

        public void UpdateEvent(CFEvent theEvent, CFEvent changedSample)
        {
            using (recordAction())
            {
                theEvent.CopyDataFrom(changedSample);
                ++_editStats.ChangedEvents;
            } // using
        }

        public void RemoveEvent(CFEvent theEvent)
        {
            using (recordAction())
            {
                theEvent.GetEventForEdit().RemoveFromAccount(true, false);
                ++_editStats.DeletedEvents;
            } // using
        }

        public void RemoveEvents(IList<CFEvent> theEvents)
        {
            using (recordAction())
            {
                foreach (var i_event in theEvents)
                {
                    i_event.GetEventForEdit().RemoveFromAccount(true, false);
                }
                // One undo step covers the whole batch, and the counter grows by the list's count:
                // removing 3 events adds 3.
                _editStats.DeletedEvents += theEvents.Count;
            } // using
        }

        public void AddRecurrentEvent(CFRecurrent theEvent, bool onlyFuture)
        {
            using (recordAction())
            {
                // The recurrent is bound to the active account before the plan adds it.
                theEvent.Account = ThePlan.ActiveAccount;
                // Its result is not used; the created count is taken from EventsCount instead.
                ThePlan.AddRecurrent(theEvent, onlyFuture, true);
                ++_editStats.CreatedRecurrents;
                _editStats.CreatedEvents += theEvent.EventsCount;
            } // using

        }

        public void UpdateRecurrentEvent(CFRecurrent theEvent,
                                         CFRecurrent changedSample,
                                         bool onlyFuture)
        {
            using (recordAction())
            {
                theEvent.CopyDataFrom(changedSample);
                // The count is read after CopyDataFrom but before UpdateRecurrent, so the
                // difference reflects only what that call changed.
                int prev_count = theEvent.EventsCount;
                ThePlan.UpdateRecurrent(theEvent, onlyFuture);
                int new_count = theEvent.EventsCount;
                ++_editStats.ChangedRecurrents;
                int cnt_diff = new_count - prev_count;
                // A positive difference counts as created events and any other as deleted. Going
                // from 5 to 8 adds 3 to CreatedEvents. Going from 8 to 5 gives -3, and subtracting
                // it adds 3 to DeletedEvents.
                if (cnt_diff > 0)
                    _editStats.CreatedEvents += cnt_diff;
                else
                    _editStats.DeletedEvents -= cnt_diff;
            } // using
 
        }

        public void RemoveRecurrentEvent(CFRecurrent theEvent, bool onlyFuture)
        {
            using (recordAction())
            {
                int deleted_count = ThePlan.RemoveRecurrent(theEvent, onlyFuture);
                ++_editStats.DeletedRecurrents;
                _editStats.DeletedEvents -= deleted_count;
            } // using
        }

        /// <summary>
        /// Always records a new step, so it ends any running filter-item group.
        /// </summary>
        public void UpdateFilter(CFEventFilter theFilter, CFEventFilter changedSample)
        {
            using (recordAction())
            {
                theFilter.CopyFrom(changedSample);
            } // using
        }

        public void UpdateFilterItem<T>(CFEventFilter theFilter, string filterPropertyName, T changedSample)
        {
            // Only the first edit in a run of item edits records a step; later ones change the
            // filter after that step's snapshot, so a single undo reverts the whole run.
            if (m_prevActionWasAnUpdateFilterItem)
                updateFilterItemImpl(theFilter, filterPropertyName, changedSample);
            else
                using (recordAction()) 
                {
                    updateFilterItemImpl(theFilter, filterPropertyName, changedSample);
                }
        }
            private void updateFilterItemImpl<T>(CFEventFilter theFilter, string filterPropertyName, T changedSample)
            {
                // Looks up the public property by name through reflection. An unknown name yields
                // null and fails at SetValue, and a value of the wrong type makes SetValue throw.
                var pi = theFilter.GetType().GetProperty(filterPropertyName);
                pi.SetValue(theFilter, changedSample, null);
                // Set here, after recordAction has cleared it, so the flag carries over into the
                // next call.
                m_prevActionWasAnUpdateFilterItem = true;
            }

        public void FilterAddEventType(CFEventFilter theFilter, CFDirection i_dir, CFEventType i_etype) // add a CFEventType to the filter 
        {
            if (m_prevActionWasAnUpdateFilterItem)
                theFilter.AddEventType(i_dir, i_etype);
            else
            {
                using (recordAction())
                {
                    theFilter.AddEventType(i_dir, i_etype);
                }
            }
            // Set after the change on both branches, so the next filter-item edit joins this step.
            m_prevActionWasAnUpdateFilterItem = true;
        }

        public void FilterRemoveEventType(CFEventFilter theFilter, CFDirection i_dir, string typename) // remove a CFEventType from the filter 
        {
            if (m_prevActionWasAnUpdateFilterItem)
                theFilter.RemoveEventType(i_dir, typename);
            else
            {
                using (recordAction())
                {
                    theFilter.RemoveEventType(i_dir, typename);
                }
            }
            m_prevActionWasAnUpdateFilterItem = true;
        }

        public void FilterSetInclude(CFEventFilter theFilter, CFDirection i_dir, bool newValue) // set the include flag of the filter
        {
            if (m_prevActionWasAnUpdateFilterItem)
                theFilter.SetInclude(i_dir, newValue);
            else
            {
                using (recordAction())
                {
                    theFilter.SetInclude(i_dir, newValue);
                }
            }
            m_prevActionWasAnUpdateFilterItem = true;
        }

        public void FilterAddAllEventTypes(CFEventFilter theFilter, CFDirection i_dir)
        {
            if (m_prevActionWasAnUpdateFilterItem)
                theFilter.AddAllEventTypes(i_dir);
            else
            {
                using (recordAction())
                {
                    theFilter.AddAllEventTypes(i_dir);
                }
            }
            m_prevActionWasAnUpdateFilterItem = true;
        }

        public void UpdateStatsSettings(CFStatsSettings theSettings, CFStatsSettings changedSample)
        {
            using (recordAction())
            {
                theSettings.CopyFrom(changedSample);
            } // using
        }
        public int MoveEventForward(CFEvent theEvent)
        {
            using (recordAction())
            {
                // Returning inside using still disposes the step, after the result has been
                // computed.
                return theEvent.Account.MoveEventForward(theEvent);
            } 
        }

        public int MoveEventBackward(CFEvent theEvent)
        {
            using (recordAction())
            {
                return theEvent.Account.MoveEventBackward(theEvent);
            }
        }

        public bool MoveFilteredEvent(CFAccount theAccount, int i_oldIndex, int i_newIndex)
        {
            using (recordAction())
            {
                return theAccount.MoveFilteredEvent(i_oldIndex, i_newIndex);
            }
        }
        #endregion

        public bool MoveRecurrent(int i_oldIndex, int i_newIndex)
        {
            using (recordAction())
            {
                return ThePlan.MoveRecurrent(i_oldIndex, i_newIndex);
            }
        }

        public void AddTag(string tag)
        {
            // Tag and event-type edits share this flag, so adding a tag and then moving an event
            // type form a single undo step.
            if (m_prevActionWasAnUpdateSettings)
                ThePlan.AllTags.AddTag(tag);
            else
            {
                using (recordAction())
                {
                    ThePlan.AllTags.AddTag(tag);
                }
            }
            m_prevActionWasAnUpdateSettings = true;
        }
        public void RemoveTag(string tag)
        {
            if (m_prevActionWasAnUpdateSettings)
                ThePlan.AllTags.RemoveTag(tag);
            else
            {
                using (recordAction())
                {
                    ThePlan.AllTags.RemoveTag(tag);
                }
            }
            m_prevActionWasAnUpdateSettings = true;
        }
        public bool MoveTag(int i_oldIndex, int i_newIndex)
        {
            bool res;
            if (m_prevActionWasAnUpdateSettings)
                res = ThePlan.AllTags.MoveTag(i_oldIndex, i_newIndex);
            else
            {
                using (recordAction())
                {
                    res = ThePlan.AllTags.MoveTag(i_oldIndex, i_newIndex);
                }
            }
            m_prevActionWasAnUpdateSettings = true;
            return res;
        }
        /// <summary>
        /// Returns the type list's result; the step is disposed before the value reaches the
        /// caller.
        /// </summary>
        public int AddEventType(CFDirection i_dir, CFEventType i_etype)
        {
            int res;
            if (m_prevActionWasAnUpdateSettings)
                res = ThePlan.TypeList.AddEventType(i_dir, i_etype);
            else
            {
                using (recordAction())
                {
                    res = ThePlan.TypeList.AddEventType(i_dir, i_etype);
                }
            }
            m_prevActionWasAnUpdateSettings = true;
            return res;
        }
        public void DeleteEventType(CFDirection i_dir, CFEventType i_etype)
        {
            if (m_prevActionWasAnUpdateSettings)
                ThePlan.TypeList.DeleteEventType(i_dir, i_etype);
            else
            {
                using (recordAction())
                {
                    ThePlan.TypeList.DeleteEventType(i_dir, i_etype);
                }
            }
            m_prevActionWasAnUpdateSettings = true;
        }
        public bool MoveEventType(CFDirection i_dir, int i_oldIndex, int i_newIndex)
        {
            bool res;
            if (m_prevActionWasAnUpdateSettings)
                res = ThePlan.TypeList.MoveEventType(i_dir, i_oldIndex, i_newIndex);
            else
            {
                using (recordAction())
                {
                    res = ThePlan.TypeList.MoveEventType(i_dir, i_oldIndex, i_newIndex);
                }
            }
            m_prevActionWasAnUpdateSettings = true;
            return res;
        }
    }
}
