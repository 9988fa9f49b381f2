using System;
using System.ComponentModel;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/// <summary> CFEventData holds the data that an event of the ledger
	///   (CFEvent) and a recurrent event template (CFRecurrentBase) share:
	///   date, amount, direction, type, description, tags, account and
	///   the target account of a transfer. <br/>
	///   The amount is kept as a magnitude; AmountDouble gives it signed
	///   by direction (expenses negative). </summary>
	[Serializable]
	public abstract class CFEventData : INotifyPropertyChanged, IRebindable {

		// Protected members -----------------------------

		protected DateTime m_Date = DateUtil.Today;

		/// <summary> Always zero or positive; the sign comes from m_Direction. </summary>
		protected double m_Amount = 0.0;

		protected CFDirection m_Direction = CFDirection.Unknown;

		protected CFEventType m_EventType;

		protected String m_Description = "";

		protected TagSet m_Tags = new TagSet();

		protected CFAccount m_Account;

		/// <summary> The account money goes to, for a transfer; null otherwise. </summary>
		protected CFAccount m_TransferAccount;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		// Public methods --------------------------------

		protected CFEventData() {
		}

		//--- Data

		public virtual DateTime Date {
			get {
				return m_Date;
			}
			set {
				if (m_Date == value)
					return;
				m_Date = value;
				onDateChanged();
			}
		}

		/// <summary> Signed amount: positive for incomes, negative for expenses. </summary>
		public double AmountDouble {
			get {
				return m_Direction == CFDirection.Expense ? -m_Amount : m_Amount;
			}
			set {
				// The sign of a given value is dropped; the direction decides it.
				double amount = Math.Abs(value);
				if (m_Amount == amount)
					return;
				m_Amount = amount;
				onAmountChanged();
			}
		}

		/// <summary> AmountDouble rounded to a whole number. </summary>
		public Int32 Amount {
			get {
				return (Int32)Math.Round(AmountDouble);
			}
			set {
				AmountDouble = value;
			}
		}

		public CFDirection Direction {
			get {
				return m_Direction;
			}
			set {
				if (m_Direction == value)
					return;
				m_Direction = value;
				onAmountChanged();
			}
		}

		public CFEventType EventType {
			get {
				return m_EventType;
			}
			set {
				if (m_EventType == value)
					return;
				m_EventType = value;
				onOtherFieldChanged("EventType");
			}
		}

		public String Description {
			get {
				return m_Description;
			}
			set {
				String descr = value ?? "";
				if (m_Description == descr)
					return;
				m_Description = descr;
				onOtherFieldChanged("Description");
			}
		}

		/// <summary> The event's own tags; change them in place
		///   (e.g. Tags.CopyFrom) or through TagsStr. </summary>
		public TagSet Tags {
			get {
				if (m_Tags == null)
					m_Tags = new TagSet();
				return m_Tags;
			}
		}

		/// <summary> Tags as text, "a; b; c"; setting parses such a text. </summary>
		public String TagsStr {
			get {
				return Tags.ToString();
			}
			set {
				Tags.Parse(value ?? "");
				onOtherFieldChanged("TagsStr");
			}
		}

		/// <summary> The account the event belongs to.  Setting another account
		///   moves an event that is in a ledger to the new account. </summary>
		public CFAccount Account {
			get {
				return m_Account;
			}
			set {
				if (m_Account == value)
					return;
				bool inLedger = isInAccountLedger;
				if (inLedger)
					removeFromAccount(m_Account);
				m_Account = value;
				if (inLedger)
					addToAccount(m_Account);
				notifyPropertyChanged("Account");
				notifyPropertyChanged("AccountName");
			}
		}

		public CFAccount TransferAccount {
			get {
				return m_TransferAccount;
			}
			set {
				if (m_TransferAccount == value)
					return;
				bool inLedger = isInAccountLedger;
				if (inLedger)
					removeFromAccount(m_Account);
				m_TransferAccount = value;
				if (inLedger)
					addToAccount(m_Account);
				notifyPropertyChanged("TransferAccount");
				notifyPropertyChanged("TransferAccountName");
			}
		}

		/// <summary> True if money goes between two accounts. </summary>
		public bool IsTransfer {
			get {
				return m_TransferAccount != null;
			}
		}

		/// <summary> The side of a transfer that the money leaves. </summary>
		public bool IsTransferSource {
			get {
				return IsTransfer && !IsTransferTarget;
			}
		}

		/// <summary> The side of a transfer that the money comes to. </summary>
		public virtual bool IsTransferTarget {
			get {
				return false;
			}
		}

		//--- Display

		public String DateStr {
			get {
				return DateUtil.Date2Str(Date);
			}
		}

		/// <summary> Short name of the week day, e.g. "Mon". </summary>
		public String DayOfWeek {
			get {
				return DateUtil.AbbreviatedDayName((int)Date.DayOfWeek);
			}
		}

		/// <summary> Not virtual: a grid binds the properties of one event
		///   class to rows of its subclasses too, so a subclass changes
		///   the text through directionName. </summary>
		public String DirectionName {
			get {
				return directionName;
			}
		}

		protected virtual String directionName {
			get {
				return DirectionUtil.AsString(m_Direction);
			}
		}

		public String EventTypeName {
			get {
				return m_EventType == null ? "" : m_EventType.Name;
			}
		}

		public String AccountName {
			get {
				return m_Account == null ? "" : m_Account.Name;
			}
		}

		public String TransferAccountName {
			get {
				return m_TransferAccount == null ? "" : m_TransferAccount.Name;
			}
		}

		/// <summary> Signed amount in the display format. </summary>
		public String AmountDisplayString {
			get {
				return DecimalHelper.Number2DisplayString(AmountDouble);
			}
		}

		/// <summary> The amount (no sign) as typed in the edit box.
		///   A text that is no number gives 0, which CheckCorrectness refuses. </summary>
		public String AmountEditString {
			get {
				return DecimalHelper.Number2EditString(m_Amount);
			}
			set {
				double amount;
				try {
					amount = DecimalHelper.EditString2Number(value ?? "");
				}
				catch (FormatException) {
					amount = 0.0;
				}
				catch (OverflowException) {
					amount = 0.0;
				}
				AmountDouble = amount;
			}
		}

		//--- Copy, compare, check

		/// <summary> Copies the data of another event into this one.
		///   An event in a ledger tells its account once about what changed
		///   (date, amount or other fields).  A null account in the other
		///   event leaves the account as it is. </summary>
		public virtual void CopyDataFrom(CFEventData otherData) {
			if (otherData == null || this == otherData)
				return;

			DateTime oldDate = m_Date;
			double oldAmount = m_Amount;
			CFDirection oldDirection = m_Direction;
			CFAccount newAccount = otherData.m_Account ?? m_Account;

			bool moveAccount = newAccount != m_Account
					|| otherData.m_TransferAccount != m_TransferAccount;
			bool inLedger = isInAccountLedger;
			if (moveAccount && inLedger)
				removeFromAccount(m_Account);

			m_Date = otherData.m_Date;
			m_Amount = otherData.m_Amount;
			m_Direction = otherData.m_Direction;
			m_EventType = otherData.m_EventType;
			m_Description = otherData.m_Description;
			if (Tags != otherData.Tags)
				Tags.CopyFrom(otherData.Tags);
			m_Account = newAccount;
			m_TransferAccount = otherData.m_TransferAccount;

			if (moveAccount && inLedger) {
				addToAccount(m_Account);
				notifyPropertyChanged("");
				return;
			}

			notifyDataChanged(oldDate, oldAmount, oldDirection);
		}

		/// <summary> True if the other event has the same data. </summary>
		public virtual bool EqualTo(CFEventData other) {
			if (other == null)
				return false;
			return m_Date == other.m_Date
				&& m_Amount == other.m_Amount
				&& m_Direction == other.m_Direction
				&& m_EventType == other.m_EventType
				&& m_Description == other.m_Description
				&& Tags.Equals(other.Tags)
				&& m_Account == other.m_Account
				&& m_TransferAccount == other.m_TransferAccount;
		}

		/// <summary> Checks the data a user entered.  Each fault adds a line
		///   to io_errMsg. </summary>
		/// <returns> TRUE iff the event can be stored. </returns>
		public virtual bool CheckCorrectness(ref String io_errMsg) {
			bool ret = true;
			if (m_Amount <= 0.0) {
				addNextMsg(ref io_errMsg, Res.Str(CultResources.STR_ErrorNoAmount));
				ret = false;
			}
			if (m_Direction == CFDirection.Unknown
					|| m_EventType == null
					|| m_EventType.Name == ""
					|| m_EventType == CFEventTypeList.AddNewEventType) {
				addNextMsg(ref io_errMsg, Res.Str(CultResources.STR_ErrorNoEventTypeSelected));
				ret = false;
			}
			return ret;
		}

		/// <summary> Appends a message on a line of its own. </summary>
		protected static void addNextMsg(ref String io_errMsg, String i_msg) {
			if (io_errMsg == null)
				io_errMsg = "";
			if (io_errMsg != "")
				io_errMsg += Environment.NewLine;
			io_errMsg += i_msg;
		}

		//--- Account ledger

		/// <summary> Adds event data contribution into account. </summary>
		protected abstract void addToAccount(CFAccount acc);

		/// <summary> Removes event data contribution from account. </summary>
		protected abstract void removeFromAccount(CFAccount acc);

		/// <summary> True if the data sits in the ledger of its account,
		///   so changes must be told to the account. </summary>
		protected virtual bool isInAccountLedger {
			get {
				return false;
			}
		}

		/// <summary> Rebind things after deserialization. </summary>
		public virtual void RebindToContents() {
			Tags.RebindToContents();
		}

		//--- Change notices

		/// <summary> After the data was set at once: one notice, the widest that
		///   applies.  A new date re-sorts and recalculates, a new amount recalculates. </summary>
		protected void notifyDataChanged(DateTime i_oldDate, double i_oldAmount, CFDirection i_oldDirection) {
			if (i_oldDate != m_Date)
				onDateChanged();
			else if (i_oldAmount != m_Amount || i_oldDirection != m_Direction)
				onAmountChanged();
			else
				onOtherFieldChanged("");
		}

		protected virtual void onDateChanged() {
			notifyPropertyChanged("Date");
			notifyPropertyChanged("DateStr");
			notifyPropertyChanged("DayOfWeek");
		}

		protected virtual void onAmountChanged() {
			notifyPropertyChanged("AmountDisplayString");
			notifyPropertyChanged("DirectionName");
		}

		protected virtual void onOtherFieldChanged(String i_propertyName) {
			notifyPropertyChanged(i_propertyName);
		}

		protected void notifyPropertyChanged(String i_propertyName) {
			notifyPropertyChanged(new PropertyChangedEventArgs(i_propertyName));
		}

		protected void notifyPropertyChanged(PropertyChangedEventArgs e) {
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}
	} // end of class CFEventData

} // end of namespace
