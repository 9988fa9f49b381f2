using System;
using System.Collections.Generic;
using System.ComponentModel;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/// <summary> CFAccount is the ledger of an account: its events, always
	///   sorted by date (events of one date keep the order they were put in,
	///   which the user may change), each with the running balance after it. <br/>
	///   FilteredList holds the events that pass the account's Filter,
	///   in the same order, with their totals. <br/>
	///   The events in the ledger report every change of their data here
	///   (ICFEventListener), so the order, balances and filtered list
	///   stay right. </summary>
	[Serializable]
	public class CFAccount : SimpleOnChangeRaiser, ICFEventListener, IRebindable {

		// Protected members -----------------------------

		private String m_Name = "";

		private String m_CurrencyCode = "";

		/// <summary> All events, sorted by date. </summary>
		private BindingList<CFEvent> m_Events = new BindingList<CFEvent>();

		/// <summary> The filter of the events grid. </summary>
		private CFEventFilter m_Filter = new CFEventFilter();

		/// <summary> The types given to imported events that have none. </summary>
		private CFSpecialEventTypes m_SpecialTypes = new CFSpecialEventTypes();

		/// <summary> The events that pass m_Filter; rebuilt after reading. </summary>
		[NonSerialized]
		private CFFilteredEventList m_FilteredList;

		/// <summary> Index of the last event up to today, whose balance is
		///   the current balance; -1 if there is none. </summary>
		[NonSerialized]
		protected int m_curEventIndex = -1;

		/// <summary> Date of the last balance adjustment up to today;
		///   EmptyDate if there is none. </summary>
		[NonSerialized]
		private DateTime m_LastAdjustmentDate = DateUtil.EmptyDate;

		// Public methods --------------------------------

		public CFAccount() {
		}

		//--- Notices

		/// <summary> Handler of the notice that an event was put into the ledger. </summary>
		public delegate void AddEventHandler(CFEvent i_event);

		/// <summary> Fired after a single event (not a mass change)
		///   was put into the ledger. </summary>
		[field: NonSerialized]
		public event AddEventHandler OnAddEvent;

		/// <summary> Fired after Name has changed. </summary>
		[field: NonSerialized]
		public event SimpleHandler OnAccountNameChange;

		/// <summary> Raises OnChange: events, balances or settings of the
		///   account have changed. </summary>
		protected void raiseAccountSomeChange() {
			raiseSomeChange();
		}

		//--- Properties

		public String Name {
			get {
				return m_Name;
			}
			set {
				String name = value ?? "";
				if (m_Name == name)
					return;
				m_Name = name;
				if (OnAccountNameChange != null)
					OnAccountNameChange();
				raiseAccountSomeChange();
			}
		}

		/// <summary> The text lists show for the account. </summary>
		public String DisplayName {
			get {
				return m_Name;
			}
		}

		/// <summary> Code of the account's currency, e.g. "EUR"; may be empty. </summary>
		public String CurrencyCode {
			get {
				return m_CurrencyCode;
			}
			set {
				m_CurrencyCode = value ?? "";
			}
		}

		/// <summary> All events of the ledger, sorted by date.
		///   Change them only through the account or the events. </summary>
		public virtual BindingList<CFEvent> Events {
			get {
				return m_Events;
			}
		}

		public CFEventFilter Filter {
			get {
				return m_Filter;
			}
		}

		/// <summary> The events that pass Filter, with their totals. </summary>
		public CFFilteredEventList FilteredList {
			get {
				initFilteredList();
				return m_FilteredList;
			}
		}

		/// <summary> The events that pass Filter, sorted by date (the grid's rows). </summary>
		public BindingList<CFEvent> FilteredEvents {
			get {
				return FilteredList.Events;
			}
		}

		public CFSpecialEventTypes SpecialTypes {
			get {
				if (m_SpecialTypes == null)
					m_SpecialTypes = new CFSpecialEventTypes();
				return m_SpecialTypes;
			}
		}

		public CFEvent EarliestEvent {
			get {
				return Events.Count == 0 ? null : Events[0];
			}
		}

		public CFEvent LatestEvent {
			get {
				return Events.Count == 0 ? null : Events[Events.Count - 1];
			}
		}

		/// <summary> The last event up to today; its balance is the current one. </summary>
		public CFEvent CurrentBalanceEvent {
			get {
				if (m_curEventIndex < 0 || m_curEventIndex >= Events.Count)
					return null;
				return Events[m_curEventIndex];
			}
		}

		/// <summary> The balance today; 0 if there is no event up to today. </summary>
		public double CurrentBalanceDouble {
			get {
				CFEvent ev = CurrentBalanceEvent;
				return ev == null ? 0.0 : ev.BalanceDouble;
			}
		}

		/// <summary> Date of the last balance adjustment up to today;
		///   EmptyDate if there is none. </summary>
		public DateTime LastAdjustmentDate {
			get {
				return m_LastAdjustmentDate;
			}
		}

		//--- Indexes of the shown events

		/// <summary> The index among the shown events of the current balance
		///   event, or of the last shown event before it; -1 if none. </summary>
		public int GetCurFilteredEventIndex() {
			IList<CFEvent> shown = FilteredEvents;
			CFEvent current = CurrentBalanceEvent;
			if (current != null) {
				int index = shown.IndexOf(current);
				if (index >= 0)
					return index;
			}
			// the number of shown events up to today
			return upperBoundIndex(shown, DateUtil.Today) - 1;
		}

		/// <summary> The index of the first shown event on or after i_date;
		///   the last shown event if all are earlier; -1 if none is shown. </summary>
		public int GetFilteredEventIndexForDate(DateTime i_date) {
			IList<CFEvent> shown = FilteredEvents;
			if (shown.Count == 0)
				return -1;
			int index = lowerBoundIndex(shown, i_date);
			return index < shown.Count ? index : shown.Count - 1;
		}

		//--- Adding and removing events

		/// <summary> Puts an event into the ledger after the events of an earlier
		///   or the same date, and makes this account its account. </summary>
		/// <param name="massUpdate"> TRUE to leave balances and notices to a later
		///   AfterMassChange. </param>
		/// <returns> The event's index in Events. </returns>
		public virtual int AddEvent(CFEvent anEvent, bool massUpdate = false) {
			// set while the event is in no ledger, so it only takes the account
			if (anEvent.Account != this)
				anEvent.Account = this;
			int i = upperBoundIndex(Events, anEvent.Date);
			Events.Insert(i, anEvent);
			anEvent.IsInLedger = true;

			if (!massUpdate)
				recalcBalanceFrom(i);
			else if (m_curEventIndex >= i)
				m_curEventIndex++;
			this.FilteredList.AddEvent(anEvent, i);

			if (!massUpdate) {
				raiseAccountSomeChange();
				if (OnAddEvent != null)
					OnAddEvent(anEvent);
			}
			return i;
		}

		/// <summary> Takes an event out of the ledger. </summary>
		/// <param name="i_bDetachFromRecurrent"> TRUE to unlink the event from
		///   its recurrent event. </param>
		/// <param name="massUpdate"> TRUE to leave balances and notices to a later
		///   AfterMassChange. </param>
		/// <returns> The index the event had; -1 if it was not in the ledger. </returns>
		public virtual int RemoveEvent(CFEvent anEvent, bool i_bDetachFromRecurrent = true, bool massUpdate = false) {
			int i = Events.IndexOf(anEvent);
			if (i < 0)
				return -1;

			Events.RemoveAt(i);
			anEvent.IsInLedger = false;
			FilteredList.RemoveEvent(anEvent);
			// keep the index of the current event pointing to the right event
			if (m_curEventIndex >= i)
				m_curEventIndex--;

			if (i_bDetachFromRecurrent && anEvent.Recurrent != null) {
				anEvent.Recurrent.detachEvent(anEvent);
				anEvent.Recurrent = null;
			}

			if (!massUpdate) {
				recalcBalanceFrom(i);
				raiseAccountSomeChange();
			}
			return i;
		}

		/// <summary> Completes a series of adds or removes made with massUpdate:
		///   balances from i_fromIndex on, totals and the change notice. </summary>
		public void AfterMassChange(int i_fromIndex) {
			recalcBalanceFrom(i_fromIndex);
			FilteredList.RecalcTotals();
			raiseAccountSomeChange();
		}

		//--- Moving events within a date

		/// <summary> TRUE if the next shown event has the same date,
		///   so the event can go after it. </summary>
		public bool CanMoveEventForward(CFEvent i_event) {
			IList<CFEvent> shown = FilteredEvents;
			int index = shown.IndexOf(i_event);
			return index >= 0 && index < shown.Count - 1
				&& shown[index + 1].Date.Date == i_event.Date.Date;
		}

		/// <summary> TRUE if the previous shown event has the same date,
		///   so the event can go before it. </summary>
		public bool CanMoveEventBackward(CFEvent i_event) {
			IList<CFEvent> shown = FilteredEvents;
			int index = shown.IndexOf(i_event);
			return index > 0
				&& shown[index - 1].Date.Date == i_event.Date.Date;
		}

		/// <summary> Moves an event after the next shown event of the same date. </summary>
		/// <returns> The event's new index among the shown events. </returns>
		public int MoveEventForward(CFEvent i_event) {
			if (!CanMoveEventForward(i_event))
				return FilteredEvents.IndexOf(i_event);

			CFEvent next = FilteredEvents[FilteredEvents.IndexOf(i_event) + 1];
			int oldIndex = Events.IndexOf(i_event);
			Events.RemoveAt(oldIndex);
			Events.Insert(Events.IndexOf(next) + 1, i_event);

			recalcBalanceFrom(oldIndex);
			int ret = FilteredList.MoveEventForward(i_event, next);
			raiseAccountSomeChange();
			return ret;
		}

		/// <summary> Moves an event before the previous shown event of the same date. </summary>
		/// <returns> The event's new index among the shown events. </returns>
		public int MoveEventBackward(CFEvent i_event) {
			if (!CanMoveEventBackward(i_event))
				return FilteredEvents.IndexOf(i_event);

			CFEvent prev = FilteredEvents[FilteredEvents.IndexOf(i_event) - 1];
			Events.Remove(i_event);
			int newIndex = Events.IndexOf(prev);
			Events.Insert(newIndex, i_event);

			recalcBalanceFrom(newIndex);
			int ret = FilteredList.MoveEventBackward(i_event, prev);
			raiseAccountSomeChange();
			return ret;
		}

		/// <summary> TRUE if the shown event at i_oldIndex may be moved to
		///   i_newIndex (both indexes among the shown events). </summary>
		/// <param name="i_checkDates"> TRUE to allow only a move among events
		///   of the same date, which keeps the ledger sorted. </param>
		public bool CanMoveFilteredEvent(int i_oldIndex, int i_newIndex, bool i_checkDates) {
			IList<CFEvent> shown = FilteredEvents;
			if (i_oldIndex < 0 || i_newIndex < 0 || i_oldIndex == i_newIndex
					|| i_oldIndex >= shown.Count || i_newIndex >= shown.Count)
				return false;
			return !i_checkDates
				|| shown[i_oldIndex].Date.Date == shown[i_newIndex].Date.Date;
		}

		/// <summary> Moves the shown event at i_oldIndex to i_newIndex among the
		///   shown events (a drag and drop in the grid), within its date. </summary>
		/// <returns> TRUE iff the event was moved. </returns>
		public bool MoveFilteredEvent(int i_oldIndex, int i_newIndex) {
			if (!CanMoveFilteredEvent(i_oldIndex, i_newIndex, true))
				return false;

			CFEvent moved = FilteredEvents[i_oldIndex];
			CFEvent target = FilteredEvents[i_newIndex];
			int oldIndex = Events.IndexOf(moved);
			Events.RemoveAt(oldIndex);
			// down: after the target; up: before it
			int newIndex = Events.IndexOf(target) + (i_oldIndex < i_newIndex ? 1 : 0);
			Events.Insert(newIndex, moved);

			recalcBalanceFrom(Math.Min(oldIndex, newIndex));
			FilteredList.MoveEvent(i_oldIndex, i_newIndex);
			raiseAccountSomeChange();
			return true;
		}

		//--- ICFEventListener

		/// <summary> Puts the event where its new date belongs. </summary>
		public virtual void OnEventDateChanged(CFEventData i_event) {
			CFEvent ev = i_event as CFEvent;
			int oldIndex = ev == null ? -1 : Events.IndexOf(ev);
			if (oldIndex < 0)
				return;

			Events.RemoveAt(oldIndex);
			FilteredList.RemoveEvent(ev);
			int newIndex = upperBoundIndex(Events, ev.Date);
			Events.Insert(newIndex, ev);
			FilteredList.AddEvent(ev, newIndex);

			recalcBalanceFrom(Math.Min(oldIndex, newIndex));
			FilteredList.HandleEventChange(ev);
			raiseAccountSomeChange();
		}

		/// <summary> Recalculates the balances from the event on. </summary>
		public virtual void OnEventAmountChanged(CFEventData i_event) {
			CFEvent ev = i_event as CFEvent;
			int index = ev == null ? -1 : Events.IndexOf(ev);
			if (index < 0)
				return;

			recalcBalanceFrom(index);
			FilteredList.HandleEventChange(ev);
			raiseAccountSomeChange();
		}

		/// <summary> The event may now pass the filter or not. </summary>
		public virtual void OnOtherFieldChanged(CFEventData i_event) {
			CFEvent ev = i_event as CFEvent;
			if (ev == null || !Events.Contains(ev))
				return;

			FilteredList.HandleEventChange(ev);
			raiseAccountSomeChange();
		}

		//--- Balances

		/// <summary> Index of the first event in i_list (sorted by date) dated
		///   after the given day; so an event inserted there comes after all
		///   events of an earlier or the same date. </summary>
		protected static int upperBoundIndex(IList<CFEvent> i_list, DateTime i_date) {
			DateTime day = i_date.Date;
			int lo = 0;
			int hi = i_list.Count;
			while (lo < hi) {
				int mid = lo + (hi - lo) / 2;
				if (i_list[mid].Date.Date <= day)
					lo = mid + 1;
				else
					hi = mid;
			}
			return lo;
		}

		/// <summary> Index of the first event in i_list (sorted by date) dated
		///   on or after the given day. </summary>
		private static int lowerBoundIndex(IList<CFEvent> i_list, DateTime i_date) {
			DateTime day = i_date.Date;
			int lo = 0;
			int hi = i_list.Count;
			while (lo < hi) {
				int mid = lo + (hi - lo) / 2;
				if (i_list[mid].Date.Date < day)
					lo = mid + 1;
				else
					hi = mid;
			}
			return lo;
		}

		protected static int upperBoundIndex(IList<CFEvent> i_list, CFEvent i_event) {
			return upperBoundIndex(i_list, i_event.Date);
		}

		/// <summary> Sets the running balances from i_index on, starting from the
		///   balance of the event before it (0 at the start), and finds the
		///   current balance event. </summary>
		protected void recalcBalanceFrom(int i_index) {
			IList<CFEvent> events = Events;
			if (i_index < 0)
				i_index = 0;

			double balance = i_index > 0 && i_index <= events.Count
					? events[i_index - 1].BalanceDouble : 0.0;
			bool adjusterChanged = false;
			for (int i = i_index; i < events.Count; i++) {
				CFEvent ev = events[i];
				if (ev.recalcBalance(ref balance)) {
					if (ev is CFBalanceAdjuster)
						adjusterChanged = true;
					ev.notifyBalanceChanged();
				}
			}

			m_curEventIndex = upperBoundIndex(events, DateUtil.Today) - 1;

			m_LastAdjustmentDate = DateUtil.EmptyDate;
			for (int i = m_curEventIndex; i >= 0; i--) {
				if (events[i] is CFBalanceAdjuster) {
					m_LastAdjustmentDate = events[i].Date.Date;
					break;
				}
			}

			// an adjuster's amount depends on the balances before it
			if (adjusterChanged && m_FilteredList != null)
				m_FilteredList.RecalcTotals();
		}

		/// <summary> Creates the filtered list, or with i_refresh fills it again
		///   from Events. </summary>
		protected void initFilteredList(bool refresh = false) {
			if (m_Filter == null)
				m_Filter = new CFEventFilter();

			if (m_FilteredList == null) {
				m_FilteredList = new CFFilteredEventList();
				m_FilteredList.Filter = m_Filter;
				m_FilteredList.InitFromList(Events);
			}
			else if (refresh)
				m_FilteredList.InitFromList(Events);
		}

		//--- Plan

		/// <summary> Connects the filter to the plan's types and tags, and
		///   brings balances and the filtered list up to date. </summary>
		internal void BindToPlan(CFEventTypeList i_typeList, TagSet i_allTags) {
			if (m_Filter == null)
				m_Filter = new CFEventFilter();
			m_Filter.BindToPlan(i_typeList, i_allTags);
			recalcBalanceFrom(0);
			initFilteredList(refresh: true);
		}

		/// <summary> Rebind things after deserialization. </summary>
		public virtual void RebindToContents() {
			// A new list, so that item changes reach only the list in use.
			BindingList<CFEvent> oldEvents = m_Events;
			BindingListUtil.Rebind<CFEvent>(ref m_Events);
			oldEvents.Clear();
			foreach (CFEvent anEvent in m_Events)
				anEvent.IsInLedger = true;

			if (m_FilteredList != null)
				m_FilteredList.InitFromList(m_Events);
		}
	} // end of class CFAccount

} // end of namespace
