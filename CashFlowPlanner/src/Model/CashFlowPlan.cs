using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model {

	/// <summary> CashFlowPlan is the document: the accounts (one of them
	///   active), the income and expense types, all tags, the recurrent
	///   events, the stats settings and the password.  It is saved whole
	///   with BinaryFormatter (SaverReader); after reading, AwakeAfterRead
	///   rebinds what is not saved. <br/>
	///   Any change of its contents sets Modified and raises OnChange. </summary>
	[Serializable]
	public class CashFlowPlan : SimpleOnChangeRaiser {

		// Protected members -----------------------------

		private BindingList<CFAccount> m_Accounts = new BindingList<CFAccount>();

		private CFAccount m_ActiveAccount;

		private CFEventTypeList m_TypeList = new CFEventTypeList();

		private TagSet m_AllTags = new TagSet();

		private BindingList<CFRecurrent> m_RecurrentEvents = new BindingList<CFRecurrent>();

		private CFStatsSettings m_StatsSettings;

		private Password m_Password = new Password();

		/// <summary> Identifies the file in the usage logs. </summary>
		private Guid m_Guid = Guid.NewGuid();

		/// <summary> The file name, saved along so that a copy (in memory for
		///   undo, or a file copy) gets it back. </summary>
		private String m_OriginalFileName = "";

		/// <summary> Modified, saved along for the in-memory copy of undo. </summary>
		private Boolean m_OriginalModified = false;

		/// <summary> When the file was last read or written by us, to notice
		///   changes made to it by others. </summary>
		private DateTime m_LastOpenOrSaveTime = DateTime.MinValue;

		[NonSerialized]
		private String m_FileName = "";

		[NonSerialized]
		private Boolean m_Modified = false;

		/// <summary> Handlers and bindings are set up (after creating or
		///   the first AwakeAfterRead). </summary>
		[NonSerialized]
		private Boolean m_Awake = false;

		// Public methods --------------------------------

		/// <summary> A new plan: one account, the default types, the stats
		///   period of the current year. </summary>
		public CashFlowPlan() {
			CFAccount account = new CFAccount();
			m_Accounts.Add(account);
			m_ActiveAccount = account;
			m_StatsSettings = newStatsSettings();

			m_TypeList.RebindToContents();
			bindContents();
			wireUp();
			m_Awake = true;
		}

		//--- Contents

		public BindingList<CFAccount> Accounts {
			get {
				return m_Accounts;
			}
		}

		/// <summary> The account shown and edited. </summary>
		public CFAccount ActiveAccount {
			get {
				return m_ActiveAccount;
			}
			set {
				if (value != null && m_Accounts.Contains(value))
					m_ActiveAccount = value;
			}
		}

		/// <summary> Fills o_list with the accounts of the plan. </summary>
		/// <param name="i_exceptAccount"> TRUE to leave i_account out
		///   (e.g. the accounts a transfer from it can go to). </param>
		public void GetAccountList(IList<CFAccount> o_list, bool i_exceptAccount, CFAccount i_account) {
			o_list.Clear();
			foreach (CFAccount account in m_Accounts) {
				if (i_exceptAccount && account == i_account)
					continue;
				o_list.Add(account);
			}
		}

		public CFEventTypeList TypeList {
			get {
				return m_TypeList;
			}
		}

		/// <summary> All tags of the plan. </summary>
		public TagSet AllTags {
			get {
				return m_AllTags;
			}
		}

		public BindingList<CFRecurrent> RecurrentEvents {
			get {
				return m_RecurrentEvents;
			}
		}

		public CFStatsSettings StatsSettings {
			get {
				return m_StatsSettings;
			}
		}

		/// <summary> The password that locks the file; empty if none. </summary>
		public Password Password {
			get {
				return m_Password;
			}
		}

		public Guid Guid {
			get {
				return m_Guid;
			}
		}

		/// <summary> Number of events in all accounts. </summary>
		public int GetAllEventsCount() {
			int count = 0;
			foreach (CFAccount account in m_Accounts)
				count += account.Events.Count;
			return count;
		}

		/// <summary> TRUE if no event or recurrent event has the type. </summary>
		public bool CanDeleteEventType(CFEventType i_etype) {
			foreach (CFAccount account in m_Accounts) {
				foreach (CFEvent anEvent in account.Events)
					if (anEvent.EventType == i_etype)
						return false;
			}
			foreach (CFRecurrent rec in m_RecurrentEvents)
				if (rec.EventType == i_etype)
					return false;
			return true;
		}

		/// <summary> TRUE if no event or recurrent event has the tag. </summary>
		public bool CanDeleteTag(String i_tag) {
			foreach (CFAccount account in m_Accounts) {
				foreach (CFEvent anEvent in account.Events)
					if (anEvent.Tags.ContainsTag(i_tag))
						return false;
			}
			foreach (CFRecurrent rec in m_RecurrentEvents)
				if (rec.Tags.ContainsTag(i_tag))
					return false;
			return true;
		}

		//--- Recurrent events

		/// <summary> Adds a recurrent event (its Account set) to the plan. </summary>
		/// <param name="i_onlyFuture"> TRUE to create events from today on only. </param>
		/// <param name="i_createEvents"> TRUE to create its events in the account. </param>
		/// <returns> The number of events created. </returns>
		public int AddRecurrent(CFRecurrent i_rec, bool i_onlyFuture, bool i_createEvents) {
			if (i_rec.Account == null)
				i_rec.Account = m_ActiveAccount;
			m_RecurrentEvents.Add(i_rec);
			if (!i_createEvents)
				return 0;
			int before = i_rec.EventsCount;
			i_rec.propagateInsertEvents(i_onlyFuture);
			return i_rec.EventsCount - before;
		}

		/// <summary> Makes the events of a changed recurrent event match it:
		///   its (future) events are removed and created anew. </summary>
		/// <returns> The number of its events now. </returns>
		public int UpdateRecurrent(CFRecurrent i_rec, bool i_onlyFuture) {
			i_rec.propagateUpdateEvents(i_onlyFuture);
			markModified();
			return i_rec.EventsCount;
		}

		/// <summary> Removes a recurrent event and its (future) events; events
		///   that stay lose the link to it. </summary>
		/// <returns> The change in the number of events: 0 or negative. </returns>
		public int RemoveRecurrent(CFRecurrent i_rec, bool i_onlyFuture) {
			int before = i_rec.EventsCount;
			i_rec.propagateRemoveEvents(i_onlyFuture);
			int after = i_rec.EventsCount;
			i_rec.detachEvents();
			m_RecurrentEvents.Remove(i_rec);
			return after - before;
		}

		/// <summary> Moves a recurrent event to another position in the list. </summary>
		/// <returns> TRUE iff the list has changed. </returns>
		public bool MoveRecurrent(int i_oldIndex, int i_newIndex) {
			if (i_oldIndex < 0 || i_newIndex < 0 || i_oldIndex == i_newIndex
					|| i_oldIndex >= m_RecurrentEvents.Count
					|| i_newIndex >= m_RecurrentEvents.Count)
				return false;
			CFRecurrent rec = m_RecurrentEvents[i_oldIndex];
			m_RecurrentEvents.RemoveAt(i_oldIndex);
			m_RecurrentEvents.Insert(i_newIndex, rec);
			return true;
		}

		//--- File

		/// <summary> Full path of the file; empty for a new plan. </summary>
		public String FileName {
			get {
				return m_FileName ?? "";
			}
			set {
				m_FileName = value ?? "";
			}
		}

		/// <summary> The file name without folder and extension; empty for a new plan. </summary>
		public String NameNoExt {
			get {
				return IsNew ? "" : Path.GetFileNameWithoutExtension(FileName);
			}
		}

		/// <summary> TRUE if the plan was never saved or read. </summary>
		public Boolean IsNew {
			get {
				return FileName == "";
			}
		}

		/// <summary> TRUE if there are changes not saved. </summary>
		public Boolean Modified {
			get {
				return m_Modified;
			}
			set {
				if (m_Modified == value)
					return;
				m_Modified = value;
				raiseSomeChange();
			}
		}

		public String OriginalFileName {
			get {
				return m_OriginalFileName ?? "";
			}
			set {
				m_OriginalFileName = value ?? "";
			}
		}

		public Boolean OriginalModified {
			get {
				return m_OriginalModified;
			}
			set {
				m_OriginalModified = value;
			}
		}

		public DateTime LastOpenOrSaveTime {
			get {
				return m_LastOpenOrSaveTime;
			}
		}

		public void RefreshLastOpenOrSaveTime() {
			m_LastOpenOrSaveTime = DateTime.Now;
		}

		/// <summary> Rebinds what is not saved, after reading the plan (and
		///   brings balances and filtered lists up to date, e.g. after an
		///   import).  Does not set Modified. </summary>
		public void AwakeAfterRead() {
			bool firstAwake = !m_Awake;

			// fields that older files may lack
			if (m_TypeList == null)
				m_TypeList = new CFEventTypeList();
			if (m_AllTags == null)
				m_AllTags = new TagSet();
			if (m_RecurrentEvents == null)
				m_RecurrentEvents = new BindingList<CFRecurrent>();
			if (m_Password == null)
				m_Password = new Password();
			if (m_StatsSettings == null)
				m_StatsSettings = newStatsSettings();
			if (m_Guid == Guid.Empty)
				m_Guid = Guid.NewGuid();
			if (m_Accounts == null)
				m_Accounts = new BindingList<CFAccount>();
			if (m_Accounts.Count == 0)
				m_Accounts.Add(new CFAccount());

			if (firstAwake) {
				m_TypeList.RebindToContents();
				m_AllTags.RebindToContents();
				BindingListUtil.Rebind<CFRecurrent>(ref m_RecurrentEvents);
				foreach (CFRecurrent rec in m_RecurrentEvents)
					rec.convertToNewStructure();
				BindingListUtil.Rebind<CFAccount>(ref m_Accounts);
				m_StatsSettings.RebindToContents();
			}

			if (m_ActiveAccount == null || !m_Accounts.Contains(m_ActiveAccount))
				m_ActiveAccount = m_Accounts[0];

			bindContents();

			if (firstAwake) {
				wireUp();
				m_Awake = true;
			}
		}

		//--- Private

		/// <summary> Stats over the current calendar year. </summary>
		private static CFStatsSettings newStatsSettings() {
			CFStatsSettings settings = new CFStatsSettings();
			DateTime today = DateUtil.Today;
			settings.From = new DateTime(today.Year, 1, 1);
			settings.To = new DateTime(today.Year, 12, 31);
			return settings;
		}

		/// <summary> Filters to the types and tags; balances and filtered lists. </summary>
		private void bindContents() {
			foreach (CFAccount account in m_Accounts)
				account.BindToPlan(m_TypeList, m_AllTags);
			m_StatsSettings.Filter.BindToPlan(m_TypeList, m_AllTags);
		}

		/// <summary> Every change of the contents marks the plan modified. </summary>
		private void wireUp() {
			foreach (CFAccount account in m_Accounts) {
				account.OnChange += markModified;
				account.Filter.OnChange += markModified;
			}
			m_TypeList.OnChange += markModified;
			m_AllTags.OnChange += markModified;
			m_AllTags.OnAddTag += allTags_OnTagChange;
			m_AllTags.OnRemoveTag += allTags_OnTagChange;
			m_StatsSettings.OnChange += markModified;
			m_Password.OnPasswordChange += markModified;
			m_RecurrentEvents.ListChanged += recurrentEvents_ListChanged;
		}

		private void allTags_OnTagChange(String i_tag) {
			markModified();
		}

		private void recurrentEvents_ListChanged(Object sender, ListChangedEventArgs e) {
			markModified();
		}

		private void markModified() {
			m_Modified = true;
			raiseSomeChange();
		}
	} // end of class CashFlowPlan

} // end of namespace
