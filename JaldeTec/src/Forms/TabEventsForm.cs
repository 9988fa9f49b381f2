/*
 * Shows one account's filtered events in a read-only grid, with a filter panel above it and a
 * daily balance chart below it, each in a split container whose splitter shrinks and locks when
 * that panel collapses. Binding points the binding source at the account's filtered list and
 * subscribes to its rename and add events, and unbinding undoes both. Edits, moves, copies and
 * deletes go through the editor or MainFormBase.Instance rather than the grid, which only selects,
 * scrolls and formats rows. After scrolls, resizes and jumps, the date range of the rows on screen
 * is passed to the chart, and every selection change refreshes the filter panel's selected sum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The form itself is not shown: DisplayOn moves panel1 into a host control, and account
    /// renames are then written to that host's Text.
    /// </summary>
    public class TabEventsForm : Form, ITabContentForm
    {
        private FilterForm m_FilterForm;
        private DailyBalanceChart m_DailyBalanceChart;

        private CFAccount m_Account;
        private GridRowDragDropper m_eventDragDropper = new GridRowDragDropper();
        /// <summary>
        /// Reused for every delete and cleared before it is filled, so it only holds the events of
        /// the latest delete.
        /// </summary>
        private List<CFEvent> _eventsToDelete = new List<CFEvent>();
        /// <summary>
        /// Used for drag-drop moves and the move up and move down menu items; deletes and the edit
        /// dialogs go through MainFormBase.Instance instead.
        /// </summary>
        private ICATCEditor m_CyridorEditor;

        /// <summary>
        /// Filter splitter distance measured from the top, saved on collapse; 0 means nothing was
        /// saved.
        /// </summary>
        private int m_UncollapsedFilterSplitterDistance;
        /// <summary>
        /// Chart height measured from the bottom of splitContainer2, saved on collapse so the chart
        /// keeps its height if the container is resized; 0 means nothing was saved.
        /// </summary>
        private int m_UncollapsedChartSplitterDistance;

        /// <summary>
        /// Both fonts are created lazily by the first Balance cell that is formatted; the bold one
        /// is derived from that cell's font.
        /// </summary>
        private Font m_GridRegularFont;
        private Font m_GridBoldFont;

        private IContainer components = null;
        private Panel panel1;
        private BindingSource EventsBindingSource;
        private ImageList imageList1;
        private ContextMenuStrip EventsGridContextMenu;
        private ToolStripMenuItem MenuItemEventEdit;
        private ToolStripMenuItem MenuItemRecurrentEdit;
        private ToolStripMenuItem MenuItemEventDelete;
        private ToolStripMenuItem MenuItemMoveUp;
        private ToolStripMenuItem MenuItemMoveDown;
        private ToolStripMenuItem MenuItemCreateACopy;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        public DataGridView EventsGrid;
        private DataGridViewTextBoxColumn WeekDay;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn IncExp;
        private DataGridViewTextBoxColumn EventType;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn Tags;
        private DataGridViewImageColumn Recurrent;
        private DataGridViewTextBoxColumn Amount;
        private DataGridViewTextBoxColumn Balance;

        public TabEventsForm(ICATCEditor cyridorEditor)
        {
            InitializeComponent();

            m_CyridorEditor = cyridorEditor;

            m_FilterForm = new FilterForm(m_CyridorEditor);
            // Runs the handler once before subscribing, so the splitter matches the filter's
            // starting collapsed state.
            m_FilterForm_OnCollapsedChange();
            m_FilterForm.DisplayOn(this.splitContainer1.Panel1);
            m_FilterForm.OnCollapsedChange += m_FilterForm_OnCollapsedChange;

            m_DailyBalanceChart = new DailyBalanceChart();
            m_DailyBalanceChart_OnCollapsedChange();
            m_DailyBalanceChart.DisplayOn(this.splitContainer2.Panel2);
            m_DailyBalanceChart.OnCollapsedChange += m_DailyBalanceChart_OnCollapsedChange;
            m_DailyBalanceChart.OnDateClick += m_DailyBalanceChart_OnDateClick;

            HandleUISettingsChange();

            m_eventDragDropper.OnCheckDragDropGridRow += m_eventDragDropper_OnCheckDragDropGridRow;
            m_eventDragDropper.OnDragDropGridRow += m_eventDragDropper_OnDragDropGridRow;
            // The grid is registered only after both handlers are attached.
            m_eventDragDropper.RegisterGrid(EventsGrid);
        }

        private void m_DailyBalanceChart_OnDateClick(DateTime date)
        {
            // The date is mapped to an index in the filtered list, which is also the grid row
            // index because the grid is bound to FilteredEvents; the view scrolls there without
            // changing the selection.
            int filteredIndex = m_Account.GetFilteredEventIndexForDate(date);
            scrollToEventIndex(filteredIndex, false);
        }

        private bool m_eventDragDropper_OnDragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex)
        {
            // Both indices are grid rows and therefore positions in the filtered list, which the
            // editor and account work in.
            return m_CyridorEditor.MoveFilteredEvent(m_Account, i_oldIndex, i_newIndex);
        }

        private bool m_eventDragDropper_OnCheckDragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex)
        {
            return m_Account.CanMoveFilteredEvent(i_oldIndex, i_newIndex, true);
        }

        private void m_FilterForm_OnCollapsedChange()
        {
            // When collapsing, Panel1 shrinks to end 4 pixels below the top of the filter's fields
            // group and the splitter is locked.
            if (m_FilterForm.Collapsed)
            {
                m_UncollapsedFilterSplitterDistance = splitContainer1.SplitterDistance;
                splitContainer1.Panel1MinSize = m_FilterForm.FieldsGroup.Location.Y + 4;
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
                splitContainer1.IsSplitterFixed = true;
            }
            else
            {
                splitContainer1.Panel1MinSize = m_FilterForm.panel1.MinimumSize.Height;
                // Only a collapse stores a distance, so the first expand, including the one the
                // constructor triggers, falls back to the minimum height.
                if (m_UncollapsedFilterSplitterDistance == 0) // did not store it
                {
                    splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
                }
                else
                {
                    splitContainer1.SplitterDistance = m_UncollapsedFilterSplitterDistance;
                }
                splitContainer1.IsSplitterFixed = false;
            }
        }

        private void m_DailyBalanceChart_OnCollapsedChange()
        {
            if (m_DailyBalanceChart.Collapsed)
            {
                // For example, with a client height of 600 and the splitter at 400, the value 200
                // is stored; collapsing then places the splitter at 600 minus the button panel's
                // height, leaving only the buttons visible.
                m_UncollapsedChartSplitterDistance = splitContainer2.ClientSize.Height - splitContainer2.SplitterDistance;
                splitContainer2.SplitterDistance = splitContainer2.ClientSize.Height - m_DailyBalanceChart.ButtonPanel.Height;
                splitContainer2.IsSplitterFixed = true;
            }
            else
            {
                // Restoring from the bottom keeps the chart's height: if the container has grown
                // to 700, the splitter goes to 700 - 200 = 500.
                if (m_UncollapsedChartSplitterDistance != 0)
                {
                    splitContainer2.SplitterDistance = splitContainer2.ClientSize.Height - m_UncollapsedChartSplitterDistance;
                }
                splitContainer2.IsSplitterFixed = false;
            }
        }

        public void DisplayOn(Control i_ParentControl)
        {
            // Moves the whole layout, not the form, into the host control.
            panel1.Parent = i_ParentControl;
        }

        public void BindToPlan(CashFlowPlan i_Plan)
        {
            bindToAccountImpl(i_Plan.ActiveAccount);
        }

        public void BindToAccount(CashFlowPlan i_Plan, CFAccount acc)
        {
            // The plan is not used; only the given account is bound.
            bindToAccountImpl(acc);
        }

        private void bindToAccountImpl(CFAccount acc)
        {
            // Detaches from the previous account so its renames and new events no longer reach here.
            if (m_Account != null)
            {
                m_Account.OnAccountNameChange -= m_Account_OnAccountNameChange;
                m_Account.OnAddEvent -= m_Account_OnAddEvent;
            }
            m_Account = acc;
            // The filter is set up from the account before the grid is bound to the account's
            // filtered events.
            m_FilterForm.InitFromAccount(m_Account);
            EventsBindingSource.DataSource = m_Account.FilteredEvents;
            m_DailyBalanceChart.BindToAccount(m_Account);

            // Runs after binding, so the chart receives the date range of rows that belong to the
            // new account.
            updateVisibleGridFrame();

            m_Account.OnAccountNameChange += m_Account_OnAccountNameChange;
            m_Account.OnAddEvent += m_Account_OnAddEvent;
        }

        private void m_Account_OnAccountNameChange()
        {
            // Writes to the host control that DisplayOn placed panel1 in.
            panel1.Parent.Text = m_Account.Name;
        }

        public CFAccount Account
        {
            get { return m_Account; }
        }

        public void UnbindFromPlan()
        {
            if (m_Account != null)
            {
                m_Account.OnAccountNameChange -= m_Account_OnAccountNameChange;
                m_Account.OnAddEvent -= m_Account_OnAddEvent;
                m_Account = null;
            }
            // No current row is left, so removing the rows cannot make SelectionChanged select one
            // whose event is already gone (Mono raises it while the rows are removed).
            clearSelection();
            EventsBindingSource.DataSource = null;
        }

        public void HandleUISettingsChange()
        {
        }

        private void EventsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the top-left corner cell has both indices negative; a plain column-header
            // double-click falls through to the branch below.
            if (e.ColumnIndex < 0 && e.RowIndex < 0) // header was double-clicked
            {
                clearSelection();
                ScrollToCurrentEvent();
            }
            else if (EventsBindingSource.Current is CFEvent)
            {
                // The current event's Recurrent value is cast to CFRecurrent and may be null.
                CFRecurrent rec = (CFRecurrent)(EventsBindingSource.Current as CFEvent).Recurrent;
                // Double-clicking the Recurrent column of a recurring event opens its recurrence
                // dialog; every other cell edits the event itself.
                if (rec != null && e.ColumnIndex >= 0 && e.ColumnIndex < EventsGrid.Columns.Count && EventsGrid.Columns[e.ColumnIndex].Name == "Recurrent")
                {
                    MainFormBase.Instance.EditFormsMgr.CallEditRecurrentDialog(rec);
                }
                else
                {
                    callEditEventDialog();
                }
            }
        }

        private void callEditEventDialog()
        {
            // The dialog works on the copy from GetEventForEdit; when it returns true, the
            // original event is selected again at its possibly changed row.
            CFEvent editedEvent = (CFEvent)EventsBindingSource.Current;
            if (MainFormBase.Instance.EditFormsMgr.CallEditEventDialog(editedEvent.GetEventForEdit()))
            {
                selectEvent(editedEvent);
            }
        }

        private void m_Account_OnAddEvent(CFEvent i_event)
        {
            // Every event added to the bound account becomes the selected row, or the selection is
            // cleared if filtering hides it.
            selectEvent(i_event);
        }

        private void selectEvent(CFEvent i_event)
        {
            int filteredIndex = i_event.FilteredIndex;
            // A negative FilteredIndex means the event is not in the filtered list, so there is no
            // row to select.
            if (filteredIndex >= 0)
            {
                scrollToEventIndex(filteredIndex, true);
            }
            else
            {
                EventsGrid.ClearSelection();
            }
        }

        public void ScrollToCurrentEvent()
        {
            int currentevtindex = m_Account.GetCurFilteredEventIndex();
            // An index outside the grid's rows leaves nothing selected.
            if (currentevtindex >= 0 && currentevtindex < EventsGrid.Rows.Count)
            {
                scrollToEventIndex(currentevtindex, true);
            }
            else
            {
                EventsGrid.ClearSelection();
            }
            updateVisibleGridFrame();
        }

        private void scrollToEventIndex(int index, bool selectTheEvent)
        {
            // Empty grids and out-of-range indices are ignored, which covers the -1 passed by End
            // on an empty list.
            if (EventsGrid.Rows.Count == 0 || index < 0 || index >= EventsGrid.Rows.Count)
            {
                return;
            }

            int visibleRows = EventsGrid.DisplayedRowCount(false);
            int topRow = topDisplayedRow();
            // The top row is excluded, so a target on the top row is scrolled as well.
            if (topRow < index && index < topRow + visibleRows)
            {
                if (selectTheEvent)
                {
                    exclusiveSelectRow(index);
                }
                return;
            }

            // The target is centred: index 100 with 20 visible rows scrolls so that row 90 is on
            // top.
            int scrollToRow = index - visibleRows / 2;
            if (scrollToRow < 0) scrollToRow = 0;
            if (scrollToRow >= EventsGrid.Rows.Count) scrollToRow = EventsGrid.Rows.Count;
            EventsGrid.FirstDisplayedScrollingRowIndex = scrollToRow;
            // Mono's setter above only stores the value: current cells scroll, then the selection is put back.
            if (topDisplayedRow() == topRow)
            {
                // Setting CurrentCell changes the selection, so the selected rows are saved first
                // and selected again afterwards.
                List<DataGridViewRow> selected = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in EventsGrid.SelectedRows) selected.Add(row);
                // Making the last row of the wanted window current and then its first row forces
                // the grid to scroll until scrollToRow is at the top.
                EventsGrid.CurrentCell = EventsGrid.Rows[Math.Min(scrollToRow + visibleRows - 1, EventsGrid.Rows.Count - 1)].Cells[0];
                EventsGrid.CurrentCell = EventsGrid.Rows[scrollToRow].Cells[0];
                clearSelection();
                foreach (DataGridViewRow row in selected) row.Selected = true;
            }

            if (selectTheEvent)
            {
                exclusiveSelectRow(index);
            }

            updateVisibleGridFrame();
        }

        /// <summary>
        /// The row at the top of the grid's rows on screen, read by a hit test under the column
        /// headers, because Mono keeps FirstDisplayedScrollingRowIndex as code last set it, not as
        /// the grid scrolled; -1 when no row is there.
        /// </summary>
        private int topDisplayedRow()
        {
            // Point (1, header height + 1) lies just below the column headers, so the hit row is
            // the top visible row.
            return EventsGrid.HitTest(1, EventsGrid.ColumnHeadersHeight + 1).RowIndex;
        }

        /// <summary>
        /// Passes the date range of the rows on screen to the chart.
        /// The top row may be -1, and top plus displayed count points one past
        /// the last visible row, so both are clamped. For example, top 40 with 25 rows shown gives
        /// 65, which becomes 49 when there are 50 rows.
        /// </summary>
        private void updateVisibleGridFrame()
        {
            if (EventsGrid.Rows.Count == 0)
            {
                return;
            }

            int topRow = topDisplayedRow();
            int bottomRow = topRow + EventsGrid.DisplayedRowCount(false);

            if (topRow < 0) topRow = 0;
            if (bottomRow < 0) bottomRow = 0;
            if (topRow >= EventsGrid.Rows.Count) topRow = EventsGrid.Rows.Count - 1;
            if (bottomRow >= EventsGrid.Rows.Count) bottomRow = EventsGrid.Rows.Count - 1;
            // Also clamped to the filtered list, because the dates are read from that list by row
            // index.
            if (bottomRow >= m_Account.FilteredEvents.Count) bottomRow = m_Account.FilteredEvents.Count - 1;

            DateTime topDate = m_Account.FilteredEvents[topRow].Date;
            DateTime bottomDate = m_Account.FilteredEvents[bottomRow].Date;

            m_DailyBalanceChart.ShowVisibleGridRange(topDate, bottomDate);
        }

        private void EventsGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row, cell and bound event are looked up for every formatted cell, and all styling
            // depends on the column's Name from InitializeComponent.
            DataGridViewCell cell = EventsGrid[e.ColumnIndex, e.RowIndex];
            string column = EventsGrid.Columns[e.ColumnIndex].Name;
            DataGridViewRow row = EventsGrid.Rows[e.RowIndex];
            CFEvent eventRow = (CFEvent)row.DataBoundItem;

            if (column == "Date")
            {
                // Formatting the Date cell styles the whole row through its DefaultCellStyle, so
                // every cell in the row shares these colours.
                DateTime date = eventRow.Date.Date;

                // Past dates are grey; today and later are black.
                if (date < DateUtil.Today)
                {
                    row.DefaultCellStyle.ForeColor = Color.Gray;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = Color.Black;
                }
                // Today's yellow background takes precedence over the pale yellow of events marked
                // to check.
                if (date == DateUtil.Today)
                {
                    row.DefaultCellStyle.BackColor = Color.Yellow;
                }
                else
                {
                    if (eventRow.IsToCheck)
                    {
                        row.DefaultCellStyle.BackColor = Color.FromArgb(0xFF, 0xFF, 0xC8);
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
            else if (column == "IncExp")
            {
                // Balance adjusters are brown whatever their direction, and the direction colours
                // are skipped.
                if (eventRow is CFBalanceAdjuster)
                {
                    e.CellStyle.ForeColor = Color.Brown;
                    return;
                }

                CFDirection direction = eventRow.Direction;
                if (direction == CFDirection.Expense)
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
                else if (direction == CFDirection.Income)
                {
                    e.CellStyle.ForeColor = Color.DarkGreen;
                }
            }
            else if (column == "Amount")
            {
                if (eventRow.Direction == CFDirection.Expense)
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.DarkGreen;
                }
            }
            else if (column == "Balance")
            {
                // A balance of zero or less is always red, even on the current balance event,
                // although that event's font is still bold.
                if (eventRow.Balance <= 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
                else if (eventRow == m_Account.CurrentBalanceEvent)
                {
                    e.CellStyle.BackColor = Color.Lime;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (m_GridBoldFont == null)
                {
                    m_GridRegularFont = e.CellStyle.Font;
                    m_GridBoldFont = new Font(e.CellStyle.Font, FontStyle.Bold);
                }
                if (eventRow == m_Account.CurrentBalanceEvent)
                {
                    e.CellStyle.Font = m_GridBoldFont;
                }
                else
                {
                    e.CellStyle.Font = m_GridRegularFont;
                }
            }
            else if (column == "Recurrent")
            {
                // The bound recurrence object is replaced by an image from imageList1, looked up
                // by the keys set in InitializeComponent; only recurring events get a tooltip.
                if (!(e.Value is CFRecurrent))
                {
                    e.Value = imageList1.Images["Empty.bmp"];
                    cell.ToolTipText = "";
                }
                else
                {
                    e.Value = imageList1.Images["Recurrent.bmp"];
                    cell.ToolTipText = CultResources.STR_RecurrentLinkToolTip;
                }
            }
        }

        private void EventsGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Rows are never removed from the grid itself; events are removed from the account
            // after confirmation.
            e.Cancel = true; /* we want it to be deleted, but in another way - from the CFAccount */
        }

        private void confirmAndDeleteSelectedEvents()
        {
            // With no selected rows the method returns and no question is shown.
            int ct = EventsGrid.SelectedRows.Count;

            if (ct == 0)
            {
                return;
            }

            string sQuestion;

            if (ct == 1)
            {
                sQuestion = CultResources.STR_DeleteSelEventQn;
            }
            else
            {
                // With several rows, the count fills the message's placeholder.
                sQuestion = string.Format(CultResources.STR_DeleteSelEventsQn, ct);
            }

            DialogResult diaResult = MessageBox.Show(sQuestion, CultResources.STR_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // The dialog shows OK and Cancel only; Yes is accepted as well.
            if (diaResult == DialogResult.Yes || diaResult == DialogResult.OK)
            {
                _eventsToDelete.Clear();
                // The events are collected from the selected rows first, since a row of a removed
                // event has no bound item.
                foreach (DataGridViewRow row in EventsGrid.SelectedRows)
                {
                    CFEvent eventRow = (CFEvent)row.DataBoundItem;
                    _eventsToDelete.Add(eventRow);
                }

                MainFormBase.Instance.CyridorEditor.RemoveEvents(_eventsToDelete);
                // Mono raised SelectionChanged before the balances were recomputed.
                RecalcSelectedSum();
            }
        }

        private void EventsGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Unless Ctrl or Shift alone is held, the current row is selected again if it has been
            // deselected, so keyboard moves always select the row they reach.
            if (EventsGrid.CurrentRow != null && Control.ModifierKeys != Keys.Control && Control.ModifierKeys != Keys.Shift
                && !(EventsGrid.CurrentRow.Selected))
            {
                EventsGrid.CurrentRow.Selected = true;
            }
            // The sum is recalculated on every selection change.
            RecalcSelectedSum();
        }

        private void clearSelection()
        {
            EventsGrid.ClearSelection();
            EventsGrid.CurrentCell = null;
            // Rows still selected are cleared one by one, going backwards because each deselection
            // removes the row from SelectedRows.
            for (int i = EventsGrid.SelectedRows.Count - 1; i >= 0; i--)
            {
                EventsGrid.SelectedRows[i].Selected = false;
            }
        }

        private void exclusiveSelectRow(int rowIndex)
        {
            // Everything is cleared first; setting CurrentCell then makes the row current, and
            // with full-row selection and the SelectionChanged handler it ends up the only
            // selected row.
            clearSelection();
            EventsGrid.CurrentCell = EventsGrid.Rows[rowIndex].Cells[0];
        }

        private void RecalcSelectedSum()
        {
            double sum = 0;
            foreach (DataGridViewRow row in EventsGrid.SelectedRows)
            {
                // Mono raises SelectionChanged while a removed event's row is still in the grid;
                // that row has no item any more.
                CFEvent eventRow = row.DataBoundItem as CFEvent;
                if (eventRow != null)
                    sum += eventRow.AmountDouble;
            }

            m_FilterForm.UpdateSelectedSum(sum);
        }

        private void EventsGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // A plain click selects only that row and sets up the menu for its event; Ctrl or
                // Shift clicks leave multi-selection to the grid and disable the menu, whose items
                // act on the current event alone.
                if (ModifierKeys == Keys.None)
                {
                    exclusiveSelectRow(e.RowIndex);
                    enableContextMenu();
                }
                else if (ModifierKeys == Keys.Control)
                {
                    EventsGridContextMenu.Enabled = false;
                }
                else if (ModifierKeys == Keys.Shift)
                {
                    EventsGridContextMenu.Enabled = false;
                }
            }
            else
            {
                // Clicks on a header row also disable the menu.
                EventsGridContextMenu.Enabled = false;
            }
        }

        private void enableContextMenu()
        {
            EventsGridContextMenu.Enabled = true;

            CFEvent selected = EventsBindingSource.Current as CFEvent;
            // Move Down maps to moving the event forward and Move Up to moving it backward, each
            // enabled only when the account allows the move; balance adjusters cannot be copied.
            MenuItemRecurrentEdit.Enabled = (selected.Recurrent != null);
            MenuItemMoveDown.Enabled = m_Account.CanMoveEventForward(selected);
            MenuItemMoveUp.Enabled = m_Account.CanMoveEventBackward(selected);
            MenuItemCreateACopy.Enabled = !(selected is CFBalanceAdjuster);
        }

        private void MenuItemEventEdit_Click(object sender, EventArgs e)
        {
            if (EventsGrid.CurrentRow != null)
            {
                callEditEventDialog();
            }
        }

        private void MenuItemRecurrentEdit_Click(object sender, EventArgs e)
        {
            if (EventsGrid.CurrentRow != null)
            {
                CFRecurrent rec = (CFRecurrent)(EventsBindingSource.Current as CFEvent).Recurrent;
                if (rec != null)
                {
                    MainFormBase.Instance.EditFormsMgr.CallEditRecurrentDialog(rec);
                }
            }
        }

        private void MenuItemMoveUp_Click(object sender, EventArgs e)
        {
            if (EventsGrid.CurrentRow != null)
            {
                CFEvent selected = EventsBindingSource.Current as CFEvent;
                // The editor returns the event's new row index, which then becomes the only
                // selected row.
                int newEventPos = m_CyridorEditor.MoveEventBackward(selected);
                exclusiveSelectRow(newEventPos);
            }
        }

        private void MenuItemMoveDown_Click(object sender, EventArgs e)
        {
            if (EventsGrid.CurrentRow != null)
            {
                CFEvent selected = EventsBindingSource.Current as CFEvent;
                int newEventPos = m_CyridorEditor.MoveEventForward(selected);
                exclusiveSelectRow(newEventPos);
            }
        }

        private void MenuItemEventDelete_Click(object sender, EventArgs e)
        {
            if (EventsGrid.CurrentRow != null)
            {
                confirmAndDeleteSelectedEvents();
            }
        }

        private void MenuItemCreateACopy_Click(object sender, EventArgs e)
        {
            if (EventsGrid.CurrentRow != null)
            {
                CFEvent selected = EventsBindingSource.Current as CFEvent;
                // The copy from GetEventForEdit goes to the add dialog, so a new event is created
                // and the selected one is left as it is.
                CFEvent eventCopy = selected.GetEventForEdit();

                MainFormBase.Instance.EditFormsMgr.CallAddEventDialog(eventCopy);
            }
        }

        private void EventsGrid_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling changes which dates are visible, but Mono's grid reports its
            // vertical scrolls as horizontal, so every scroll updates the frame.
            updateVisibleGridFrame();
        }

        private void EventsGrid_SizeChanged(object sender, EventArgs e)
        {
            // A resize changes how many rows are displayed, and with it the date range passed to
            // the chart.
            updateVisibleGridFrame();
        }

        private void EventsGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void EventsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.Modifiers == Keys.None)
            {
                // Return and Space are consumed even when no single event is selected for editing.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
                {
                    if (EventsGrid.SelectedRows.Count == 1 && (EventsBindingSource.Current is CFEvent))
                    {
                        callEditEventDialog();
                    }
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    confirmAndDeleteSelectedEvents();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Home)
                {
                    ScrollToCurrentEvent();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.End)
                {
                    // End goes to the last event in the filtered list, using ShownEvents from
                    // FilteredList as the count.
                    int lastEntry = m_Account.FilteredList.ShownEvents - 1;
                    scrollToEventIndex(lastEntry, true);
                    e.Handled = true;
                }
            }
        }

        public Control SetFocusToGrid()
        {
            // The grid is returned so the caller knows which control received focus.
            EventsGrid.Select();
            return EventsGrid;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds the context menu, the binding source
            // and the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabEventsForm));
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dateCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle descriptionCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle recurrentCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle amountCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle balanceCellStyle = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.EventsGrid = new DataGridView();
            this.WeekDay = new DataGridViewTextBoxColumn();
            this.Date = new DataGridViewTextBoxColumn();
            this.IncExp = new DataGridViewTextBoxColumn();
            this.EventType = new DataGridViewTextBoxColumn();
            this.Description = new DataGridViewTextBoxColumn();
            this.Tags = new DataGridViewTextBoxColumn();
            this.Recurrent = new DataGridViewImageColumn();
            this.Amount = new DataGridViewTextBoxColumn();
            this.Balance = new DataGridViewTextBoxColumn();
            this.EventsGridContextMenu = new ContextMenuStrip(this.components);
            this.MenuItemEventEdit = new ToolStripMenuItem();
            this.MenuItemRecurrentEdit = new ToolStripMenuItem();
            this.MenuItemMoveUp = new ToolStripMenuItem();
            this.MenuItemMoveDown = new ToolStripMenuItem();
            this.MenuItemCreateACopy = new ToolStripMenuItem();
            this.MenuItemEventDelete = new ToolStripMenuItem();
            this.EventsBindingSource = new BindingSource(this.components);
            this.panel1 = new Panel();
            this.imageList1 = new ImageList(this.components);
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)(this.EventsGrid)).BeginInit();
            this.EventsGridContextMenu.SuspendLayout();
            ((ISupportInitialize)(this.EventsBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.EventsGrid);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            // 
            // EventsGrid
            // 
            resources.ApplyResources(this.EventsGrid, "EventsGrid");
            this.EventsGrid.AllowUserToAddRows = false;
            this.EventsGrid.AllowUserToDeleteRows = false;
            this.EventsGrid.AutoGenerateColumns = false;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 9.75F);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            this.EventsGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.EventsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EventsGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.WeekDay,
                this.Date,
                this.IncExp,
                this.EventType,
                this.Description,
                this.Tags,
                this.Recurrent,
                this.Amount,
                this.Balance});
            this.EventsGrid.ContextMenuStrip = this.EventsGridContextMenu;
            this.EventsGrid.DataSource = this.EventsBindingSource;
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = SystemColors.Window;
            gridCellStyle.Font = new Font("Microsoft Sans Serif", 9.75F);
            gridCellStyle.ForeColor = SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            gridCellStyle.SelectionForeColor = SystemColors.ControlText;
            gridCellStyle.WrapMode = DataGridViewTriState.False;
            this.EventsGrid.DefaultCellStyle = gridCellStyle;
            this.EventsGrid.Name = "EventsGrid";
            this.EventsGrid.ReadOnly = true;
            rowHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = SystemColors.Control;
            rowHeaderCellStyle.Font = new Font("Microsoft Sans Serif", 9.75F);
            rowHeaderCellStyle.ForeColor = SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            rowHeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = DataGridViewTriState.True;
            this.EventsGrid.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.EventsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.EventsGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.EventsGrid_CellDoubleClick);
            this.EventsGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.EventsGrid_CellFormatting);
            this.EventsGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.EventsGrid_CellMouseDown);
            this.EventsGrid.Scroll += new ScrollEventHandler(this.EventsGrid_Scroll);
            this.EventsGrid.SelectionChanged += new EventHandler(this.EventsGrid_SelectionChanged);
            this.EventsGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.EventsGrid_UserDeletingRow);
            this.EventsGrid.SizeChanged += new EventHandler(this.EventsGrid_SizeChanged);
            this.EventsGrid.KeyDown += new KeyEventHandler(this.EventsGrid_KeyDown);
            this.EventsGrid.KeyPress += new KeyPressEventHandler(this.EventsGrid_KeyPress);
            // 
            // WeekDay
            // 
            this.WeekDay.DataPropertyName = "DayOfWeek";
            resources.ApplyResources(this.WeekDay, "WeekDay");
            this.WeekDay.Name = "WeekDay";
            this.WeekDay.ReadOnly = true;
            // 
            // Date
            // 
            this.Date.DataPropertyName = "DateStr";
            dateCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Date.DefaultCellStyle = dateCellStyle;
            resources.ApplyResources(this.Date, "Date");
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            // 
            // IncExp
            // 
            this.IncExp.DataPropertyName = "DirectionName";
            resources.ApplyResources(this.IncExp, "IncExp");
            this.IncExp.Name = "IncExp";
            this.IncExp.ReadOnly = true;
            // 
            // EventType
            // 
            this.EventType.DataPropertyName = "EventTypeName";
            resources.ApplyResources(this.EventType, "EventType");
            this.EventType.Name = "EventType";
            this.EventType.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            descriptionCellStyle.WrapMode = DataGridViewTriState.True;
            this.Description.DefaultCellStyle = descriptionCellStyle;
            resources.ApplyResources(this.Description, "Description");
            this.Description.MaxInputLength = 256;
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Tags
            // 
            this.Tags.DataPropertyName = "TagsStr";
            resources.ApplyResources(this.Tags, "Tags");
            this.Tags.Name = "Tags";
            this.Tags.ReadOnly = true;
            // 
            // Recurrent
            // 
            this.Recurrent.DataPropertyName = "Recurrent";
            recurrentCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Recurrent.DefaultCellStyle = recurrentCellStyle;
            resources.ApplyResources(this.Recurrent, "Recurrent");
            this.Recurrent.Name = "Recurrent";
            this.Recurrent.ReadOnly = true;
            this.Recurrent.Resizable = DataGridViewTriState.True;
            this.Recurrent.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "AmountDisplayString";
            amountCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            amountCellStyle.NullValue = null;
            this.Amount.DefaultCellStyle = amountCellStyle;
            resources.ApplyResources(this.Amount, "Amount");
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            // 
            // Balance
            // 
            this.Balance.DataPropertyName = "BalanceDisplayString";
            balanceCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            balanceCellStyle.NullValue = null;
            this.Balance.DefaultCellStyle = balanceCellStyle;
            resources.ApplyResources(this.Balance, "Balance");
            this.Balance.Name = "Balance";
            this.Balance.ReadOnly = true;
            // 
            // EventsGridContextMenu
            // 
            resources.ApplyResources(this.EventsGridContextMenu, "EventsGridContextMenu");
            this.EventsGridContextMenu.Items.AddRange(new ToolStripItem[] {
                this.MenuItemEventEdit,
                this.MenuItemRecurrentEdit,
                this.MenuItemMoveUp,
                this.MenuItemMoveDown,
                this.MenuItemCreateACopy,
                this.MenuItemEventDelete});
            this.EventsGridContextMenu.Name = "ContextMenu";
            // 
            // MenuItemEventEdit
            // 
            resources.ApplyResources(this.MenuItemEventEdit, "MenuItemEventEdit");
            this.MenuItemEventEdit.Name = "MenuItemEventEdit";
            this.MenuItemEventEdit.Click += new EventHandler(this.MenuItemEventEdit_Click);
            // 
            // MenuItemRecurrentEdit
            // 
            resources.ApplyResources(this.MenuItemRecurrentEdit, "MenuItemRecurrentEdit");
            this.MenuItemRecurrentEdit.Name = "MenuItemRecurrentEdit";
            this.MenuItemRecurrentEdit.Click += new EventHandler(this.MenuItemRecurrentEdit_Click);
            // 
            // MenuItemMoveUp
            // 
            resources.ApplyResources(this.MenuItemMoveUp, "MenuItemMoveUp");
            this.MenuItemMoveUp.Name = "MenuItemMoveUp";
            this.MenuItemMoveUp.Click += new EventHandler(this.MenuItemMoveUp_Click);
            // 
            // MenuItemMoveDown
            // 
            resources.ApplyResources(this.MenuItemMoveDown, "MenuItemMoveDown");
            this.MenuItemMoveDown.Name = "MenuItemMoveDown";
            this.MenuItemMoveDown.Click += new EventHandler(this.MenuItemMoveDown_Click);
            // 
            // MenuItemCreateACopy
            // 
            resources.ApplyResources(this.MenuItemCreateACopy, "MenuItemCreateACopy");
            this.MenuItemCreateACopy.Name = "MenuItemCreateACopy";
            this.MenuItemCreateACopy.Click += new EventHandler(this.MenuItemCreateACopy_Click);
            // 
            // MenuItemEventDelete
            // 
            resources.ApplyResources(this.MenuItemEventDelete, "MenuItemEventDelete");
            this.MenuItemEventDelete.Name = "MenuItemEventDelete";
            this.MenuItemEventDelete.Click += new EventHandler(this.MenuItemEventDelete_Click);
            // 
            // EventsBindingSource
            // 
            this.EventsBindingSource.DataSource = typeof(CFEvent);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Name = "panel1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Empty.bmp");
            this.imageList1.Images.SetKeyName(1, "Recurrent.bmp");
            // 
            // TabEventsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TabEventsForm";
            this.ShowInTaskbar = false;
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)(this.EventsGrid)).EndInit();
            this.EventsGridContextMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.EventsBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
