using System;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/// <summary> CFEvent is an event of an account's ledger: a dated income
	///   or expense, with the account balance after it. <br/>
	///   The ledger (CFAccount) keeps the events sorted by date and sets
	///   the balances; an event in a ledger tells its account about every
	///   change of its data (ICFEventListener). <br/>
	///   A transfer is added to its account as an expense and, as a
	///   linked income (the transfer target), to the transfer account. </summary>
	[Serializable]
	public class CFEvent : CFEventData, IEventDisplayData {

		// Protected members -----------------------------

		/// <summary> The account balance after this event. </summary>
		protected double m_Balance = 0.0;

		/// <summary> The recurrent event that created this event, if any. </summary>
		private CFRecurrentBase m_Recurrent;

		/// <summary> True while the event is in the ledger of m_Account. </summary>
		private bool m_IsInLedger = false;

		/// <summary> For a transfer source in a ledger: the income
		///   it makes in the transfer account. </summary>
		private CFEvent m_TransferTarget;

		/// <summary> For a transfer target: the event it mirrors. </summary>
		private CFEvent m_TransferSource;

		// Public methods --------------------------------

		public CFEvent() {
		}

		//--- Balance

		/// <summary> The balance after this event.  Not virtual (see
		///   CFEventData.DirectionName); a subclass overrides setBalance. </summary>
		public double BalanceDouble {
			get {
				return m_Balance;
			}
			set {
				setBalance(value);
			}
		}

		protected virtual void setBalance(double i_balance) {
			m_Balance = i_balance;
		}

		/// <summary> BalanceDouble rounded to a whole number. </summary>
		public Int32 Balance {
			get {
				return (Int32)Math.Round(m_Balance);
			}
		}

		public String BalanceDisplayString {
			get {
				return DecimalHelper.Number2DisplayString(BalanceDouble);
			}
		}

		/// <summary> What the event does to the balance: the signed amount
		///   (negative for expenses). </summary>
		public virtual double EffectiveAmount {
			get {
				return AmountDouble;
			}
		}

		/// <summary> Sets the balance after this event from the balance
		///   before it. </summary>
		/// <returns> TRUE iff the balance (or, for an adjuster,
		///   the amount) has changed. </returns>
		internal virtual bool recalcBalance(ref double io_balance) {
			double newBalance = io_balance + EffectiveAmount;
			bool changed = newBalance != m_Balance;
			m_Balance = newBalance;
			io_balance = newBalance;
			return changed;
		}

		/// <summary> Tells the grids that the balance shown has changed. </summary>
		internal virtual void notifyBalanceChanged() {
			notifyPropertyChanged("BalanceDisplayString");
		}

		//--- Recurrent

		public CFRecurrentBase Recurrent {
			get {
				return m_Recurrent;
			}
			set {
				if (m_Recurrent == value)
					return;
				m_Recurrent = value;
				notifyPropertyChanged("Recurrent");
			}
		}

		public bool IsRecurrent {
			get {
				return m_Recurrent != null;
			}
		}

		//--- Display

		/// <summary> A past event that no balance adjustment has confirmed yet:
		///   it is later than the account's last adjustment up to today. </summary>
		public bool IsToCheck {
			get {
				return m_Account != null
					&& m_Date.Date < DateUtil.Today
					&& m_Date.Date > m_Account.LastAdjustmentDate;
			}
		}

		/// <summary> The position among the account's shown (filtered) events;
		///   -1 if the event is not shown. </summary>
		public Int32 FilteredIndex {
			get {
				if (m_Account == null || !m_IsInLedger)
					return -1;
				return m_Account.FilteredEvents.IndexOf(this);
			}
		}

		/// <summary> The event that an edit dialog changes for this row:
		///   the event itself, or for a transfer target its source. </summary>
		public virtual CFEvent GetEventForEdit() {
			return m_TransferSource ?? this;
		}

		public override bool IsTransferTarget {
			get {
				return m_TransferSource != null;
			}
		}

		//--- Account ledger

		/// <summary> Puts the event into the ledger of Account
		///   (and a transfer's income into the transfer account). </summary>
		/// <returns> The event's index in the ledger. </returns>
		public int AddToAccount(bool massUpdate = false) {
			int transferIndex;
			return AddToAccount(out transferIndex, massUpdate);
		}

		/// <param name="o_transferIndex"> The index of the transfer's income in the
		///   transfer account's ledger; -1 if this is no transfer. </param>
		/// <param name="massUpdate"> TRUE to leave balances and notices to a later
		///   CFAccount.AfterMassChange. </param>
		/// <returns> The event's index in the ledger of Account; -1 without account. </returns>
		public int AddToAccount(out int o_transferIndex, bool massUpdate = false) {
			o_transferIndex = -1;
			if (m_Account == null)
				return -1;

			int index = m_Account.AddEvent(this, massUpdate);
			if (IsTransferSource && m_TransferAccount != m_Account) {
				m_TransferTarget = createTransferTarget();
				o_transferIndex = m_TransferAccount.AddEvent(m_TransferTarget, massUpdate);
			}
			return index;
		}

		/// <param name="notifyChange"> FALSE to leave balances and notices to a later
		///   CFAccount.AfterMassChange. </param>
		/// <param name="ignoreRecurrent"> TRUE to keep the link to the recurrent event
		///   (when the recurrent event removes its own events). </param>
		/// <returns> The index the event had in the ledger; -1 if it was not there. </returns>
		public int RemoveFromAccount(bool notifyChange, bool ignoreRecurrent) {
			int transferIndex;
			return RemoveFromAccount(out transferIndex, notifyChange, ignoreRecurrent);
		}

		/// <param name="o_transferIndex"> The index the transfer's income had in the
		///   transfer account's ledger; -1 if none. </param>
		public int RemoveFromAccount(out int o_transferIndex, bool notifyChange, bool ignoreRecurrent) {
			o_transferIndex = -1;
			int index = -1;
			if (m_Account != null)
				index = m_Account.RemoveEvent(this, !ignoreRecurrent, !notifyChange);

			if (m_TransferTarget != null) {
				if (m_TransferTarget.Account != null)
					o_transferIndex = m_TransferTarget.Account.RemoveEvent(m_TransferTarget,
							false, !notifyChange);
				m_TransferTarget = null;
			}
			return index;
		}

		protected override void addToAccount(CFAccount acc) {
			if (acc != null)
				AddToAccount(false);
		}

		protected override void removeFromAccount(CFAccount acc) {
			if (acc != null)
				RemoveFromAccount(true, true);
		}

		protected override bool isInAccountLedger {
			get {
				return m_IsInLedger;
			}
		}

		/// <summary> Set by the account when the event enters or leaves its ledger. </summary>
		internal bool IsInLedger {
			get {
				return m_IsInLedger;
			}
			set {
				m_IsInLedger = value;
			}
		}

		/// <summary> The income that a transfer makes in the transfer account. </summary>
		private CFEvent createTransferTarget() {
			CFEvent target = new CFEvent();
			target.m_TransferSource = this;
			fillTransferTarget(target);
			return target;
		}

		private void fillTransferTarget(CFEvent target) {
			target.m_Date = m_Date;
			target.m_Amount = m_Amount;
			target.m_Direction = DirectionUtil.Negate(m_Direction);
			target.m_EventType = m_EventType;
			target.m_Description = m_Description;
			if (target.Tags != Tags)
				target.Tags.CopyFrom(Tags);
			target.m_Account = m_TransferAccount;
			target.m_TransferAccount = m_Account;
			target.m_Recurrent = m_Recurrent;
		}

		/// <summary> Brings the transfer's income in line with this event. </summary>
		private void updateTransferTarget() {
			if (m_TransferTarget == null)
				return;
			CFEvent target = m_TransferTarget;
			DateTime oldDate = target.m_Date;
			double oldAmount = target.m_Amount;
			CFDirection oldDirection = target.m_Direction;
			fillTransferTarget(target);
			target.notifyDataChanged(oldDate, oldAmount, oldDirection);
		}

		//--- Change notices

		protected override void onDateChanged() {
			base.onDateChanged();
			if (m_IsInLedger && m_Account != null)
				m_Account.OnEventDateChanged(this);
			updateTransferTarget();
		}

		protected override void onAmountChanged() {
			base.onAmountChanged();
			if (m_IsInLedger && m_Account != null)
				m_Account.OnEventAmountChanged(this);
			updateTransferTarget();
		}

		protected override void onOtherFieldChanged(String i_propertyName) {
			base.onOtherFieldChanged(i_propertyName);
			if (m_IsInLedger && m_Account != null)
				m_Account.OnOtherFieldChanged(this);
			updateTransferTarget();
		}

		//--- Copy

		/// <summary> Copies the data; the recurrent link is taken from another
		///   CFEvent and cleared when copying from other data (a recurrent
		///   template sets it after copying). </summary>
		public override void CopyDataFrom(CFEventData otherData) {
			if (otherData == null || this == otherData)
				return;
			base.CopyDataFrom(otherData);
			CFEvent otherEvent = otherData as CFEvent;
			Recurrent = otherEvent == null ? null : otherEvent.m_Recurrent;
		}
	} // end of class CFEvent

} // end of namespace
