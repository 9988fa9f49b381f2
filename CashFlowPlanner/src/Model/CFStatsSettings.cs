using System;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/** <summary> This class holds settings (about the filter) for the stats screen,
	 * that are constant to the saved document, but changeable to the user. </summary> */
	[Serializable]
	public class CFStatsSettings : SimpleOnChangeRaiser {

		/// <summary> This filter is basically an interface
		/// that hides whether bounds are taken separately
		/// or stated by the filter. </summary>
		protected CFEventFilter m_Filter;

		/// <summary> The first valid date. </summary>
		private DateTime m_From = DateUtil.EmptyDate;

		/// <summary> The last valid date. </summary>
		private DateTime m_To = DateUtil.EmptyDate;

		/// <summary> Dummy ctor. </summary>
		public CFStatsSettings() {
		}

		public CFStatsSettings(CFEventFilter filter) {
			m_Filter = filter;
		}

		/// <summary> The initial date of the statistics period. </summary>
		public DateTime From {
			get {
				// Reading follows the filter while it is on, and the local fields only while it is
				// off.
				return Filter.IsOn ? Filter.From : m_From;
			}
			set {
				if (Filter.IsOn)
					Filter.From = value;
				else
					m_From = value;
			}
		}

		/// <summary> The final date of the statistics period. </summary>
		public DateTime To {
			get {
				return Filter.IsOn ? Filter.To : m_To;
			}
			set {
				if (Filter.IsOn)
					Filter.To = value;
				else
					m_To = value;
			}
		}

		/// <summary> Connected filter, which is meant for other purposes, but
		/// in practice is a complete substitution for dates. </summary>
		public CFEventFilter Filter {
			get {
				// Lazy creation moves the stored dates into a new filter that is on, then empties
				// the local fields.
				if (m_Filter == null) {
					m_Filter = new CFEventFilter();
					m_Filter.IsOn = true;
					m_Filter.From = m_From;
					m_Filter.To = m_To;
					m_From = DateUtil.EmptyDate;
					m_To = DateUtil.EmptyDate;
					// Hooks the change handler to the newly created filter.
					RebindToContents();
				}
				return m_Filter;
			}
		}

		void handleFilterChange() {
			raiseSomeChange();
		}

		public void RebindToContents() {
			if (m_Filter != null) {
				// Adds a handler each time it is called, so calling it twice for one filter makes
				// changes fire twice.
				m_Filter.OnChange += handleFilterChange;
			}
		}

		/// <summary> How many months are in between date limits. </summary>
		public double NumOfMonths {
			get {
				// Goes through From and To, so this may create the filter through the Filter
				// getter.
				return DateUtil.GetMonthsBetween(this.From, this.To);
			}
		}

		/// <summary> How many weeks are in between date limits. </summary>
		public double NumOfWeeks {
			get {
				return DateUtil.GetWeeksBetween(this.From, this.To);
			}
		}

		/// <summary> How many days are in between date limits. </summary>
		public double NumOfDays {
			get {
				return DateUtil.GetDaysBetween(this.From, this.To);
			}
		}

		/// <summary> Returns true if the event is in range and should be
		/// taken int account by the filter that may be on. </summary>
		public Boolean ShouldIncludeEvent(CFEvent i_event) {
			return Filter.Check(i_event);
		}

		public void CopyFrom(CFStatsSettings other) {
			m_From = other.m_From;
			m_To = other.m_To;
			// Copying the dates still goes through the Filter getter, which may create and switch
			// on a filter on both sides.
			Filter.CopyFrom(other.Filter);
		}

	} // end of class CFStatsSettings

} // end of namespace
