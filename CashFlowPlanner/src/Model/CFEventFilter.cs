using System;
using System.Collections.Generic;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/// <summary> CFEventFilter decides which events are shown (or counted in
	///   the stats): a date range, a least amount, a search text, the income
	///   and expense types with a flag per direction, the tags, and whether
	///   balance adjustments pass. <br/>
	///   Switched off, it lets every event pass. <br/>
	///   After a change it tells the filtered lists how to follow:
	///   OnShrink (fewer events can pass), OnExpand (more can pass) or
	///   OnUpdate (anything may have changed); OnChange follows every change. <br/>
	///   The setters are called by name through the editor (undo), so the
	///   property names and types must stay as they are. </summary>
	[Serializable]
	public class CFEventFilter : SimpleOnChangeRaiser {

		// Protected members -----------------------------

		private Boolean m_IsOn = false;

		/// <summary> EmptyDate: no lower bound. </summary>
		private DateTime m_From = DateUtil.EmptyDate;

		/// <summary> EmptyDate: no upper bound. </summary>
		private DateTime m_To = DateUtil.EmptyDate;

		/// <summary> The least amount (without sign) an event must have. </summary>
		private Int32 m_MinAmount = 0;

		private String m_SearchText = "";

		private Boolean m_IncludeAdjusters = true;

		private Boolean m_IncludeIncome = true;

		private Boolean m_IncludeExpense = true;

		/// <summary> Selected types, by name; null until the filter is bound
		///   to the plan's types, which then selects them all. </summary>
		private Dictionary<String, CFEventType> m_SelIncomeTypes;

		private Dictionary<String, CFEventType> m_SelExpenseTypes;

		private TagFilter m_Tags = new TagFilter();

		/// <summary> The plan's types. </summary>
		private CFEventTypeList m_EventTypeList;

		/// <summary> The tag filter got the plan's tags since it was read. </summary>
		[NonSerialized]
		private Boolean m_TagsBound = false;

		/// <summary> Set while several changes make one (CopyFrom). </summary>
		[NonSerialized]
		private Boolean m_Suspended = false;

		// Public methods --------------------------------

		public CFEventFilter() {
		}

		/// <summary> Fewer events than before can pass. </summary>
		[field: NonSerialized]
		public event SimpleHandler OnShrink;

		/// <summary> More events than before can pass. </summary>
		[field: NonSerialized]
		public event SimpleHandler OnExpand;

		/// <summary> The filter must be applied anew. </summary>
		[field: NonSerialized]
		public event SimpleHandler OnUpdate;

		//--- Properties

		public Boolean IsOn {
			get {
				return m_IsOn;
			}
			set {
				if (m_IsOn == value)
					return;
				m_IsOn = value;
				if (m_Suspended)
					return;
				// Switching on can only hide events, switching off shows them all.
				if (m_IsOn) {
					if (OnShrink != null)
						OnShrink();
				}
				else {
					if (OnExpand != null)
						OnExpand();
				}
				raiseSomeChange();
			}
		}

		/// <summary> The first date that passes; EmptyDate for no bound. </summary>
		public DateTime From {
			get {
				return m_From;
			}
			set {
				if (m_From == value)
					return;
				// EmptyDate is the least date, so a later From is stricter.
				bool stricter = value > m_From;
				m_From = value;
				raiseChange(stricter ? Change.Shrink : Change.Expand);
			}
		}

		/// <summary> The last date that passes; EmptyDate for no bound. </summary>
		public DateTime To {
			get {
				return m_To;
			}
			set {
				if (m_To == value)
					return;
				bool stricter = upperBound(value) < upperBound(m_To);
				m_To = value;
				raiseChange(stricter ? Change.Shrink : Change.Expand);
			}
		}

		public Int32 MinAmount {
			get {
				return m_MinAmount;
			}
			set {
				if (m_MinAmount == value)
					return;
				bool stricter = value > m_MinAmount;
				m_MinAmount = value;
				raiseChange(stricter ? Change.Shrink : Change.Expand);
			}
		}

		/// <summary> A text that the description, type or tags must contain
		///   (any case); empty for none. </summary>
		public String SearchText {
			get {
				return m_SearchText;
			}
			set {
				String text = value ?? "";
				if (m_SearchText == text)
					return;
				String oldText = m_SearchText;
				m_SearchText = text;
				// e.g. "foo" to "food" can only hide events, "food" to "foo" only show more
				if (text.IndexOf(oldText, StringComparison.OrdinalIgnoreCase) >= 0)
					raiseChange(Change.Shrink);
				else if (oldText.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
					raiseChange(Change.Expand);
				else
					raiseChange(Change.Update);
			}
		}

		/// <summary> Whether balance adjustments pass. </summary>
		public Boolean IncludeAdjusters {
			get {
				return m_IncludeAdjusters;
			}
			set {
				if (m_IncludeAdjusters == value)
					return;
				m_IncludeAdjusters = value;
				raiseChange(value ? Change.Expand : Change.Shrink);
			}
		}

		/// <summary> The tags that pass; its AllTags are the plan's tags. </summary>
		public TagFilter Tags {
			get {
				return m_Tags;
			}
		}

		/// <summary> The plan's income and expense types. </summary>
		public CFEventTypeList EventTypeList {
			get {
				return m_EventTypeList;
			}
		}

		//--- Event types

		/// <summary> Whether events of the direction can pass at all. </summary>
		public Boolean GetInclude(CFDirection i_dir) {
			return i_dir == CFDirection.Income ? m_IncludeIncome : m_IncludeExpense;
		}

		public void SetInclude(CFDirection i_dir, Boolean i_include) {
			if (GetInclude(i_dir) == i_include)
				return;
			if (i_dir == CFDirection.Income)
				m_IncludeIncome = i_include;
			else
				m_IncludeExpense = i_include;
			raiseChange(i_include ? Change.Expand : Change.Shrink);
		}

		/// <summary> The selected types of a direction, keyed by name. </summary>
		public Dictionary<String, CFEventType> SelEventTypes(CFDirection i_dir) {
			if (m_SelIncomeTypes == null)
				m_SelIncomeTypes = new Dictionary<String, CFEventType>();
			if (m_SelExpenseTypes == null)
				m_SelExpenseTypes = new Dictionary<String, CFEventType>();

			Dictionary<String, CFEventType> sel = i_dir == CFDirection.Income
					? m_SelIncomeTypes : m_SelExpenseTypes;
			rekeyRenamedTypes(sel);
			return sel;
		}

		/// <summary> Selects a type. </summary>
		public void AddEventType(CFDirection i_dir, CFEventType i_etype) {
			CFEventType selected;
			// A type already selected leaves the selection as it is, so the type tree can check
			// its nodes while it goes through the selection.
			if (i_etype == null || SelEventTypes(i_dir).TryGetValue(i_etype.Name, out selected) && selected == i_etype)
				return;
			SelEventTypes(i_dir)[i_etype.Name] = i_etype;
			raiseChange(Change.Expand);
		}

		/// <summary> Unselects the type of the given name. </summary>
		public void RemoveEventType(CFDirection i_dir, String i_typeName) {
			if (SelEventTypes(i_dir).Remove(i_typeName ?? ""))
				raiseChange(Change.Shrink);
		}

		/// <summary> Selects all types of the direction. </summary>
		public void AddAllEventTypes(CFDirection i_dir) {
			Dictionary<String, CFEventType> sel = SelEventTypes(i_dir);
			if (m_EventTypeList != null) {
				foreach (CFEventType etype in m_EventTypeList.EventTypes(i_dir))
					sel[etype.Name] = etype;
			}
			raiseChange(Change.Expand);
		}

		//--- Checking events

		/// <summary> TRUE if the event passes (always, while the filter is off). </summary>
		public Boolean Check(CFEvent i_event) {
			if (!m_IsOn)
				return true;
			if (i_event == null)
				return false;

			DateTime day = i_event.Date.Date;
			if (m_From != DateUtil.EmptyDate && day < m_From.Date)
				return false;
			if (m_To != DateUtil.EmptyDate && day > m_To.Date)
				return false;

			if (i_event is CFBalanceAdjuster) {
				// an adjustment has no type, tags or amount of its own to filter by
				if (!m_IncludeAdjusters)
					return false;
			}
			else {
				if (Math.Abs(i_event.AmountDouble) < m_MinAmount)
					return false;
				if (!checkType(i_event))
					return false;
				if (!m_Tags.ContainsAny(i_event.Tags))
					return false;
			}

			return checkText(i_event);
		}

		/// <summary> An event in the filtered list has changed: while the filter
		///   is on, it may now pass or not, so the list is applied anew. </summary>
		public void HandleEventChange(CFEvent i_event) {
			if (m_IsOn && !m_Suspended) {
				if (OnUpdate != null)
					OnUpdate();
			}
		}

		//--- Copy

		/// <summary> Takes all settings of the other filter. </summary>
		public void CopyFrom(CFEventFilter other) {
			if (other == null || other == this)
				return;

			m_Suspended = true;
			try {
				IsOn = other.m_IsOn;
				m_From = other.m_From;
				m_To = other.m_To;
				m_MinAmount = other.m_MinAmount;
				m_SearchText = other.m_SearchText;
				m_IncludeAdjusters = other.m_IncludeAdjusters;
				m_IncludeIncome = other.m_IncludeIncome;
				m_IncludeExpense = other.m_IncludeExpense;
				copyTypes(SelEventTypes(CFDirection.Income), other.SelEventTypes(CFDirection.Income));
				copyTypes(SelEventTypes(CFDirection.Expense), other.SelEventTypes(CFDirection.Expense));
				copyTags(other.m_Tags);
			}
			finally {
				m_Suspended = false;
			}
			if (OnUpdate != null)
				OnUpdate();
			raiseSomeChange();
		}

		//--- Plan

		/// <summary> Connects the filter to the plan's types and tags (after
		///   creating or reading the plan).  A filter with no type selection
		///   yet selects all types. </summary>
		internal void BindToPlan(CFEventTypeList i_typeList, TagSet i_allTags) {
			if (m_EventTypeList != null) {
				m_EventTypeList.OnDeleteEventType -= eventTypeList_OnDeleteEventType;
				m_EventTypeList.OnAddEventType -= eventTypeList_OnAddEventType;
			}
			m_EventTypeList = i_typeList;
			m_EventTypeList.OnDeleteEventType += eventTypeList_OnDeleteEventType;
			m_EventTypeList.OnAddEventType += eventTypeList_OnAddEventType;

			if (m_SelIncomeTypes == null || m_SelExpenseTypes == null) {
				m_Suspended = true;
				try {
					AddAllEventTypes(CFDirection.Income);
					AddAllEventTypes(CFDirection.Expense);
				}
				finally {
					m_Suspended = false;
				}
			}

			if (m_Tags == null)
				m_Tags = new TagFilter();
			// TagFilter subscribes to its AllTags on each assignment, so only once.
			if (!m_TagsBound || m_Tags.AllTags != i_allTags) {
				m_Tags.AllTags = i_allTags;
				m_TagsBound = true;
			}
			m_Tags.OnAddTag -= tags_OnAddTag;
			m_Tags.OnAddTag += tags_OnAddTag;
			m_Tags.OnRemoveTag -= tags_OnRemoveTag;
			m_Tags.OnRemoveTag += tags_OnRemoveTag;
		}

		//--- Private

		private enum Change { Shrink, Expand, Update };

		private void raiseChange(Change i_change) {
			if (m_Suspended)
				return;
			// While off, every event passes whatever the settings are.
			if (m_IsOn) {
				SimpleHandler handler = i_change == Change.Shrink ? OnShrink
						: i_change == Change.Expand ? OnExpand : OnUpdate;
				if (handler != null)
					handler();
			}
			raiseSomeChange();
		}

		private static DateTime upperBound(DateTime i_to) {
			return i_to == DateUtil.EmptyDate ? DateTime.MaxValue : i_to;
		}

		private Boolean checkType(CFEvent i_event) {
			CFDirection dir = i_event.Direction;
			if (dir != CFDirection.Income && dir != CFDirection.Expense)
				return true;
			if (!GetInclude(dir))
				return false;
			// an event without type cannot be told apart by type
			if (i_event.EventType == null)
				return true;
			return SelEventTypes(dir).ContainsValue(i_event.EventType);
		}

		private Boolean checkText(CFEvent i_event) {
			if (m_SearchText == "")
				return true;
			return contains(i_event.Description)
				|| contains(i_event.EventTypeName)
				|| contains(i_event.TagsStr);
		}

		private Boolean contains(String i_text) {
			return i_text != null
				&& i_text.IndexOf(m_SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary> A selected type that got a new name is keyed by it again. </summary>
		private static void rekeyRenamedTypes(Dictionary<String, CFEventType> sel) {
			List<String> staleKeys = null;
			foreach (KeyValuePair<String, CFEventType> pair in sel) {
				if (pair.Value != null && pair.Key != pair.Value.Name) {
					if (staleKeys == null)
						staleKeys = new List<String>();
					staleKeys.Add(pair.Key);
				}
			}
			if (staleKeys == null)
				return;
			foreach (String key in staleKeys) {
				CFEventType etype = sel[key];
				sel.Remove(key);
				sel[etype.Name] = etype;
			}
		}

		private static void copyTypes(Dictionary<String, CFEventType> o_sel,
					Dictionary<String, CFEventType> i_other) {
			o_sel.Clear();
			foreach (KeyValuePair<String, CFEventType> pair in i_other)
				o_sel[pair.Key] = pair.Value;
		}

		/// <summary> Takes the other tag filter's selection and flags; both
		///   share the plan's tags, which stay as they are. </summary>
		private void copyTags(TagFilter other) {
			if (other != null && other != m_Tags)
				m_Tags.CopyFrom(other);
		}

		/// <summary> A side that had all its types selected selects the new
		///   one too, as the filter's type tree shows it. </summary>
		private void eventTypeList_OnAddEventType(CFDirection i_dir, CFEventType i_etype) {
			if (SelEventTypes(i_dir).Count >= m_EventTypeList.EventTypes(i_dir).Count - 1)
				AddEventType(i_dir, i_etype);
		}

		private void eventTypeList_OnDeleteEventType(CFDirection i_dir, CFEventType i_etype) {
			Dictionary<String, CFEventType> sel = SelEventTypes(i_dir);
			String key = null;
			foreach (KeyValuePair<String, CFEventType> pair in sel) {
				if (pair.Value == i_etype) {
					key = pair.Key;
					break;
				}
			}
			if (key != null)
				sel.Remove(key);
		}

		private void tags_OnAddTag(String i_tag) {
			raiseChange(Change.Expand);
		}

		private void tags_OnRemoveTag(String i_tag) {
			raiseChange(Change.Shrink);
		}
	} // end of class CFEventFilter

} // end of namespace
