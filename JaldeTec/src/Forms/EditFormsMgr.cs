/*
 * Opens modal dialogs to add or edit balance adjusters, one-off events and recurrent events, and
 * passes confirmed results to the editor given to the constructor. Each of the three forms is
 * created on first use, passed once to the decorateEditForm hook, and reused for every later call.
 * Edits work on a reusable sample object filled from the original with CopyDataFrom, so the
 * original is handed to the editor unchanged alongside the edited sample. Every Call method
 * returns true only when the dialog was confirmed.
 */
namespace JaldeTec.Forms {
	using System.Windows.Forms;
	using CashFlowPlanner.Model;
	using CashFlowPlanner.Undo;

	public class EditFormsMgr : IEditFormsMgr {
		private AdjustBalanceForm m_adjustBalanceForm;
		private EventForm m_eventForm;
		private RecurrentForm m_recurrentForm;
		private CashFlowPlanner.Undo.ICATCEditor _cyridorEditor;

		public EditFormsMgr(ICATCEditor cyridorEditor) {
			_cyridorEditor = cyridorEditor;
		}

		/// <summary>
		/// One sample per kind is shared by all edit calls and overwritten by the next
		/// CopyDataFrom, so it holds only the most recent edit.
		/// </summary>
		CFBalanceAdjuster _balAdjSample = new CFBalanceAdjuster();
		CFEvent _eventSample = new CFEvent();
		CFRecurrent _recurrentSample = new CFRecurrent();

		private AdjustBalanceForm adjustBalanceForm {
			get {
				if(m_adjustBalanceForm == null) {
					m_adjustBalanceForm = new AdjustBalanceForm();
					decorateEditForm(m_adjustBalanceForm);
				}
				return m_adjustBalanceForm;
			}
		}

		private EventForm eventForm {
			get {
				if(m_eventForm == null) {
					m_eventForm = new EventForm();
					decorateEditForm(m_eventForm);
				}
				return m_eventForm;
			}
		}

		private RecurrentForm recurrentForm {
			get {
				if(m_recurrentForm == null) {
					m_recurrentForm = new RecurrentForm();
					decorateEditForm(m_recurrentForm);
				}
				return m_recurrentForm;
			}
		}

		/// <summary>
		/// Empty by default; a subclass can override it to adjust each form once, right after it is
		/// constructed.
		/// </summary>
		protected virtual void decorateEditForm(IEditEventForm editForm) {
		}

		public bool CallAddAdjustBalanceDialog() {
			// The form is reused, so this clears any event left from an earlier edit before
			// showing it for a new adjuster.
			adjustBalanceForm.Event = null;
			adjustBalanceForm.Text = CashFlowPlanner.CultResources.STR_AdjustBalanceTitle;
			// The field is used directly here; it is non-null only because the property getter on
			// the lines above already created the form.
			DialogResult dialogResult = m_adjustBalanceForm.ShowDialog();
			if(dialogResult == DialogResult.OK) {
				_cyridorEditor.AddBalanceAdjuster(adjustBalanceForm.Event);
			}
			return dialogResult == DialogResult.OK;
		}

		public bool CallEditAdjustBalanceDialog(CFBalanceAdjuster i_event) {
			_balAdjSample.CopyDataFrom(i_event);
			_balAdjSample.BalanceDouble = i_event.BalanceDouble;
			adjustBalanceForm.Event = _balAdjSample;
			adjustBalanceForm.Text = CashFlowPlanner.CultResources.STR_EditAdjustBalanceTitle;
			bool ok = (m_adjustBalanceForm.ShowDialog() == DialogResult.OK);
			if(ok) {
				_cyridorEditor.UpdateBalanceAdjuster(i_event, _balAdjSample);
			}
			return ok;
		}

		public bool CallAddEventDialog(CashFlowPlanner.Model.CFEvent eventToCopy = null) {
			eventForm.Event = null;
			eventForm.EventToCopy = eventToCopy;
			// The active plan's type list and tags are handed to the dialog on each call, so it
			// reflects the plan as it is now.
			var activePlan = MainFormBase.Instance.ActivePlan;
			bool ok = eventForm.ShowDialog(activePlan.TypeList, activePlan.AllTags, _cyridorEditor);
			if(ok) {
				_cyridorEditor.AddEvent(eventForm.Event);
			}
			return ok;
		}

		public bool CallEditEventDialog(CashFlowPlanner.Model.CFEvent i_event) {
			// A balance adjuster is also a CFEvent, so it is routed to the adjuster dialog instead
			// of the general event form.
			if(i_event is CFBalanceAdjuster) {
				return CallEditAdjustBalanceDialog(i_event as CFBalanceAdjuster);
			}
			_eventSample.CopyDataFrom(i_event);
			eventForm.Event = _eventSample;
			eventForm.EventToCopy = null;
			var activePlan = MainFormBase.Instance.ActivePlan;
			bool ok = eventForm.ShowDialog(activePlan.TypeList, activePlan.AllTags, _cyridorEditor);
			if(ok) {
				// A confirmed dialog with the delete box checked removes the original; only the
				// update path copies the form fields into the sample.
				if(eventForm.IsDeleteBoxChecked()) {
					_cyridorEditor.RemoveEvent(i_event);
				} else {
					eventForm.Form2Event(_eventSample);
					_cyridorEditor.UpdateEvent(i_event, _eventSample);
				}
			}
			return ok;
		}

		public bool CallAddRecurrentDialog(EventForm initialEventForm = null) {
			var activePlan = MainFormBase.Instance.ActivePlan;
			recurrentForm.Event = null;
			bool ok = recurrentForm.ShowDialog(initialEventForm, activePlan.TypeList, activePlan.AllTags, _cyridorEditor);
			if(ok) {
				// The wait cursor is restored in finally, even if the editor throws.
				Cursor.Current = Cursors.WaitCursor;
				try {
					_cyridorEditor.AddRecurrentEvent(recurrentForm.Event, recurrentForm.OnlyFutureRB.Checked);
				} finally {
					Cursor.Current = Cursors.Default;
				}
			}
			return ok;
		}

		public bool CallEditRecurrentDialog(CFRecurrent i_recurrent) {
			_recurrentSample.CopyDataFrom(i_recurrent);
			recurrentForm.Event = _recurrentSample;
			var activePlan = MainFormBase.Instance.ActivePlan;
			// Editing passes no initial event form, unlike adding, which can start from an
			// existing EventForm.
			bool ok = recurrentForm.ShowDialog(null, activePlan.TypeList, activePlan.AllTags, _cyridorEditor);
			if(ok) {
				Cursor.Current = Cursors.WaitCursor;
				try {
					if(recurrentForm.IsDeleteBoxChecked()) {
						_cyridorEditor.RemoveRecurrentEvent(i_recurrent, recurrentForm.OnlyFutureRB.Checked);
					} else {
						_cyridorEditor.UpdateRecurrentEvent(i_recurrent, _recurrentSample, recurrentForm.OnlyFutureRB.Checked);
					}
				} finally {
					Cursor.Current = Cursors.Default;
				}
			}
			return ok;
		}
	}
}
