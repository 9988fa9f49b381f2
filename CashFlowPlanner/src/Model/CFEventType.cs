using System;
using System.ComponentModel;

namespace CashFlowPlanner.Model {

	/// <summary> CFEventType is a named type of income or expense
	///   (e.g. "Salary", "Food").  The direction is not stored here:
	///   the type belongs to the income or the expense list of
	///   CFEventTypeList.  Grids bind to Name. </summary>
	[Serializable]
	public class CFEventType : INotifyPropertyChanged, IRebindable {

		// Protected members -----------------------------

		private String m_Name = "";

		// Public methods --------------------------------

		/// <summary> Ctor of a type with an empty name
		///   (the name is given later, e.g. by the type dialog). </summary>
		public CFEventType() {
		}

		public CFEventType(String i_name) {
			m_Name = i_name ?? "";
		}

		/// <summary> Handler for the notice that a type got a new name. </summary>
		public delegate void EventTypeChangedHandler(String i_oldName, CFEventType i_etype);

		/// <summary> Fired after Name has changed; the old name is passed,
		///   so lists keyed by name can find the entry. </summary>
		[field: NonSerialized]
		public event EventTypeChangedHandler EventTypeChanged;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		public String Name {
			get {
				return m_Name;
			}
			set {
				String newName = value ?? "";
				if (m_Name == newName)
					return;

				String oldName = m_Name;
				m_Name = newName;

				if (EventTypeChanged != null)
					EventTypeChanged(oldName, this);
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Name"));
			}
		}

		/// <summary> The name, so combo boxes without a DisplayMember show it. </summary>
		public override String ToString() {
			return m_Name;
		}

		/// <summary> A type stands for its name where a text is wanted,
		///   e.g. <c>box.Text = (string) etype;</c>.  Null gives null. </summary>
		public static explicit operator String(CFEventType i_etype) {
			return i_etype == null ? null : i_etype.m_Name;
		}

		/// <summary> Nothing nested to rebind after deserialization. </summary>
		public void RebindToContents() {
		}
	} // end of class CFEventType

} // end of namespace
