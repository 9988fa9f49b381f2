using System;

namespace CashFlowPlanner.Model {

	/// <summary> This class contains special event types that are
	/// referenced in the code.  The local language in which
	/// the program is run is used to initialize the event types. </summary>
	[Serializable]
	public class CFSpecialEventTypes {
		/// <summary>
		/// Any direction other than Income gets the expense placeholder.
		/// </summary>
		public CFEventType GetUnknownType(CFDirection i_dir) {
			if (i_dir == CFDirection.Income)
				return m_unknownIncome;
			else
				return m_unknownExpense;
		}
		/// <summary>
		/// The text comes from the resources at construction time, so its language follows the
		/// culture active then.
		/// </summary>
		private CFEventType m_unknownIncome = new CFEventType(
				Utils.Res.Str(CultResources.STR_UnknownIncome));
		private CFEventType m_unknownExpense = new CFEventType(
				Utils.Res.Str(CultResources.STR_UnknownExpense));
	} // end of class CFSpecialEventTypes


} // end of namespace
