using System;
using System.Drawing;
using System.Windows.Forms;

using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The Recurrent tab: a grid of the plan's recurrent events. A double-click, Enter or Space
    /// opens the recurrent event in the edit dialog; the Delete key opens it too, as the dialog
    /// holds the delete box and the choice between only future and also past events.
    /// </summary>
    public partial class TabRecurrentForm : Form, ITabContentForm
    {
        private CashFlowPlan m_Plan;
        private ICATCEditor m_CyridorEditor;
        private GridRowDragDropper m_recurrentDragDropper = new GridRowDragDropper();

        public TabRecurrentForm(ICATCEditor cyridorEditor)
        {
            InitializeComponent();

            m_CyridorEditor = cyridorEditor;

            // Rows are reordered through the editor, so the move can be undone.
            m_recurrentDragDropper.OnCheckDragDropGridRow += m_recurrentDragDropper_OnCheckDragDropGridRow;
            m_recurrentDragDropper.OnDragDropGridRow += m_recurrentDragDropper_OnDragDropGridRow;
            m_recurrentDragDropper.RegisterGrid(RecurrentGrid);
        }

        /// <summary>
        /// The form's content is moved into the host control; the Form itself is only a container
        /// for it.
        /// </summary>
        public void DisplayOn(Control i_ParentControl)
        {
            panel1.Parent = i_ParentControl;
        }

        public void BindToPlan(CashFlowPlan i_Plan)
        {
            m_Plan = i_Plan;
            RecurrentBindingSource.DataSource = m_Plan.RecurrentEvents;
        }

        public void UnbindFromPlan()
        {
            m_Plan = null;
            RecurrentBindingSource.DataSource = null;
        }

        /// <summary>
        /// The account column matters only when the plan has more than one account.
        /// </summary>
        public bool AccountColumnVisible
        {
            get { return RecAccount.Visible; }
            set { RecAccount.Visible = value; }
        }

        /// <summary>
        /// Amounts and dates are formatted when the cells are painted, so a repaint shows them
        /// with the new decimal places and date format.
        /// </summary>
        public void HandleUISettingsChange()
        {
            RecurrentGrid.Invalidate();
        }

        #region private

        private CFRecurrent currentRecurrent
        {
            get { return RecurrentBindingSource.Current as CFRecurrent; }
        }

        private void callEditRecurrentDialog()
        {
            CFRecurrent rec = currentRecurrent;
            if (rec == null)
            {
                return;
            }
            if (MainFormBase.Instance.EditFormsMgr.CallEditRecurrentDialog(rec))
            {
                refreshGrid();
                // Reselects the event unless the dialog deleted it.
                int index = RecurrentBindingSource.IndexOf(rec);
                if (index >= 0 && index < RecurrentGrid.Rows.Count)
                {
                    RecurrentGrid.ClearSelection();
                    RecurrentGrid.CurrentCell = RecurrentGrid.Rows[index].Cells[firstVisibleColumnIndex()];
                }
            }
        }

        private int firstVisibleColumnIndex()
        {
            DataGridViewColumn column = RecurrentGrid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return column == null ? 0 : column.Index;
        }

        /// <summary>
        /// Rereads the list, as the count of created events changes without a notice when single
        /// events are deleted on the Events tab.
        /// </summary>
        private void refreshGrid()
        {
            if (RecurrentBindingSource.DataSource != null)
            {
                RecurrentBindingSource.ResetBindings(false);
            }
        }

        private bool m_recurrentDragDropper_OnCheckDragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex)
        {
            return m_CyridorEditor != null && m_Plan != null
                && i_oldIndex >= 0 && i_newIndex >= 0 && i_oldIndex != i_newIndex
                && i_oldIndex < RecurrentGrid.Rows.Count && i_newIndex < RecurrentGrid.Rows.Count;
        }

        private bool m_recurrentDragDropper_OnDragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex)
        {
            bool moved = m_CyridorEditor.MoveRecurrent(i_oldIndex, i_newIndex);
            refreshGrid();
            return moved;
        }

        private void panel1_VisibleChanged(object sender, EventArgs e)
        {
            // The tab was brought to front.
            if (panel1.Visible)
            {
                refreshGrid();
            }
        }

        private void RecurrentGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks are left to the grid.
            if (e.RowIndex >= 0)
            {
                callEditRecurrentDialog();
            }
        }

        private void RecurrentGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // Only unmodified keys are handled; modified keys keep the grid's own behaviour.
            if (e.Modifiers == Keys.None)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space || e.KeyCode == Keys.Delete)
                {
                    callEditRecurrentDialog();
                    // Marked handled even when no dialog opens, so the grid does not move to the
                    // next row or delete the row by itself.
                    e.Handled = true;
                }
            }
        }

        private void RecurrentGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            e.Cancel = true; /* recurrent events are deleted through the edit dialog and the editor */
        }

        private void RecurrentGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= RecurrentGrid.Rows.Count)
            {
                return;
            }
            CFRecurrent rec = RecurrentGrid.Rows[e.RowIndex].DataBoundItem as CFRecurrent;
            if (rec == null)
            {
                return;
            }

            string column = RecurrentGrid.Columns[e.ColumnIndex].Name;
            if (column == "RecAccount")
            {
                e.Value = rec.Account == null ? "" : rec.Account.Name;
                e.FormattingApplied = true;
            }
            else if (column == "RecDirection")
            {
                if (rec.Direction == CFDirection.Expense)
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
                else if (rec.Direction == CFDirection.Income)
                {
                    e.CellStyle.ForeColor = Color.DarkGreen;
                }
            }
            else if (column == "RecAmount")
            {
                // Anything that is not an expense is green, as on the Events tab.
                if (rec.Direction == CFDirection.Expense)
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.DarkGreen;
                }
            }
        }

        #endregion
    }
}
