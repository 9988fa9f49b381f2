using System;
using System.Windows.Forms;

using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
    /// <summary>
    /// Dialog for a balance adjuster: the date and the balance the account should have on it.
    /// The caller sets Event to null to add a new adjuster or to a copy to edit; after OK, Event
    /// holds the result.
    /// </summary>
    public partial class AdjustBalanceForm : Form, IEditEventForm, IContentForm
    {
        /// <summary>
        /// The adjuster being edited; null while a new one is being added, until OK creates it.
        /// </summary>
        private CFBalanceAdjuster m_Event;

        /// <summary>
        /// Scratch adjuster used only for validation, so a failed check never changes the one
        /// being edited.
        /// </summary>
        private CFBalanceAdjuster m_EventChecker = new CFBalanceAdjuster();

        public AdjustBalanceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The adjuster being edited, or null to add a new one.
        /// </summary>
        public CFBalanceAdjuster Event
        {
            get { return m_Event; }
            set { m_Event = value; }
        }

        /// <summary>
        /// Copies the form into the adjuster. The balance text is parsed with the current
        /// culture, so a wrong number throws a FormatException.
        /// </summary>
        private void form2Event(CFBalanceAdjuster o_event)
        {
            o_event.Date = DateBox.Value.Date;
            o_event.BalanceDouble = DecimalHelper.EditString2Number(BalanceBox.Text.Trim());
        }

        /// <summary>
        /// Copies the adjuster into the form; a new one starts on today with an empty balance.
        /// </summary>
        private void event2form()
        {
            if (m_Event == null)
            {
                DateBox.Value = DateUtil.Today;
                BalanceBox.Text = "";
            }
            else
            {
                DateBox.Value = m_Event.Date;
                BalanceBox.Text = DecimalHelper.Number2EditString(m_Event.BalanceDouble);
            }
        }

        private void AdjustBalanceForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                event2form();
                BalanceBox.Focus();
                BalanceBox.SelectAll();
            }
        }

        /// <summary>
        /// On OK (the OK button sets the DialogResult) the entry is checked on the scratch adjuster
        /// first; a wrong entry shows the error and keeps the dialog open with the entered values.
        /// </summary>
        private void AdjustBalanceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            string errorMessage = "";
            bool ok;
            try
            {
                form2Event(m_EventChecker);
                ok = m_EventChecker.CheckCorrectness(ref errorMessage);
            }
            catch (FormatException ex)
            {
                errorMessage = ex.Message;
                ok = false;
            }
            catch (OverflowException ex)
            {
                errorMessage = ex.Message;
                ok = false;
            }

            if (!ok)
            {
                MessageBox.Show(errorMessage, CultResources.STR_ErrorAdjustingBalanceTitle,
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;          // Don't allow dialog to close
                return;
            }

            if (m_Event == null)
            {
                m_Event = new CFBalanceAdjuster();
            }
            form2Event(m_Event);
        }

        #region IEditEventForm members

        public CFEventData EventData
        {
            get
            {
                // Null while a new adjuster is being added.
                return m_Event;
            }
            set
            {
                // Throws InvalidCastException if the value is not a CFBalanceAdjuster.
                m_Event = (CFBalanceAdjuster)value;
            }
        }

        /// <summary>
        /// An adjuster sets the balance of its own account, so it cannot be moved to another.
        /// </summary>
        public bool CanChangeAccount
        {
            get { return false; }
        }

        #endregion IEditEventForm members

        #region IContentForm members

        public void DisplayOn(Control i_ParentControl)
        {
            // Moves panel1, holding all the controls, out of this form into the given control.
            this.panel1.Parent = i_ParentControl;
        }

        #endregion IContentForm members
    }
}
