using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model
{
    /// <summary>
    /// Account that shows the events of its sub-accounts, all in its own currency, merged by date
    /// as CompositeEvent wrappers. Only the sub-account list is saved; the wrappers and the ID map
    /// are rebuilt.
    /// </summary>
    [Serializable]
    public class CompositeAccount : CFAccount
    {
        private List<CFAccount> m_SubAccounts = null;
        /// <summary>
        /// Null after deserialization, since the constructor does not run; Events treats null as
        /// the signal to rebuild.
        /// </summary>
        [NonSerialized]
        private BindingList<CFEvent> m_CompositeEvents;
        /// <summary>
        /// Keyed by the original event's ID. Dictionary.Add throws on a duplicate ID, so an event
        /// can be wrapped only once until its entry is removed or the map is cleared.
        /// </summary>
        [NonSerialized]
        private Dictionary<int, CompositeEvent> m_EventToCompEventMap = null;

        public CompositeAccount()
        {
            m_CompositeEvents = new BindingList<CFEvent>();
        }

        public IList<CFAccount> SubAccounts { get { return m_SubAccounts; } }

        public override BindingList<CFEvent> Events
        {
            get
            {
                //we can't detect when events are modified in the sub-accounts,
                //so I check if this is null as a sign that something changed
                //(e.g. sub-account events have been loaded)
                if (m_CompositeEvents == null)
                {
                    m_CompositeEvents = new BindingList<CFEvent>();
                    repopulateEvents();
                    recalcBalanceFrom(0);
                }
                return m_CompositeEvents;
            }
        }

        private Dictionary<int, CompositeEvent> eventToCompEventMap
        {
            get
            {
                if (m_EventToCompEventMap == null)
                    m_EventToCompEventMap = new Dictionary<int, CompositeEvent>();
                return m_EventToCompEventMap;
            }
        }

        public bool ContainsSubAccount(CFAccount acc)
        {
            if (m_SubAccounts == null)
                return false;
            return m_SubAccounts.Contains(acc);
        }

        public bool CanAddSubAccount(CFAccount acc)
        {
            if (ReferenceEquals(acc, this)) return false;
            if (acc == null) return false;
            
            // composite accounts only have sub-accounts of the same currency
            if (acc.Currency.Code != this.Currency.Code)
                return false;
            // a composite account cannot be a sub-account, to avoid indirect, recursive inclusion
            if (acc.IsCompositeAccount)
                return false;
            // make sure we don't have it already
            if (ContainsSubAccount(acc))
                return false;
            return true;
        }

        public bool AddSubAccount(CFAccount acc)
        {
            if (!CanAddSubAccount(acc))
                return false;

            if (m_SubAccounts == null)
                m_SubAccounts = new List<CFAccount>();
            m_SubAccounts.Add(acc);
            acc.AddParentAccount(this);

            // update the events of the composite account
            repopulateEvents();
            // Added events can land anywhere in date order, so balances are recalculated from the
            // start.
            recalcBalanceFrom(0);
            initFilteredList(refresh: true);
            return true;
        }

        public bool RemoveSubAccount(CFAccount acc)
        {
            if (!ContainsSubAccount(acc))
                return false;

            m_SubAccounts.Remove(acc);
            acc.RemoveParentAccount(this);

            // remove the events of the composite account
            repopulateEvents();
            recalcBalanceFrom(0);
            initFilteredList(refresh: true);
            return true;
        }

        public override bool IsCompositeAccount { get { return true; } }

        #region Events

        /// <summary>
        /// Returns -1 and adds nothing for a local transfer target. With massUpdate, balance
        /// recalculation and the change notification are left to the caller.
        /// </summary>
        internal override int AddEvent(CFEvent anEvent, bool massUpdate = false)
        {
            // create an event wrapper;
            // if null is returned then this is a local transfer going to this account,
            // so don't do anything about it
            var compEvent = createCompositeEventFor(anEvent);
            if (compEvent == null)
                return -1;

            var i = CompositeAccount.upperBoundIndex(this.Events, compEvent);
            Events.Insert(i, compEvent);
            if (!massUpdate)
                recalcBalanceFrom(i);
            this.FilteredList.AddEvent(compEvent, i);
            if (!massUpdate)
                raiseAccountSomeChange();
            return i;
        }

        /// <summary>
        /// Returns -1 when the event has no wrapper here.
        /// </summary>
        public override int RemoveEvent(CFEvent anEvent, bool i_bDetachFromRecurrent = true, bool massUpdate = false)
        {
            var compEvent = findCompositeEventFor(anEvent);
            if (compEvent == null)
                return -1;

            // Without removing the entry, wrapping the same event again would throw on the
            // duplicate ID.
            eventToCompEventMap.Remove(anEvent.ID);
            compEvent.Detach();
            var i = Events.IndexOf(compEvent);
            Events.Remove(compEvent);
            FilteredList.RemoveEvent(compEvent);
            // keep the index of the event being processed pointing to the right event
            if (m_curEventIndex >= i)
                m_curEventIndex--;

            if (!massUpdate)
            {
                recalcBalanceFrom(i);
                raiseAccountSomeChange();
            }
            return i;
        }

        /// <summary>
        /// Old wrappers are detached so they stop following their originals. The map is cleared so
        /// every ID can be registered again.
        /// </summary>
        private void repopulateEvents()
        {
            foreach (CompositeEvent compEvent in m_CompositeEvents)
                compEvent.Detach();
            m_CompositeEvents.Clear();
            eventToCompEventMap.Clear();
            m_curEventIndex = -1;

            if (SubAccounts == null)
                return;
            foreach (var acc in SubAccounts)
            {
                populateEventsOfSubAccount(acc);
            }
            // Sets CommissionOnly on each transfer wrapper from the current sub-account set.
            hideLocalTransfers();
        }

        /// <summary>
        /// Keeps the sub-account's own order; used only when the composite list is empty.
        /// </summary>
        private void copyEventsFromSubAccount(CFAccount acc)
        {
            foreach (var anEvent in acc.Events) // can't modify because enumeration depends on it
            {
                // create an event wrapper;
                // if null is returned then this is a local transfer going to this account,
                // so don't do anything about it
                var compEvent = createCompositeEventFor(anEvent);
                if (compEvent != null)
                    m_CompositeEvents.Add(compEvent);
            }
        }

        /// <summary>
        /// Merges a sub-account's events, taken in date order, into the date-ordered list in one
        /// pass. Each goes after existing events with the same date, e.g. existing dates 1, 5, 9
        /// plus a new 5 give 1, 5, 5 (new), 9.
        /// </summary>
        private void populateEventsOfSubAccount(CFAccount acc)
        {
            if (m_CompositeEvents == null)
                m_CompositeEvents = new BindingList<CFEvent>();

            // copying the first is easy
            if (m_CompositeEvents.Count == 0)
            {
                copyEventsFromSubAccount(acc);
            }
            else
            {
                int i = 0;
                var nextCompEventDate = (m_CompositeEvents[i] as CompositeEvent).OriginalEvent.Date;
                foreach (var anEvent in acc.Events)
                {
                    // create an event wrapper; 
                    // if null is returned, ignore it because this is a local transfer being targeted to this account,
                    // so we don't need to show an event for it here
                    var compEvent = createCompositeEventFor(anEvent);
                    if (compEvent == null)
                        continue;

                    if (anEvent.Date < nextCompEventDate)
                    {
                        m_CompositeEvents.Insert(i, compEvent);
                        i++;
                    }
                    else if (anEvent.Date >= nextCompEventDate)
                    {
                        while (anEvent.Date >= nextCompEventDate && i < m_CompositeEvents.Count)
                        {
                            i++;
                            if (i < m_CompositeEvents.Count)
                                nextCompEventDate = (m_CompositeEvents[i] as CompositeEvent).OriginalEvent.Date;
                        }
                        if (i < m_CompositeEvents.Count)
                        {
                            m_CompositeEvents.Insert(i, compEvent);
                        }
                        else
                        {
                            m_CompositeEvents.Add(compEvent);
                        }
                        i++;
                    }
                }
            }
        }

        private void hideLocalTransfers()
        {
            foreach (CompositeEvent compEvent in m_CompositeEvents)
            {
                if (compEvent.OriginalEvent.IsTransfer)
                    compEvent.CommissionOnly = isLocalTransferSource(compEvent.OriginalEvent);
            }
        }

        /// <summary>
        /// Walks backwards so each removal leaves the unvisited indexes unchanged.
        /// </summary>
        private void removeEventsOfSubAccount(CFAccount acc)
        {
            for (int i = m_CompositeEvents.Count - 1; i >= 0; i--)
            {
                var compEvent = m_CompositeEvents[i] as CompositeEvent;
                if (compEvent.OriginalEvent.Account == acc)
                    m_CompositeEvents.RemoveAt(i);
            }
        }

        /// <summary>
        /// returns whether an event is a transfer between two sub-accounts of this composite account
        /// </summary>
        private bool isLocalTransfer(CFEvent anEvent)
        {
            return anEvent.IsTransfer
                && ContainsSubAccount(anEvent.Account)
                && ContainsSubAccount(anEvent.TransferAccount);
        }

        /// <summary>
        /// returns whether an event is a transfer from some account to a sub-account
        /// </summary>
        private bool isLocalTransferTarget(CFEvent anEvent)
        {
            return isLocalTransfer(anEvent) && anEvent.IsTransferTarget;
        }

        /// <summary>
        /// returns whether an event is a transfer from a sub-account to some account
        /// </summary>
        private bool isLocalTransferSource(CFEvent anEvent)
        {
            return isLocalTransfer(anEvent) && anEvent.IsTransferSource;
        }

        /// <summary>
        /// A local transfer appears in both sub-accounts. The target side is dropped, and the
        /// source side shows only its commission, so the composite balance changes only by the
        /// commission.
        /// </summary>
        private CompositeEvent createCompositeEventFor(CFEvent anEvent)
        {
            // for a local transfer, ignore events where the sub-account is the target (it would show the amount twice)
            if (isLocalTransferTarget(anEvent))
                return null;

            // for a local transfer, the commission is the only thing to show for the source (which is a duplicate of the target)
            var compEvent = new CompositeEvent(anEvent, isLocalTransferSource(anEvent));
            eventToCompEventMap.Add(anEvent.ID, compEvent);
            return compEvent;
        }

        private CompositeEvent findCompositeEventFor(CFEvent anEvent)
        {
            CompositeEvent ret;
            if (eventToCompEventMap.TryGetValue(anEvent.ID, out ret))
                return ret;
            return null;
        }
        #endregion
        
        /// <summary>
        /// redirect the signals to yourself
        /// </summary>
        public override void OnEventDateChanged(CFEventData i_event)
        {
            // Events without a wrapper here, such as local transfer targets, are ignored. The
            // wrapper is refreshed before the base handler sees it.
            var compEvent = findCompositeEventFor(i_event as CFEvent);
            if (compEvent == null)
                return;
            compEvent.Refresh();
            base.OnEventDateChanged(compEvent);
        }

        /// <summary>
        /// redirect the signal to yourself
        /// </summary>
        public override void OnEventAmountChanged(CFEventData i_event)
        {
            // Same order as for a date change: refresh first, then notify.
            var compEvent = findCompositeEventFor(i_event as CFEvent);
            if (compEvent == null)
                return;
            compEvent.Refresh();
            base.OnEventAmountChanged(compEvent);
        }

        /// <summary>
        /// redirect the signal to yourself
        /// </summary>
        public override void OnOtherFieldChanged(CFEventData i_event)
        {
            var compEvent = findCompositeEventFor(i_event as CFEvent);
            if (compEvent == null)
                return;
            compEvent.Refresh();
            base.OnOtherFieldChanged(compEvent);
        }

    }

    /// <summary>
    /// placeholder for events of other sub-accounts inside a composite account.
    /// The original event is always kept, even after serialization. The composite account
    /// never saves copies of the events, because they can be different after they're loaded
    /// (e.g. changes in sub-account lists) whereas the original event will never conflict with itself
    /// (it's never saved twice).
    /// The saved events reference recurrent events; these references are preserved, and the events
    /// of a sub-account never conflict with the events of a composite account (because they're all copied again)
    /// </summary>
    public class CompositeEvent : CFEvent
    {
        /// <summary>
        /// Its data is copied into this wrapper by Refresh; edits always go to it.
        /// </summary>
        private CFEvent m_originalEvent;

        public CompositeEvent(CFEvent origEvent, bool commissionOnly = false)
        {
            m_originalEvent = origEvent;
            m_commissionOnly = commissionOnly;
            Refresh();

            // do this after everything else
            m_originalEvent.PropertyChanged += new PropertyChangedEventHandler(origEvent_PropertyChanged);
        }

        public void Refresh()
        {
            this.CopyDataFrom(m_originalEvent);
        }

        /// <summary>
        /// stop following the original event, once this wrapper is dropped
        /// </summary>
        public void Detach()
        {
            // A new delegate instance still unsubscribes, because delegates compare equal by
            // target and method.
            m_originalEvent.PropertyChanged -= new PropertyChangedEventHandler(origEvent_PropertyChanged);
        }

        void origEvent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //owner account should already have been notified
            notifyPropertyChanged(e);
        }

        public CFEvent OriginalEvent { get { return m_originalEvent; } }

        private bool m_commissionOnly; // if true, ignore amount and show only commission amount

        public bool CommissionOnly { 
            get { return m_commissionOnly; }
            set { m_commissionOnly = value; }

        }

        /// <summary>
        /// Editing targets the original, never this copy.
        /// </summary>
        public override CFEvent GetEventForEdit()
        {
            return m_originalEvent;
        }

        /// <summary>
        /// Commission-only wrappers replace the amount with the negated commission, e.g. a
        /// commission of 2.5 gives -2.5.
        /// </summary>
        public override double EffectiveAmount
        {
            get
            {
                if (m_commissionOnly)
                    return -Commission;
                return base.EffectiveAmount;
            }
        }
    }



}
