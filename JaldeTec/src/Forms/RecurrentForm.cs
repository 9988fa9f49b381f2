/*
 * Edits a recurring event in a dialog: the shared event fields come from EventFormBase, shown in
 * InnerPanel, and a week-days or month-days picker is swapped into panelDays to match the chosen
 * period. User changes lead to updateDetails, which copies the controls into the scratch object
 * m_EventChecker, keeps the occurrence count in step, and shows either the check's error text in
 * red or the change details. Editing the occurrence count runs the other way and derives the until
 * date from it. m_isShowing is a shared guard that makes these handlers return while the form
 * writes to its own controls. m_Event is written only in FormClosing, after OK and a passing
 * check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using CashFlowPlanner.Undo;

namespace JaldeTec.Forms
{
    public partial class RecurrentForm : Form, IEditEventForm, IContentForm
    {
        private CFRecurrent m_Event;
        private EventFormBase m_BaseForm;
        /// <summary>
        /// True while the form sets controls itself; updateDetails, PeriodBox_DataChanged and
        /// occurUpDown_onChange return at once while it is set, so their own writes do not feed
        /// back into each other.
        /// </summary>
        private bool m_isShowing;
        private WeekDaysForm m_WeekDaysForm;
        private MonthDaysForm m_MonthDaysForm;
        /// <summary>
        /// Picker control now parented to panelDays, or null when the period needs none; change it
        /// only through CurDaysControl.
        /// </summary>
        private Control m_CurDaysControl;
        /// <summary>
        /// Non-null only during the ShowDialog overload, so the shown handler copies from it on
        /// that path and on no other.
        /// </summary>
        private EventForm m_initialEventForm;
        /// <summary>
        /// Scratch event that receives the control values for checks and previews, so a cancelled
        /// or failing edit leaves m_Event untouched.
        /// </summary>
        private CFRecurrent m_EventChecker = new CFRecurrent();

        public RecurrentForm()
        {
            InitializeComponent();

            this.PeriodBox.Items.AddRange(PeriodUtil.AllValues);

            // The base form's data changes share the general refresh handler.
            m_BaseForm = new EventFormBase(this);
            m_BaseForm.DisplayOn(this.InnerPanel);

            // The dialog's OK and Cancel keys map to the embedded base form's buttons.
            this.AcceptButton = m_BaseForm.AcceptButton;
            this.CancelButton = m_BaseForm.CancelButton;
            m_BaseForm.FormDataChanged += new EventHandler(SomeControl_DataChanged);

            m_WeekDaysForm = new WeekDaysForm();
            m_MonthDaysForm = new MonthDaysForm();

            // Both pickers report changes through the deferred handler.
            m_WeekDaysForm.FormDataChanged += new EventHandler(panelDays_DataChanged);
            m_MonthDaysForm.FormDataChanged += new EventHandler(panelDays_DataChanged);
        }


        /// Event being edited.  The caller sets this before calling ShowDialog(),
        /// and if the user cancels the input this will have the same value
        /// as it had coming in.  However, the caller should check the return value
        /// to see if the user approved the input.
        /// If editing a new event, this will contain any pre-filled values.
        public CFRecurrent Event
        {
            get { return m_Event; }
            set
            {
                m_Event = value;
            }
        }

        public CFEventTypeList TypeList
        {
            get { return m_BaseForm.TypeList; }
            set
            {
                m_BaseForm.TypeList = value;
            }
        }

        public TagSet AllTags
        {
            get { return m_BaseForm.AllTags; }
            set
            {
                m_BaseForm.AllTags = value;
            }
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK, which FormClosing allows only after
        /// the event passes CheckCorrectness.
        /// </summary>
        public bool ShowDialog(EventForm initialEventForm, CFEventTypeList i_TypeList,
            TagSet i_AllTags, CashFlowPlanner.Undo.ICATCEditor cyridorEditor)
        {
            this.TypeList = i_TypeList;
            this.AllTags = i_AllTags;
            m_BaseForm.CYRIDOREditor = cyridorEditor;

            m_initialEventForm = initialEventForm;
            try
            {
                return this.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                // Cleared even if ShowDialog throws, so a later show does not reuse a stale source
                // form.
                m_initialEventForm = null;
            }
        }

        private void RecurrentForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Loading fires ValueChanged and similar events on many controls; the guard mutes
                // them and one updateDetails runs after the finally block.
                m_isShowing = true;
                try
                {
                    m_BaseForm.OnShow();
                    event2form();
                    if (m_initialEventForm != null)
                    {
                        // When started from a single event form, its shared fields and date
                        // override what event2form loaded, and both the first and until date take
                        // that date.
                        m_BaseForm.CopyFrom(m_initialEventForm.BaseForm);
                        this.FirstDateBox.Value = m_initialEventForm.DateBox.Value.Date;
                        this.UntilDateBox.Value = m_initialEventForm.DateBox.Value.Date;
                    }
                    this.OnlyFutureRB.Checked = true;
                    this.EndOfYearCBox.Checked = false;
                    // The picker follows m_Event, so a new event shows the select-period label.
                    updatePanelDays(m_Event);
                }
                finally
                {
                    m_isShowing = false;
                }
                updateDetails(true);
            }
        }

        public bool IsDeleteBoxChecked()
        {
            // Deletion counts only when an existing event is edited; for a new event this is false
            // whatever the box shows.
            return m_BaseForm.IsDeleteBoxChecked() && m_Event != null;
        }

        #region Private Methods

        private void form2Event(CFRecurrent o_event, bool includingDaysForm = true, bool isCheckingEvent = false)
        {
            o_event.FirstDate = FirstDateBox.Value.Date;
            o_event.UntilDate = UntilDateBox.Value.Date;
            // No selection (-1) is read as period 0.
            o_event.Period = (CFPeriod)((this.PeriodBox.SelectedIndex < 0) ? 0 :
                                        this.PeriodBox.SelectedIndex);
            m_BaseForm.Form2Event(o_event, isCheckingEvent);

            // When false, the pickers are not read, so selections made for the previous period are
            // not applied to a newly chosen one.
            if (includingDaysForm)
            {
                if (PeriodUtil.IsWeekPeriod(o_event.Period))
                {
                    m_WeekDaysForm.Form2Event(o_event);
                }
                else if (PeriodUtil.IsMonthPeriod(o_event.Period))
                {
                    m_MonthDaysForm.Form2Event(o_event);
                }
            }
        }

        private void event2form()
        {
            m_BaseForm.Event2Form(m_Event, m_Event == null);

            if (m_Event == null)
            {
                this.Text = CultResources.STR_AddNewRecEventTitle;
                FirstDateBox.Value = DateUtil.Today;
                UntilDateBox.Value = DateUtil.Today;
                this.PeriodBox.SelectedIndex = 0;
                // A new event starts with one occurrence, first and until date both today, and
                // period index 0.
                OccurUpDown.Value = 1;
            }
            else
            {
                this.Text = CultResources.STR_EditRecEventTitle;
                FirstDateBox.Value = m_Event.FirstDate.Date;
                UntilDateBox.Value = m_Event.UntilDate.Date;
                this.PeriodBox.SelectedIndex = (int)(m_Event.Period);
                OccurUpDown.Value = m_Event.ProjectedOccurrence;
            }
        }

        #endregion Private Methods

        #region Event Handlers

        private void RecurrentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The scratch object is filled and checked first; m_Event is created or
                // overwritten only when the check passes.
                form2Event(m_EventChecker, true, true);
                string errorText = "";
                if (m_EventChecker.CheckCorrectness(ref errorText))
                {
                    if (m_Event == null)
                    {
                        m_Event = new CFRecurrent();
                    }
                    form2Event(m_Event);
                }
                else
                {
                    MessageBox.Show(errorText,
                        CultResources.STR_ErrorEditingEvent,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // Cancelling the close keeps the dialog open after the error so the user can
                    // correct the input.
                    e.Cancel = true;
                }
            }
        }

        private void EndOfYearCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (EndOfYearCBox.Checked)
            {
                // Uses whichever is later of today and the first date, so a first date in year Y
                // gives 31 December of Y. Setting the value fires the until date's change handler
                // and refreshes the details.
                DateTime baseDate = DateUtil.Today > FirstDateBox.Value ? DateUtil.Today : FirstDateBox.Value;
                UntilDateBox.Value = new DateTime(baseDate.Year, 12, 31);
                // The until date stays locked while the box is checked; unchecking only unlocks it
                // and keeps the value.
                UntilDateBox.Enabled = false;
            }
            else
            {
                UntilDateBox.Enabled = true;
            }
        }

        private void updateDetails(bool includingDaysForm = true)
        {
            if (m_isShowing)
            {
                return;
            }
            DetailsBox.Clear();
            // The count is recomputed from the dates and period, and OccurUpDown is updated under
            // the guard so occurUpDown_onChange does not turn it back into an until date.
            form2Event(m_EventChecker, includingDaysForm, true);
            int expectedOccurrence = m_EventChecker.ProjectedOccurrence;
            if (OccurUpDown.Value != expectedOccurrence)
            {
                m_isShowing = true;
                try
                {
                    OccurUpDown.Value = expectedOccurrence;
                } finally
                {
                    m_isShowing = false;
                }
            }
            string errorText = "";
            if (m_EventChecker.CheckCorrectness(ref errorText) == false)
            {
                DetailsBox.ForeColor = Color.Red;
                DetailsBox.Text = errorText;
                return;
            }
            else
            {
                DetailsBox.ForeColor = SystemColors.WindowText;
                // DetailsBox was cleared above, so the appended text replaces the old contents.
                updateCorrectDetails();
            }
        }

        private void updateCorrectDetails()
        {
            // Compares the stored event (null for a new one) with the edited values in the scratch
            // event.
            string details =
                CFRecurrentBase.GetCorrectDetails(m_Event, m_EventChecker, OnlyFutureRB.Checked, IsDeleteBoxChecked());
            DetailsBox.Text += details;
        }

        private void SomeControl_DataChanged(object sender, EventArgs e)
        {
            updateDetails(true);
        }

        private void panelDays_DataChanged(object sender, EventArgs e)
        {
            // Deferred with BeginInvoke, so the refresh runs after the picker's own change
            // handling has returned.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                updateDetails(true);
            })
            );
        }

        private void FirstDateBox_ValueChanged(object sender, EventArgs e)
        {
            // A new first date moves a year-end until date with it, and gets the same refresh as a
            // new period, including rebuilding the days panel.
            if (EndOfYearCBox.Checked)
                EndOfYearCBox_CheckedChanged(sender, e);
            PeriodBox_DataChanged(sender, e);
        }

        private void PeriodBox_DataChanged(object sender, EventArgs e)
        {
            if (m_isShowing)
            {
                return;
            }
            // Reads without the pickers, then rebuilds the picker from the scratch event that now
            // holds the new period.
            updateDetails(false);
            m_isShowing = true;
            try
            {
                updatePanelDays(m_EventChecker);
            }
            finally
            {
                m_isShowing = false;
            }
        }

        #endregion Event Handlers

        #region Panel with Day-of-Month or Day-of-Week CheckBoxes

        private Control CurDaysControl
        {
            get
            {
                return m_CurDaysControl;
            }
            set
            {
                if (m_CurDaysControl != value)
                {
                    if (m_CurDaysControl != null)
                    {
                        // Detaching the old control removes it from panelDays before the new one
                        // is added; assigning the current value does nothing.
                        m_CurDaysControl.Parent = null;
                    }
                    m_CurDaysControl = value;
                    if (m_CurDaysControl != null)
                    {
                        m_CurDaysControl.Parent = panelDays;
                        // Brought in front of labelDays, which shares panelDays.
                        m_CurDaysControl.BringToFront();
                    }
                }
            }
        }

        private void updatePanelDays(CFRecurrent i_event)
        {
            // Clearing first detaches the old picker even when the new period uses the same one.
            CurDaysControl = null;

            // No event is treated as no period, so only the select-period prompt is shown.
            CFPeriod period = (i_event == null) ? CFPeriod.NotSpecified : i_event.Period;

            switch (period)
            {
                case CFPeriod.NotSpecified:
                    labelDays.Text = CultResources.STR_LabelSelectPeriod;
                    break;
                case CFPeriod.Day:
                    labelDays.Text = CultResources.STR_LabelEachDay;
                    break;
                // Periods that are neither week nor month periods leave the panel empty and
                // labelDays unchanged.
                default:
                    if (PeriodUtil.IsWeekPeriod(period))
                    {
                        m_WeekDaysForm.Event2Form(i_event);
                        CurDaysControl = m_WeekDaysForm.BaseControl;
                    }
                    else if (PeriodUtil.IsMonthPeriod(period))
                    {
                        m_MonthDaysForm.Event2Form(i_event);
                        CurDaysControl = m_MonthDaysForm.BaseControl;
                    }
                    break;
            }
        }

        #endregion Panel with Day-of-Month or Day-of-Week CheckBoxes

        private void OccurUpDown_ValueChanged(object sender, EventArgs e)
        {
            occurUpDown_onChange();
        }

        private void occurUpDown_onChange()
        {
            if (m_isShowing)
            {
                return;
            }
            form2Event(m_EventChecker, true, true);
            // The until date matching this count is read back from the scratch event after the
            // count is set.
            m_EventChecker.ProjectedOccurrence = (int)OccurUpDown.Value;
            if (UntilDateBox.Value != m_EventChecker.UntilDate.Date)
            {
                // End of year is unchecked first, which unlocks the until date before its new
                // value fires a details refresh.
                EndOfYearCBox.Checked = false;
                UntilDateBox.Value = m_EventChecker.UntilDate.Date;
            }
        }

        private void OccurUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Deferred with BeginInvoke, so the control has handled the key before the count is
            // read.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                occurUpDown_onChange();
            })
            );
        }

        #region IEditEventForm members

        public CFEventData EventData
        {
            get
            {
                return m_Event;
            }
            set
            {
                // A value that is not a CFRecurrent throws InvalidCastException; null is stored as
                // is.
                m_Event = (CFRecurrent)value;
            }
        }

        #endregion IEditEventForm members

        #region IContentForm members
        public void DisplayOn(Control i_ParentControl)
        {
            // Moves the whole content panel into another control, so the editor can be embedded
            // outside this window.
            panel1.Parent = i_ParentControl;
        }

        public bool CanChangeAccount { get { return false; } }
        #endregion
    }
}
