using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace CashFlowPlanner.Model {

	/// <summary> CFFilteredEventList is a filtered set of internal list of events.
	///   It's kept sorted by the time hierarchy, always. <br/>
	///   It's possible to set in Filter both date boundaries, and it's
	///   possible to set existence of a non-trivial filter. </summary>
	public class CFFilteredEventList : ICFFilteredTotals {

		/// <summary> This delegate catches all notifications for
		/// that totals are changed. </summary>
		public delegate void SomeChange();

		/// <summary> This event gets called when cached totals are changed.
		/// It's called only if this class recalculated the totals
		/// on its own, e.g. when expanding or shrinking a filter. </summary>
		public event SomeChange OnTotalsChange;

		// Protected members -----------------------------

		/// <summary> The actual events, limited by Filter, always sorted by date. </summary>
		private BindingList<CFEvent> m_Events
				= new BindingList<CFEvent>();

		/// <summary> The filter that limits events. </summary>
		private CFEventFilter m_Filter;

		/// <summary> The events from global list of events
		/// that contain this list only. </summary>
		private IList<CFEvent> m_AllEvents;

		/// <summary>
		/// Expenditure is kept positive: it adds the negated EffectiveAmount of expense events.
		/// </summary>
		private double m_TotalIncome;
		private double m_TotalExpenditure;
		/// <summary>
		/// Starts true so the first read of a total computes it, even before any update.
		/// </summary>
		private Boolean m_needRecalcTotals = true;

		// Public methods --------------------------------

		/// <summary> The actual events, limited by Filter, always sorted by date. </summary>
		public BindingList<CFEvent> Events {
			get {
				return m_Events;
			}
		}

		public CFEventFilter Filter {
			get {
				return m_Filter;
			}
			set {
				// The handlers leave the filter set before, so each notification runs once.
				if (m_Filter != null) {
					m_Filter.OnExpand -= expand;
					m_Filter.OnShrink -= shrink;
					m_Filter.OnUpdate -= update;
				}
				m_Filter = value;
				m_Filter.OnExpand += expand;
				m_Filter.OnShrink += shrink;
				m_Filter.OnUpdate += update;
			}
		}

		public void InitFromList(IList<CFEvent> i_list) {
			m_AllEvents = i_list;
			// Requires Filter to be set first, since update calls m_Filter.Check.
			update();
		}

		/// <summary> Number of shown events. </summary>
		public Int32 ShownEvents {
			get {
				return m_Events.Count;
			}
		}

		/// <summary> Number of events. </summary>
		public Int32 AllEvents {
			get {
				return m_AllEvents.Count;
			}
		}

		/// <summary> Sum of all shown incomes.</summary>
		public double TotalIncome {
			get {
				this.recalcTotalsIfNeeded();
				return m_TotalIncome;
			}
		}

		/// <summary> Sum of all shown expenditures.</summary>
		public double TotalExpenditure {
			get {
				this.recalcTotalsIfNeeded();
				return m_TotalExpenditure;
			}
		}

		/// <summary> TotalIncome - TotalExpenditure </summary>
		public double TotalMargin {
			get {
				this.recalcTotalsIfNeeded();
				// The margin is income minus the positive expenditure, e.g. 1000 - 400 = 600.
				return this.TotalIncome - this.TotalExpenditure;
			}
		}

		//--- Handling mutations of nested stuff

		/// <summary> Makes sure that totals do recalculate
		///   when an event is changed. </summary>
		public void HandleEventChange(CFEvent i_event) {
			// Marked stale before the filter is told, because the filter may raise its update,
			// which recomputes at once.
			this.m_needRecalcTotals = true;
			m_Filter.HandleEventChange(i_event);
			// otherwise Filter.OnUpdate will occur (with calculating totals)
			if (!m_Filter.IsOn)
				raiseOnTotalsChange();
		}

		public void RecalcTotals() {
			this.m_needRecalcTotals = true;
			raiseOnTotalsChange();
		}

		//-----------------------------------------------

		private void raiseOnTotalsChange() {
			if (OnTotalsChange != null)
				OnTotalsChange();
		}

		//-----------------------------------------------

		private void recalcTotalsIfNeeded() {
			if (m_needRecalcTotals)
				doRecalcTotals();
		}

		private void doRecalcTotals() {
			resetTotals();

			foreach (CFEvent anEvent in m_Events)
				addToTotal(anEvent);

			this.m_needRecalcTotals = false;
		}

		private void resetTotals() {
			m_TotalIncome = m_TotalExpenditure = 0.0;
		}

		private void addToTotal(CFEvent ev) {
			if (ev.Direction == CFDirection.Income)
				m_TotalIncome += ev.EffectiveAmount;
			else
				m_TotalExpenditure += -ev.EffectiveAmount;
		}

		private void subFromTotal(CFEvent ev) {
			// Mirror of addToTotal; the double minus takes back the negated expense amount.
			if (ev.Direction == CFDirection.Income)
				m_TotalIncome -= ev.EffectiveAmount;
			else
				m_TotalExpenditure -= - ev.EffectiveAmount;
		}

		//-----------------------------------------------

		private void update() {
			// Full rebuild: keeps the order of m_AllEvents and computes totals in the same pass,
			// so no later recalc is needed.
			m_Events.Clear();
			resetTotals();

			foreach (CFEvent anEvent in m_AllEvents)
				if (m_Filter.Check(anEvent)) {
					m_Events.Add(anEvent);
					addToTotal(anEvent);
				}

			this.m_needRecalcTotals = false;
			raiseOnTotalsChange();
		}

		private void shrink() {
			// Walks backward so removing an item does not shift the ones not yet checked.
			for (Int32 i = m_Events.Count-1; i >= 0; i--) {
				CFEvent ev = m_Events[i];
				if (!m_Filter.Check(ev)) {
					m_Events.Remove(ev);
					subFromTotal(ev);
				}
			}
			// The flag is not touched here, because the totals were adjusted one event at a time.
			raiseOnTotalsChange();
		}

		/// <summary>
		/// Merge in one pass: this relies on m_Events being a subsequence of m_AllEvents in the
		/// same order.
		/// </summary>
		private void expand() {
			// With nothing shown there is no position to merge against, so a full rebuild does the
			// job.
			if (m_Events.Count == 0) {
				this.update();
				return;
			}

			Int32 ourIndex = 0;
			CFEvent ourEvent = m_Events[ourIndex];

			foreach (CFEvent anEvent in m_AllEvents) {
				if (anEvent == ourEvent) {
					// ours old one, move index
					ourIndex++;
					if (ourIndex < m_Events.Count) {
						ourEvent = m_Events[ourIndex];
					} else {
						// Null means every old event was passed; the rest that pass the filter are
						// appended at the end.
						ourEvent = null;
					}
				} else {
					// a possibly new one
					if (m_Filter.Check(anEvent)) {
						// is a new one, because it's not in the list
						m_Events.Insert(ourIndex, anEvent);
						addToTotal(anEvent);
						ourIndex++;
					}
				}
			}

			raiseOnTotalsChange();
		}

		/// <summary> Put an event into the sorted list of events. </summary>
		/// <param name="allEventsIndex"> Index of the inserted events
		///   in the list of all upper-level events. </param>
		public void AddEvent(CFEvent i_event, int allEventsIndex) {
			// ignore the events they do not add in the filter
			if (!Filter.Check(i_event))
				return; // ignore

			// find the event right after the new event:
			int indexOfNext = allEventsIndex+1;
			// Finds the next event in the master list that passes the filter, so the new one lands
			// right before it.
			while (indexOfNext < m_AllEvents.Count
					&& !Filter.Check(m_AllEvents[indexOfNext])) {
				indexOfNext++;
			}

			// When no later event qualifies, the new one goes at the end of the filtered list.
			int indexOfNextInFilter = indexOfNext < m_AllEvents.Count
					? m_Events.IndexOf(m_AllEvents[indexOfNext])
					: m_Events.Count;

			// Guards against a second insert when this event is already right before its
			// successor.
			if (indexOfNextInFilter > 0
					&& m_Events[indexOfNextInFilter-1] == i_event)
				return; // do not insert the event twise

			m_Events.Insert(indexOfNextInFilter, i_event);
			addToTotal(i_event);
			raiseOnTotalsChange();
		}

		/// <summary> Remove an event from the sorted list of events. </summary>
		public void RemoveEvent(CFEvent i_event) {
			if (!m_Events.Contains(i_event))
				return;

			m_Events.Remove(i_event);
			subFromTotal(i_event);
			raiseOnTotalsChange();
		}

		/// <summary> Reorder events, to accomplish "move event forward",
		/// given that our event is before the next event in date order. </summary>
		/// <param name="i_nextEvent"> The event that must be after i_event
		/// in the ordered for swap to happen. </param>
		/// <returns> The new location of i_event. </returns>
		public int MoveEventForward(CFEvent i_event, CFEvent i_nextEvent) {
			int index = m_Events.IndexOf(i_event);

			// Swaps only when i_nextEvent really is the next one shown; otherwise the position is
			// returned unchanged, or -1 if the event is not shown.
			if (index >= 0 && index < m_Events.Count-1
					&& m_Events[index+1] == i_nextEvent) {
				m_Events[index] = m_Events[index+1];
				m_Events[index+1] = i_event;
				return index+1;
			}

			return index;
		}

		/// <summary> Reorder events, to accomplish "move event backward",
		/// given that our event is after the previous event in date order. </summary>
		/// <param name="i_prevEvent"> The event that must be before i_event
		/// in the ordered for swap to happen. </param>
		/// <returns> The new location of i_event. </returns>
		public int MoveEventBackward(CFEvent i_event, CFEvent i_prevEvent) {
			int index = m_Events.IndexOf(i_event);

			// Same rule as MoveEventForward, applied toward the front.
			if (index > 0 && m_Events[index-1] == i_prevEvent) {
				m_Events[index] = m_Events[index-1];
				m_Events[index-1] = i_event;
				return index-1;
			}

			return index;
		}

		/// <summary> Moves an event to a new (presumably  better)
		///   position in the list. </summary>
		public void MoveEvent(Int32 i_oldIndex, Int32 i_newIndex) {
			bool indicesValid =
				i_oldIndex >= 0 && i_newIndex >= 0
				&& i_oldIndex != i_newIndex;
			if (! indicesValid)
				return; // nothing to do

			// Both indices must be in range, so the list never grows or loses an item here.
			if (i_oldIndex >= this.ShownEvents
				|| i_newIndex >= this.ShownEvents)
				return; // nothing to do

			// Totals do not change, because the same events are only reordered.
			CFEvent item = this.Events[i_oldIndex];
			this.m_Events.RemoveAt(i_oldIndex);
			this.m_Events.Insert(i_newIndex, item);
		}
	} // end of class CFFilteredEventList
} // end of namespace
