using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace CashFlowPlanner.Model {

	/// <summary> CFEventTypeList contains the lists of income and
	///   expense event types.  Only from within this class, one can
	///   add, remove, or move an event type, so the alphabetically
	///   sorted copies are kept in sync. </summary>
	[Serializable]
	public class CFEventTypeList : SimpleOnChangeRaiser {

		// Protected members -----------------------------

		/// <summary> All income types, in specified order.</summary>
		[NonSerialized]
		private List<CFEventType> m_IncomeTypesToDisplay;

		/// <summary> All expense types, in specified order.</summary>
		[NonSerialized]
		private List<CFEventType> m_ExpenseTypesToDisplay;

		/// <summary>
		/// Shared by all instances; Split treats each ';' as a separator, and empty pieces are
		/// dropped by the caller.
		/// </summary>
		[NonSerialized]
		private static char[] s_Delimiters = new char[] { ';' };

		/// <summary>
		/// Serialized, and the source of truth; the sorted copies and the display lists are rebuilt
		/// from it after loading.
		/// </summary>
		private BindingList<CFEventType> m_IncomeEventTypes
			= new BindingList<CFEventType>();

		private BindingList<CFEventType> m_ExpenseEventTypes
			= new BindingList<CFEventType>();

		/// <summary>All incomer types, sorted alphabetically.</summary>
		[NonSerialized]
		private SortedList<string, CFEventType> m_IncomeEventTypesSortedA
			= new SortedList<string, CFEventType>();

		/// <summary>All expense types, sorted alphabetically.</summary>
		[NonSerialized]
		private SortedList<string, CFEventType> m_ExpenseEventTypesSortedA
			= new SortedList<string, CFEventType>();

		/// <summary>This empty type means that no type is chosen.</summary>
		[NonSerialized]
		private static CFEventType sm_EmptyType = new CFEventType("");

		/// <summary>This item is displayed and causes asking
		/// user to enter name for a new event type.</summary>
		[NonSerialized]
		private static CFEventType sm_AddNewEventType = new CFEventType(Utils.Res.Str(CultResources.STR_NewEventTypeItem));

		// Public methods --------------------------------

		/// <summary> Ctor to call to create an empty list. </summary>
		public CFEventTypeList() {
			// Runs on the fields the initializers created, so a new list always starts with the
			// localized default types, not empty.
			InitAsDefault();
		}

		/// <summary>
		/// Read on every access, so a settings change switches the order at once without rebuilding
		/// anything.
		/// </summary>
		private Boolean isSorted() {
			return CashFlowPlanner.App.CYRIDORApplication.TheInstance
					.Settings.EventTypesOrderBy == CashFlowPlanner.App.OrderByConsts.Alpha;
		}

		/// <summary>
		/// Keys are type names, so two types with the same name in one direction make
		/// SortedList.Add throw here.
		/// </summary>
		private void refillIncomeEventTypesSortedA() {
			// The field is null after deserialization, since it is not serialized and field
			// initializers do not run then.
			if (m_IncomeEventTypesSortedA == null)
				m_IncomeEventTypesSortedA = new SortedList<string, CFEventType>();
			else if (m_IncomeEventTypesSortedA.Count != 0)
				m_IncomeEventTypesSortedA.Clear();

			foreach (CFEventType aType in m_IncomeEventTypes)
				m_IncomeEventTypesSortedA.Add(aType.Name, aType);
		}


		private void refillExpenseEventTypesSortedA() {
			if (m_ExpenseEventTypesSortedA == null)
				m_ExpenseEventTypesSortedA = new SortedList<string, CFEventType>();
			else if (m_ExpenseEventTypesSortedA.Count != 0)
				m_ExpenseEventTypesSortedA.Clear();

			foreach (CFEventType aType in m_ExpenseEventTypes)
				m_ExpenseEventTypesSortedA.Add(aType.Name, aType);
		}

		/// <summary>
		/// The sorted copy is refilled on each read, so it is keyed by the types' current names
		/// after a rename, at little cost.
		/// </summary>
		private IList<CFEventType> getIncomeEventTypesSortedA() {
			refillIncomeEventTypesSortedA();
			// Values is a read-only view of the sorted list, so callers cannot add or remove
			// through it.
			return m_IncomeEventTypesSortedA.Values;
		}

		private IList<CFEventType> getExpenseEventTypesSortedA() {
			refillExpenseEventTypesSortedA();
			return m_ExpenseEventTypesSortedA.Values;
		}

		/// <summary> Returns the entire list of all income event types.
		///   The order is as preset, or alphabetical if so configured.</summary>
		public IList<CFEventType> IncomeEventTypes {
			get {
				// In sorted mode callers get the read-only sorted view; in preset order they get
				// the live BindingList itself.
				return isSorted() ? getIncomeEventTypesSortedA()
						: m_IncomeEventTypes;
			}
		}

		/// <summary> Returns the entire list of all expense event types.
		///   The order is as preset, or alphabetical if so configured.</summary>
		public IList<CFEventType> ExpenseEventTypes {
			get {
				return isSorted() ? getExpenseEventTypesSortedA()
						: m_ExpenseEventTypes;
			}
		}

		public IList<CFEventType> EventTypes(CFDirection i_dir) {
			return i_dir == CFDirection.Income ? IncomeEventTypes
					: ExpenseEventTypes;
		}

		/// <summary> Rebind things after deserialization. </summary>
		public void RebindToContents() {
			BindingListUtil.Rebind<CFEventType>(ref m_IncomeEventTypes);
			BindingListUtil.Rebind<CFEventType>(ref m_ExpenseEventTypes);
			refillIncomeEventTypesSortedA();
			refillExpenseEventTypesSortedA();

			foreach (CFEventType aType in m_IncomeEventTypes)
				aType.PropertyChanged +=
						new PropertyChangedEventHandler(
						aType_PropertyChanged);

			foreach (CFEventType aType in m_ExpenseEventTypes)
				aType.PropertyChanged +=
						new PropertyChangedEventHandler(
						aType_PropertyChanged);
		}

		private void aType_PropertyChanged(Object sender,
					PropertyChangedEventArgs e) {
			raiseSomeChange();
		}

		//------------------------------------------

		/// <summary> Returns event type by i_name.
		/// Returns null if there's no such type. </summary>
		public CFEventType FindEventType(CFDirection i_dir, String i_name) {
			IList<CFEventType> list = EventTypes(i_dir);
			return findTypeByName(list, i_name);
		}

		/// <summary> This event is fired when a new event type is added
		/// to the list. </summary>
		[field:NonSerialized]
		public event EventTypeListHandler OnAddEventType;

		/// <summary> This event is fired when an event type is removed
		/// from the list. </summary>
		[field:NonSerialized]
		public event EventTypeListHandler OnDeleteEventType;

		/// <summary> Appends an event type. </summary>
		internal int AddEventType(CFDirection i_dir, CFEventType i_etype) {
			// Fetched before the add so that, in sorted mode, the index below is read from the
			// same live view after insertion.
			IList<CFEventType> list = EventTypes(i_dir);
			if (i_dir == CFDirection.Income) {
				// Makes sure the sorted copy is filled before adding to it, so the new entry is
				// not the only one it holds.
				getIncomeEventTypesSortedA();
				// Added to the sorted copy first, so a duplicate name throws before the
				// preset-order list changes.
				m_IncomeEventTypesSortedA.Add(i_etype.Name, i_etype);
				m_IncomeEventTypes.Add(i_etype);
			} else {
				getExpenseEventTypesSortedA();
				m_ExpenseEventTypesSortedA.Add(i_etype.Name, i_etype);
				m_ExpenseEventTypes.Add(i_etype);
			}
			raiseSomeChange();

			if (OnAddEventType != null)
				OnAddEventType(i_dir, i_etype);

			// Example: sorted types "Food", "Rent" plus new "Car" gives index 0; in preset order
			// it is always the last slot.
			return isSorted() ? list.IndexOf(i_etype) : list.Count-1;
		}

		/// <summary> Removes an event type. </summary>
		internal void DeleteEventType(CFDirection i_dir, CFEventType i_etype) {
			if (i_dir == CFDirection.Income) {
				// Fills the sorted copy first, so removal by name works on a complete copy.
				getIncomeEventTypesSortedA();
				m_IncomeEventTypesSortedA.Remove(i_etype.Name);
				m_IncomeEventTypes.Remove(i_etype);
			} else {
				getExpenseEventTypesSortedA();
				m_ExpenseEventTypesSortedA.Remove(i_etype.Name);
				m_ExpenseEventTypes.Remove(i_etype);
			}
			raiseSomeChange();

			if (OnDeleteEventType != null)
				OnDeleteEventType(i_dir, i_etype);
		}

		/// <summary> Handler for events fired when an event type is added
		/// to or removed from the list. </summary>
		public delegate void EventTypeListHandler(CFDirection i_dir,
				CFEventType i_etype);

		/// <summary> Handler for events fired when an event type is moved
		/// to a new position in the list. </summary>
		public delegate void MoveEventTypeHandler(CFDirection i_dir,
				Int32 i_oldIndex, Int32 i_newIndex);

		/// <summary> This event is fired when an event type is moved
		///   to a new position in the list. </summary>
		[field:NonSerialized]
		public event MoveEventTypeHandler OnMoveEventType;

		/// <summary> Moves an event type to a new (presumably  better)
		///   position in the list. </summary>
		/// <returns> TRUE iff the list has indeed changed </returns>
		internal Boolean MoveEventType(CFDirection i_dir,
					Int32 i_oldIndex, Int32 i_newIndex) {

			// Moving is refused while sorting is on, because the sorted view is read-only and its
			// order comes from names.
			bool canMove =
					i_oldIndex >= 0 && i_newIndex >= 0
					&& i_oldIndex != i_newIndex
					&& !isSorted();
			if (!canMove)
				return false; // nothing to do

			IList<CFEventType> list = EventTypes(i_dir);
			// Only the new index is checked against Count here; an old index past the end makes
			// the indexer below throw.
			if (i_newIndex >= list.Count)
				return false;

			CFEventType item = list[i_oldIndex];
			// In preset order this edits the BindingList directly; the sorted copy keeps its name
			// order and needs no change.
			list.RemoveAt(i_oldIndex);
			list.Insert(i_newIndex, item);
			raiseSomeChange();

			if (OnMoveEventType != null)
				OnMoveEventType(i_dir, i_oldIndex, i_newIndex);

			return true;
		}

		/// <summary> Initializes list of event types as default.
		/// If language changes with active options according the language
		/// of old types then new list should be initialized as default. </summary>
		public void InitAsDefault() {
			// Clears and refills the preset lists only; the sorted copies are not rebuilt here.
			parseTypesFromString(Utils.Res.Str(CultResources.STR_DefaultIncomeTypes),
					m_IncomeEventTypes, CFDirection.Income);
			parseTypesFromString(Utils.Res.Str(CultResources.STR_DefaultExpenseTypes),
					m_ExpenseEventTypes, CFDirection.Expense);
		}

		private static void parseTypesFromString(String sInput,
					IList<CFEventType> output, CFDirection direc) {
			// reset:
			output.Clear();
			// Example: "Salary; Bonus;;" gives two types, "Salary" and "Bonus"; empty entries are
			// dropped and the rest are trimmed.
			String[] words = sInput.Split(s_Delimiters,
					StringSplitOptions.RemoveEmptyEntries);
			foreach (String aWord in words) {
				CFEventType t = new CFEventType(aWord.Trim());
				output.Add(t);
			}
		}

		private static CFEventType findTypeByName(IList<CFEventType> typeList,
					String i_name) {
			CFEventType foundET = null;
			for (int i = 0; i < typeList.Count; i++) {
				if (typeList[i].Name == i_name) {
					foundET = typeList[i];
					break;
				}
			}
			return foundET;
		}

		/// <summary>
		/// Names are matched exactly; a miss adds a new type and raises the add event as a side
		/// effect.
		/// </summary>
		public CFEventType GetOrCreateType(CFDirection i_dir, String i_name) {
			IList<CFEventType> list = EventTypes(i_dir);
			CFEventType et = findTypeByName(list, i_name);

			if (et == null) {
				et = new CFEventType(i_name);
				AddEventType(i_dir, et);
			}

			return et;
		}

		//--------------------------------

		/// <summary> Returns the appropriate value of the 'Add event type'
		/// event type that must be displayed always and handled specially.
		/// Used for combo box in details view. </summary>
		public static CFEventType AddNewEventType {
			get {
				return sm_AddNewEventType;
			}
		}

		public List<CFEventType> IncomeTypesToDisplay {
			get {
				return getTypesToDisplay(CFDirection.Income);
			}
		}

		public List<CFEventType> ExpenseTypesToDisplay {
			get {
				return getTypesToDisplay(CFDirection.Expense);
			}
		}

		/// <summary> Returns event types of the given direction to display
		/// in the list.  The first one is the empty type and the last one
		/// is an 'Add event type' event type. </summary>
		private List<CFEventType> getTypesToDisplay(CFDirection i_dir) {
			// The cache lists are not serialized, so they may be null after loading.
			if (m_IncomeTypesToDisplay == null)
				m_IncomeTypesToDisplay = new List<CFEventType>();
			if (m_ExpenseTypesToDisplay == null)
				m_ExpenseTypesToDisplay = new List<CFEventType>();

			List<CFEventType> output = (i_dir == CFDirection.Income
					? m_IncomeTypesToDisplay : m_ExpenseTypesToDisplay);

			// Each call clears and returns the same cached list instance, so an earlier result
			// changes under any holder.
			output.Clear();
			output.AddRange(EventTypes(i_dir));
			output.Add(sm_AddNewEventType);
			// add the first empty event type, meaning 'nothing':
			output.Insert(0, sm_EmptyType);
			return output;
		}

		/// <summary> Accessed from testing class to simulate oddities
		/// in the code (that become more likely after the loading/saving
		/// file). </summary>
		public void RaiseChange() {
			raiseSomeChange();
		}
	} // end of class CFEventTypeList


} // end of namespace
