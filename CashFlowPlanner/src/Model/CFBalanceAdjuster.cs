using System;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/// <summary> CFBalanceAdjuster is an event that sets the account balance
	///   to a given value (e.g. what the bank statement says). <br/>
	///   Its balance is the given value; its amount and direction are what
	///   it takes to get there from the balance before it, and are set
	///   by the ledger whenever the balances are recalculated. </summary>
	[Serializable]
	public class CFBalanceAdjuster : CFEvent {

		public CFBalanceAdjuster() {
		}

		/// <summary> The balance this event sets (BalanceDouble). </summary>
		protected override void setBalance(double i_balance) {
			if (m_Balance == i_balance)
				return;
			m_Balance = i_balance;
			// A new target balance changes this event's amount and every later balance.
			onAmountChanged();
			notifyBalanceChanged();
		}

		/// <summary> Keeps the balance and derives the amount from the balance
		///   before: e.g. 1000 before and 800 set gives an expense of 200. </summary>
		internal override bool recalcBalance(ref double io_balance) {
			double diff = m_Balance - io_balance;
			double amount = Math.Abs(diff);
			CFDirection direction = diff < 0 ? CFDirection.Expense : CFDirection.Income;
			bool changed = amount != m_Amount || direction != m_Direction;
			m_Amount = amount;
			m_Direction = direction;
			io_balance = m_Balance;
			return changed;
		}

		internal override void notifyBalanceChanged() {
			base.notifyBalanceChanged();
			notifyPropertyChanged("AmountDisplayString");
		}

		/// <summary> Shown in the income/expense column and written on export,
		///   so an import recognises the row as an adjustment. </summary>
		protected override String directionName {
			get {
				return Res.Str(CultResources.STR_Adjustment);
			}
		}

		/// <summary> Any balance can be set; amount, direction and type are
		///   not entered for an adjustment. </summary>
		public override bool CheckCorrectness(ref String io_errMsg) {
			return true;
		}

		/// <summary> Copies the data and, from another adjuster, the balance it sets. </summary>
		public override void CopyDataFrom(CFEventData otherData) {
			if (otherData == null || this == otherData)
				return;
			base.CopyDataFrom(otherData);
			CFBalanceAdjuster other = otherData as CFBalanceAdjuster;
			if (other != null)
				BalanceDouble = other.m_Balance;
		}
	} // end of class CFBalanceAdjuster

} // end of namespace
