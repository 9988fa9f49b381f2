using System;
using CashFlowPlanner.Utils;
using System.Collections.Generic;
using System.ComponentModel;

namespace CashFlowPlanner.Model {

	/// <summary> Recurrent base holds recurrent event properties.
	/// These properties are inherited from event data. </summary>
	[Serializable]
	public abstract class CFRecurrentBase : CFEventData {

		/// <summary> How many events were created. </summary>
		public Int32 EventsCount {
			get {
				return m_Events.Count;
			}
		}

		/// <summary> How much was really spent (or earned) all together. </summary>
		public Int32 TotalAmount {
			get {
				// The children's own amounts, which differ after a change made only to future events.
				double total = 0.0;
				foreach (CFEvent ev in m_Events)
					total += ev.AmountDouble;
				return (Int32)Math.Round(total);
			}
		}

		public IList<CFEvent> Events {
			get {
				return m_Events;
			}
		}

		/// <summary> Rebind things after deserialization. </summary>
		override public void RebindToContents() {
			BindingListUtil.Rebind<CFEvent>(ref m_Events);
		}

		/// <summary> Adds event data contribution into account.
		/// Not applicable to recurrent events. </summary>
		override protected void addToAccount(CFAccount acc) {
		}

		/// <summary> Removes event data contribution from account.
		/// Not applicable to recurrent events. </summary>
		override protected void removeFromAccount(CFAccount acc) {
		}

		/// <summary> Write to account ledger nested all child events,
		/// that all have the same property values and also
		/// schedule each as recurrent events if common property values
		/// changed through details view. </summary>
		/// <param name="i_onlyFuture"> TRUE to process only events in the future. </param>
		public virtual void propagateInsertEvents(Boolean i_onlyFuture) {
		}

		/// <summary> Update propagation of difference in common property values
		/// towards child events. </summary>
		/// <param name="i_onlyFuture"> TRUE to process only events in the future. </param>
		public virtual void propagateUpdateEvents(Boolean i_onlyFuture) {
			// Schedule removal of old events, update
			// current event, since removal will be made on new data.
			propagateRemoveEvents(i_onlyFuture);

			// Insert new events, from current event.
			propagateInsertEvents(i_onlyFuture);

			// This rebinds to other nested values.
			notifyPropertyChanged("EventsCount");
		}

		/// <summary> Removes child events that all have the same
		/// <b>irrelevant</b> property values. <br/>
		/// Irrelevant means that no effect will be applied to account. </summary>
		/// <param name="i_onlyFuture"> TRUE to process only events in the future. </param>
		public virtual void propagateRemoveEvents(Boolean i_onlyFuture) {
			// CFEvent.RemoveFromAccount do not record amount changes,
			// this method does that job:
			CFAccount account = null;
			// Only the account of the last event processed is kept, so this assumes every child
			// shares one account.
			CFAccount transferAccount = null;
			// The lowest ledger index touched is kept, so AfterMassChange can redo the ledger from
			// that point on.
			Int32 firstLedgerIndex = -1;
			Int32 firstTransferIndex = -1;

			foreach (CFEvent ev in m_Events) {
				// With i_onlyFuture, events dated today are processed too; only strictly earlier
				// ones are skipped.
				if (i_onlyFuture && ev.Date < DateUtil.Today)
					continue;

				// And also does not change ledger resave flags that we need
				Int32 transferIndex;
				// Change notices are turned off for each event; a single mass change per account
				// is recorded after the loop.
				int ledgerIndex = ev.RemoveFromAccount(out transferIndex,
						false /* notify change */, true /* ignoreRecurrent */);

				account = ev.Account;
				if (this.IsTransfer)
					transferAccount = ev.TransferAccount;

				calcFirstIndex(ref firstLedgerIndex, ledgerIndex);
				calcFirstIndex(ref firstTransferIndex, transferIndex);
			} // end for each event to remove

			// do actual removal:
			if (i_onlyFuture) {
				// Walks backward so removing items by index does not skip any; the test matches
				// the loop above.
				for (Int32 i = m_Events.Count-1; i >= 0; i--)
					if (m_Events[i].Date >= DateUtil.Today)
						m_Events.RemoveAt(i);
			}
			else		// remove all events
				m_Events.Clear();

			// to record amount and ledger resave changes
			if (account != null)
				account.AfterMassChange(firstLedgerIndex < 0 ? 0 : firstLedgerIndex);
			if (this.IsTransfer) {
				if (transferAccount != null)
					transferAccount.AfterMassChange(firstTransferIndex < 0 ? 0 : firstTransferIndex);
			}
		}

		/// <summary>
		/// Keeps the smallest index seen; a negative firstIndex means not set yet.
		/// </summary>
		protected void calcFirstIndex(ref int firstIndex, int index) {
			if (firstIndex < 0)
				firstIndex = index;
			else if (index < firstIndex)
				firstIndex = index;
		}

		/// <summary> Fills out the output parameters to show potential damage
		/// if an update or removal operation is perfomed. </summary>
		/// <param name="i_onlyFuture"> TRUE to process only events in the future. </param>
		/// <param name="i_maxDates"> How many dates to display in full
		/// (the rest will be '...'). </param>
		public void PreviewPropagateRemove(out Int32 o_count, out String o_strDates,
					out double o_amount,
					Boolean i_onlyFuture, Int32 i_maxDates) {
			o_count = 0;
			o_strDates = "";
			o_amount = 0;

			foreach (CFEvent ev in m_Events) {
				if (i_onlyFuture && ev.Date < DateUtil.Today)
					continue;

				stepPreviewPropagate(ref o_count, ref o_strDates, ref o_amount,
						i_maxDates, ev.Date, ev.AmountDouble);
			}
		}

		/// <summary> Fills out the output parameters to show all nested events. </summary>
		public void PreviewAllEvents(out Int32 o_count, out String o_strDates,
					out double o_amount,
					Int32 i_maxDates) {
			PreviewPropagateRemove(out o_count, out o_strDates, out o_amount,
					false /* all events */, i_maxDates);
		}


		/// <summary> Fills out the output parameters to show potential
		/// damage to remove. </summary>
		public void PreviewPassedEvents(out Int32 o_count, out String o_strDates,
					out double o_amount,
					Int32 i_maxDates) {
			o_count = 0;
			o_strDates = "";
			o_amount = 0;

			foreach (CFEvent ev in m_Events) {
				// Events dated today count as passed here, and also as future in
				// PreviewPropagateRemove, so today appears in both blocks.
				if (ev.Date > DateUtil.Today)
					continue;

				stepPreviewPropagate(ref o_count, ref o_strDates, ref o_amount,
						i_maxDates, ev.Date, ev.AmountDouble);
			}
		}

		/// <summary> Generate the output parameters for a preview of propagate operation. </summary>
		/// <param name="o_count"> The number of events to be generated. </param>
		/// <param name="o_strDates"> The list of dates of events. </param>
		/// <param name="o_totalAmount"> How much would be spent or earned in total
		///   if we allow propagation. </param>
		/// <param name="i_maxDates"> The maximum number of dates to display. </param>
		/// <param name="i_amount"> The amount of the current event. </param>
		protected void stepPreviewPropagate(ref Int32 o_count, ref String o_strDates,
					ref double o_totalAmount,
					Int32 i_maxDates,
					System.DateTime aDate,
					Double i_amount) {
			// Example with i_maxDates 2: "d1, d2, ..." and the count keeps rising past the limit.
			if (o_count < i_maxDates) {
				if (o_strDates != "")
					o_strDates += ", ";
				o_strDates += DateUtil.Date2Str(aDate);
			} else if (o_count == i_maxDates)
				o_strDates += ", ...";
			o_count++;
			// Absolute values, so the total is the same for expenses stored as negatives and for
			// incomes.
			o_totalAmount += Math.Abs(i_amount);
		}

		private enum previewType { Insert, Remove, Created, Passed };

		/// <summary> If user wants to change the recurrent event, it will be
		/// deleted and re-created and then modified. </summary>
		public static String GetCorrectDetails(CFRecurrentBase recEvent,
				CFRecurrentBase recEventChecker,
				bool onlyFuture, bool isDelete) {
			String msg = "";

			// Info about the event(s) that will be inserted.
			if (recEvent == null) {
				msg += recEventChecker.getDetailsLine(
						CFRecurrentBase.previewType.Insert,
						Utils.Res.Str(CultResources.STR_Rec_EventsToCreate),
						onlyFuture, 12);
			}
			// All details of template, then every block:
			// 1) created events,
			// 2) passed events,
			// 3) removed/passed events,
			// 4) new events.
			else {
				// first block:
				msg += recEvent.getDetailsLine(CFRecurrentBase.previewType.Created,
						Utils.Res.Str(CultResources.STR_Rec_CreatedEvents),
						onlyFuture, 2);

				// second block:
				msg += recEvent.getDetailsLine(CFRecurrentBase.previewType.Passed,
						Utils.Res.Str(CultResources.STR_Rec_PassedEvents),
						onlyFuture, 2);

				// third block:
				if (isDelete) {
					msg += recEvent.getDetailsLine(CFRecurrentBase.previewType.Remove,
						Utils.Res.Str(CultResources.STR_Rec_EventsToDelete),
						onlyFuture, 2);
				} else {
					// third block:
					msg += recEvent.getDetailsLine(CFRecurrentBase.previewType.Remove,
						Utils.Res.Str(CultResources.STR_Rec_EventsToDiscard),
						onlyFuture, 2);

					// 4-th block:
					msg += recEventChecker.getDetailsLine(CFRecurrentBase.previewType.Insert,
						Utils.Res.Str(CultResources.STR_Rec_EventsToReCreate),
						onlyFuture, 2);
				}
			}

			return msg;
		}

		private String getDetailsLine(CFRecurrentBase.previewType i_Type,
					String i_firstPhrase,
					Boolean onlyFuture, Int32 i_maxDates = 2) {

			Int32 numEvents = 0;
			String dates = "";
			double totalAmount = 0;

			switch (i_Type) {
			case CFRecurrentBase.previewType.Created:
				PreviewAllEvents(out numEvents, out dates, out totalAmount, i_maxDates);
				break;

			case CFRecurrentBase.previewType.Passed:
				PreviewPassedEvents(out numEvents, out dates, out totalAmount, i_maxDates);
				break;

			case CFRecurrentBase.previewType.Remove:
				PreviewPropagateRemove(out numEvents, out dates, out totalAmount,
						onlyFuture, i_maxDates);
				break;

			case CFRecurrentBase.previewType.Insert:
				PreviewPropagateInsert(out numEvents, out dates, out totalAmount,
						onlyFuture, i_maxDates);
				break;
			}

			return String.Format(Utils.Res.Str(CultResources.STR_Rec_DetailsFormat),
						i_firstPhrase, numEvents, dates, totalAmount) + Environment.NewLine;
		}

		/// <summary> Write to output parameters a dated preview of correcting recurrence,
		/// which is probably destructive. </summary>
		/// <param name="o_count"> How many events would be created. </param>
		/// <param name="o_strDates"> Which dates would be created. </param>
		/// <param name="o_amount"> How much money would be spent (or earned) in total. </param>
		/// <param name="i_onlyFuture"> TRUE to do that only for future events. </param>
		public abstract void PreviewPropagateInsert(out Int32 o_count, out String o_strDates,
				out double o_amount,
				Boolean i_onlyFuture, Int32 i_maxDates);

		//--------------------- Recurrent - related

		/// <summary> Detach events from this recurrency. <br/>
		/// This is to dispose all recurrent events from the
		/// recurrency record, while still keeping the events themselves. </summary>
		public void detachEvents() {
			foreach (CFEvent anEvent in m_Events) {
				anEvent.Recurrent = null;
			}
		}

		/// <summary> Used in deserializing event to link it with the recurrent event. </summary>
		public void attachEvent(CFEvent anEvent) {
			m_Events.Add(anEvent);
		}

		/// <summary> Used in deserializing event to unlink it with the recurrent event. </summary>
		public void detachEvent(CFEvent anEvent) {
			m_Events.Remove(anEvent);
		}

		//------------------------------------------

		/// <summary> Copies data from other event to this one,
		/// including the events list to preserve the recurrency links. </summary>
		public override void CopyDataFrom(CFEventData otherData) {
			// The cast throws if the other data is not a recurrence.
			CFRecurrentBase other = (CFRecurrentBase)otherData;

			// Copying onto itself would clear m_Events before reading it, which would lose every
			// link.
			if (this == other)
				return;

			base.CopyDataFrom(otherData); // sets properties

			// Copy events list:
			this.m_Events.Clear();
			// The same event objects are shared; their Recurrent field still points to whatever it
			// held before.
			foreach (CFEvent anEvent in other.Events)
				this.m_Events.Add(anEvent);
		}

		/// <summary> Events, already scheduled. </summary>
		protected BindingList<CFEvent> m_Events
			= new BindingList<CFEvent>();

	} // end of class CFRecurrentBase

} // end of namespace
