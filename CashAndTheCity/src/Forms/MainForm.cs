/*
 * The main window of the planner, which routes its toolbar, menu, keyboard, drag-and-drop and
 * lifecycle events to a MainFormBase that owns the plan editor, the undo manager and the file
 * commands. The constructor builds four tab forms on that base's shared editor, shows each on its
 * tab page and registers it with the base. The settings tab then pushes UI-setting changes to this
 * form and to both grid tabs. In return the base calls back through the IMainForm members to bind
 * a plan, set the title, refresh the balance and register UI settings. The printDocument1 handlers
 * print the events grid page by page, with layout state reset in BeginPrint and carried across
 * PrintPage calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using CashFlowPlanner.Undo;
using JaldeTec.Forms;
using JaldeTec.Utils;
using CashAndTheCity.Properties;

namespace CashAndTheCity.Forms {

    public partial class MainForm : Form, IMainForm {

        /// <summary>
        /// Hub for every command on this form; it is created from this form and its initial title,
        /// and all tab forms share its CyridorEditor.
        /// </summary>
        private MainFormBase m_MainFormBase;
        private TabEventsForm m_TabEventsForm;
        private TabRecurrentForm m_TabRecurrentForm;
        private TabSettingsForm m_TabSettingsForm;
        private TabStatsForm m_TabStatsForm;
        private AboutBox m_AboutBox;
        private EditFormsMgr m_EditFormsMgr;
        /// <summary>
        /// Set by KeyDown when a shortcut consumed the key, so the KeyPress raised for the same
        /// keystroke is ignored; KeyDown clears it again on every new key.
        /// </summary>
        private bool m_keyAlreadyHandled;

        /// <summary>
        /// InitializeComponent must run first, because MainFormBase reads this.Text and the tab
        /// pages must exist before the tab forms are displayed on them.
        /// </summary>
        public MainForm() {
            m_keyAlreadyHandled = false;
            InitializeComponent();

            m_MainFormBase = new MainFormBase( this, this.Text );

            m_TabRecurrentForm = new TabRecurrentForm( m_MainFormBase.CyridorEditor );
            // recurrent tab is 1st to set up all of them to filter rendered items, need better filtering mechanism later
            m_TabRecurrentForm.DisplayOn( RecurrentPage );
            m_MainFormBase.RegisterTab( m_TabRecurrentForm );
            // The recurrent grid hides its account column, while the events tab keeps the default.
            m_TabRecurrentForm.AccountColumnVisible = false;

            m_TabEventsForm = new TabEventsForm( m_MainFormBase.CyridorEditor );
            // events tab is 2nd to switch activeFilter back to events, need better filtering mechanism later
            m_TabEventsForm.DisplayOn( EventsPage );
            m_MainFormBase.RegisterTab( m_TabEventsForm );

            m_TabSettingsForm = new TabSettingsForm( m_MainFormBase.CyridorEditor );
            m_TabSettingsForm.DisplayOn( ConfigPage );
            m_MainFormBase.RegisterTab( m_TabSettingsForm );

            m_TabStatsForm = new TabStatsForm( m_MainFormBase.CyridorEditor );
            m_TabStatsForm.DisplayOn( StatsPage );
            m_MainFormBase.RegisterTab( m_TabStatsForm );

            // Settings Tab should notify all forms that had grids in case it might mess with their columns
            m_TabSettingsForm.OnUISettingsChange += handleUISettingsChange;
            // Handlers run in the order they were added, so the balance box is refreshed before
            // the events and recurrent grids react.
            m_TabSettingsForm.OnUISettingsChange += m_TabEventsForm.HandleUISettingsChange;
            m_TabSettingsForm.OnUISettingsChange += m_TabRecurrentForm.HandleUISettingsChange;

            // Every change in undo history re-evaluates which undo and redo controls are enabled.
            m_MainFormBase.UndoManager.OnChange += ReEnableUndoRedoButtons;
            
        }

        /// <summary>
        /// Reached through the settings tab's OnUISettingsChange event, so the balance box is
        /// redrawn whenever UI settings change.
        /// </summary>
        private void handleUISettingsChange() {
            updateCurrentBalance();
        }

        private void MainForm_Load( object sender, EventArgs e ) {
            m_MainFormBase.OnMainFormLoad();
        }

        /// <summary>
        /// When AutoCheckForUpdate returns true, both the license check and the title refresh are
        /// skipped for this start.
        /// </summary>
        private void MainForm_Shown( object sender, EventArgs e ) {
            m_MainFormBase.OnMainFormShown();

            if ( !m_MainFormBase.UpdateChecker.AutoCheckForUpdate() ) {  // no pad update notification?
                BuyForm.AutoCheckLicense(); // then check for BuyForm
                m_MainFormBase.UpdateMainTitle();
            }
        }

        /// <summary>
        /// Both values come straight from application settings, with no checks on them.
        /// </summary>
        public void GetAppURLs( out string PAD_URL, out string Download_URL ) {
            PAD_URL = Settings.Default.PAD_URL;
            Download_URL = Settings.Default.Download_URL;
        }

        /// <summary>
        /// Null when the base has no active account; updateCurrentBalance handles that case.
        /// </summary>
        CFAccount activeAccount {
            get {
                return m_MainFormBase.ActiveAccount;
            }
        }
        /// <summary>
        /// With no account the text is "0" and the colour is left as it was (red from the designer
        /// at start). Otherwise the box turns lime only when the balance exceeds
        /// DecimalHelper.Epsilon. For example, 12.5 gives lime, while 0, any negative balance or
        /// one within Epsilon of zero gives red.
        /// </summary>
        private void updateCurrentBalance() {
            if ( activeAccount == null )
                BalanceTextBox.Text = "0";
            else {
                BalanceTextBox.Text = DecimalHelper.Number2DisplayString( activeAccount.CurrentBalanceDouble );
                if ( activeAccount.CurrentBalanceDouble > DecimalHelper.Epsilon )
                    BalanceTextBox.BackColor = Color.Lime;
                else BalanceTextBox.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Stops without a dialog when the base reports that the file changed on disk. Otherwise it
        /// switches to the Events tab before opening the add dialog with a null argument.
        /// </summary>
        private void callAddNewEvent() {
            if ( m_MainFormBase.CheckIfFileWasChangedExternally() )
                return;
            MainTabControl.SelectedTab = EventsPage;
            m_MainFormBase.EditFormsMgr.CallAddEventDialog( null );
        }
        private void AddButton_Click( object sender, EventArgs e ) {
            callAddNewEvent();
        }

        /// <summary>
        /// Same guard and tab switch as callAddNewEvent, then opens the balance adjustment dialog.
        /// </summary>
        private void callAddBalanceAdjuster() {
            if ( m_MainFormBase.CheckIfFileWasChangedExternally() )
                return;
            MainTabControl.SelectedTab = EventsPage;
            m_MainFormBase.EditFormsMgr.CallAddAdjustBalanceDialog();
        }

        private void AdjustBalanceButton_Click( object sender, EventArgs e ) {
            callAddBalanceAdjuster();
        }

        /// <summary>
        /// Leaves the user on Events or Recurrent, and switches to Recurrent only from any other
        /// tab. For example, adding from Stats moves to Recurrent, while adding from Events stays
        /// there.
        /// </summary>
        private void callAddRecurrentEvent() {
            if ( m_MainFormBase.CheckIfFileWasChangedExternally() )
                return;
            if ( MainTabControl.SelectedTab != EventsPage && MainTabControl.SelectedTab != RecurrentPage ) {
                MainTabControl.SelectedTab = RecurrentPage;
            }
            m_MainFormBase.EditFormsMgr.CallAddRecurrentDialog( null );
        }

        private void AddRecurrentButton_Click( object sender, EventArgs e ) {
            callAddRecurrentEvent();
        }

        /// <summary>
        /// Save and Save As differ only in the flag passed to SavePlan: false here, true for Save
        /// As.
        /// </summary>
        private void SaveButton_Click( object sender, EventArgs e ) {
            m_MainFormBase.SavePlan( false );
        }

        private void SaveAsButton_Click(object sender, EventArgs e) {
            m_MainFormBase.SavePlan( true );
        }

        private void RenameButton_Click( object sender, EventArgs e ) {
            m_MainFormBase.RenameFile();
        }

        private void OpenButton_Click( object sender, EventArgs e ) {
            m_MainFormBase.ChooseAndOpenPlan();
        }

        private void AndroidButton_Click(object sender, EventArgs e)
        {
            m_MainFormBase.ShowAndroidAd();
        }

        /// <summary>
        /// The About box is built once on first use and reused, modally, on every later click.
        /// </summary>
        private void AboutButton_Click( object sender, EventArgs e ) {
            if ( m_AboutBox == null ) {
                m_AboutBox = new AboutBox();
                m_AboutBox.AppLongName = CultResources.STR_AppLongName;
                m_AboutBox.AppVersionCategory = CultResources.STR_AboutVersionFreeware;
            }
            m_AboutBox.ShowDialog();
        }

        private void NewButton_Click( object sender, System.EventArgs e ) {
            m_MainFormBase.CreateNewPlan();
        }

        /// <summary>
        /// If KeepItOpen returns true the close is cancelled and OnMainFormClose is not called; the
        /// close hook runs only when the window really closes.
        /// </summary>
        private void MainForm_FormClosing( object sender, FormClosingEventArgs e ) {
            if ( m_MainFormBase.KeepItOpen() )
                e.Cancel = true;
            else
                m_MainFormBase.OnMainFormClose();
        }

        private void ImportFromExcel_Click( object sender, EventArgs e ) {
            m_MainFormBase.ImportFromExcel();
        }
        private void ImportFromCSVMenuItem_Click( object sender, EventArgs e ) {
            m_MainFormBase.ImportFromCSV();
        }

        /// <summary>
        /// The Excel export receives both the events and recurrent tabs, while the CSV export below
        /// receives only the events tab.
        /// </summary>
        private void ExportToExcel_Click( object sender, EventArgs e ) {
            m_MainFormBase.ExportToExcel( m_TabEventsForm, m_TabRecurrentForm );
        }
        private void ExportToCSV_Click( object sender, EventArgs e ) {
            m_MainFormBase.ExportToCSV( m_TabEventsForm );
        }

        /// <summary>
        /// Entering the Events tab moves keyboard focus to the grid that SetFocusToGrid returns.
        /// Statistics are recalculated only when the Stats tab is the one now shown.
        /// </summary>
        private void MainTabControl_Selected( object sender, TabControlEventArgs e ) {
            if ( MainTabControl.SelectedTab == EventsPage ) {
                this.ActiveControl = m_TabEventsForm.SetFocusToGrid();
            }
            updateStatsIfActive();
        }

        /// <summary>
        /// Keeps statistics work limited to the moments when the Stats tab is visible.
        /// </summary>
        private void updateStatsIfActive() {
            if ( MainTabControl.SelectedTab == StatsPage ) {
                m_TabStatsForm.Recalculate();
            }
        }

        private void MainForm_DragEnter( object sender, DragEventArgs e ) {
            m_MainFormBase.OnMainForm_DragEnter( e );          
        }

        private void MainForm_DragDrop( object sender, DragEventArgs e ) {
            m_MainFormBase.OnMainForm_DragDrop( e );
        }

        // - IMainForm implementation ----------------------------------------------
        public static void _SetShowDecimals( bool showDec ) {
            // Only writes the shared setting value; it neither saves settings nor refreshes any
            // grid.
            JaldeTec.Properties.Settings.Default.ShowDecimals = showDec;
        }
        
        /// <summary>
        /// Called after a plan is bound. It scrolls the events grid to the current event, refreshes
        /// statistics if they are visible and re-syncs the undo and redo controls.
        /// </summary>
        public void BindThePlanToTheForm() {
            m_TabEventsForm.ScrollToCurrentEvent();
            updateStatsIfActive();
            ReEnableUndoRedoButtons();
        }

        public void UnbindThePlan() {
        }

        public void SetTitle( string title ) {
            this.Text = title;
        }

        public void UpdateCurrentBalance() {
            this.updateCurrentBalance();
        }

        /// <summary>
        /// Forces the tab strip to repaint after a save.
        /// </summary>
        public void AfterSavingPlan() {
            MainTabControl.Invalidate();
        }

        /// <summary>
        /// Registers the form and five grids, each under a fixed name string. It must run after the
        /// constructor, because it reads grids from the tab forms.
        /// </summary>
        public void RegisterUISettings( UISettings UISettings ) {
            UISettings.AddForm( this, "MainForm" );
            UISettings.AddGrid( m_TabEventsForm.EventsGrid, "EventsGrid" );
            UISettings.AddGrid( m_TabRecurrentForm.RecurrentGrid, "RecurrentGrid" );
            UISettings.AddGrid( m_TabStatsForm.IncomeGrid, "IncomeGrid" );
            UISettings.AddGrid( m_TabStatsForm.ExpenseGrid, "ExpenseGrid" );
            UISettings.AddGrid( m_TabStatsForm.MonthGrid, "MonthGrid" );
        }

        // ====== EDIT FORMS MANAGEMENT 
        public IEditFormsMgr EditFormsMgr {
            // Created lazily on first access and then reused; it is built on the same editor as
            // the tab forms.
            get {
                if ( m_EditFormsMgr == null )
                    m_EditFormsMgr = new EditFormsMgr( m_MainFormBase.CyridorEditor );
                return m_EditFormsMgr;
            }
        }

        /// <summary>
        /// Runs each time the window gains focus. The returned flag is ignored here, since only the
        /// check itself is wanted.
        /// </summary>
        private void MainForm_Activated( object sender, EventArgs e ) {
            m_MainFormBase.CheckIfFileWasChangedExternally();
        }

        private void MainTabControl_DoubleClick( object sender, EventArgs e ) {
        }

        /// <summary>
        /// The form receives keys before its child controls because KeyPreview is set in the
        /// designer. The modifier test is exact: Ctrl+S, Ctrl+O, Ctrl+Z and Ctrl+P match, but
        /// Ctrl+Shift+S does not. Insert or numeric-keypad Add with no modifiers adds an event.
        /// </summary>
        private void MainForm_KeyDown( object sender, KeyEventArgs e ) {
            if ( e.Handled ) return;
            m_keyAlreadyHandled = false;

            if ( e.Modifiers == Keys.Control ) {
                if ( e.KeyCode == Keys.S ) {
                    // Setting the flag matters for keypad Add, which also produces a '+' KeyPress;
                    // without it a second add dialog would open for the same keystroke.
                    e.Handled = m_keyAlreadyHandled = true;
                    m_MainFormBase.SavePlan( false );
                } else if ( e.KeyCode == Keys.O ) {
                    e.Handled = m_keyAlreadyHandled = true;
                    m_MainFormBase.ChooseAndOpenPlan();
                } else if ( e.KeyCode == Keys.Z ) {
                    e.Handled = m_keyAlreadyHandled = true;
                    UndoButton_Click( sender, e );
                } else if ( e.KeyCode == Keys.P ) {
                    e.Handled = m_keyAlreadyHandled = true;
                    _showPrintPreview();
                }
            } else if ( e.Modifiers == Keys.None ) {
                if ( e.KeyCode == Keys.Insert || e.KeyCode == Keys.Add ) {
                    e.Handled = m_keyAlreadyHandled = true;
                    callAddNewEvent();
                }
            }
        }

        /// <summary>
        /// Character shortcuts: '+' adds an event, '*' adds a recurrent event and '=' opens the
        /// balance adjuster. Keys already consumed in KeyDown are skipped.
        /// </summary>
        private void MainForm_KeyPress( object sender, KeyPressEventArgs e ) {
            if ( e.Handled || m_keyAlreadyHandled ) return;   // это нужно, потому что в системе вылетает beep при неактивном клюиваче

            if ( e.KeyChar == '+' ) {
                e.Handled = true;
                callAddNewEvent();
            } else if ( e.KeyChar == '*' ) {
                e.Handled = true;
                callAddRecurrentEvent();
            } else if ( e.KeyChar == '=' ) {
                e.Handled = true;
                callAddBalanceAdjuster();
            }
        }

        private void printToolStripMenuItem_Click( object sender, EventArgs e ) {
            _showPrintPreview();
        }

        /// <summary>
        /// The preview is run by the base, which receives the events grid and the current window
        /// title.
        /// </summary>
        private void _showPrintPreview() {
            m_MainFormBase.PrintPreview( m_TabEventsForm.EventsGrid, this.Text );
        }

        /// <summary>
        /// Print layout state shared by BeginPrint and PrintPage; it persists across the pages of
        /// one print job and is reset for the next job.
        /// </summary>
        private StringFormat strFormat; //Used to format the grid rows.
        private int iCellHeight = 0; //Used to get/set the datagridview cell height
        private int iTotalWidth = 0; //
        private int iHeaderHeight = 0; //
        private int iRow = 0;//Used as counter
        private bool bFirstPage = false; //Used to check whether we are printing first page
        private bool bNewPage = false;// Used to check whether we are printing a new page
        private List<int> arrColumnLefts = new List<int>();//Used to save left coordinates of columns
        private List<int> arrColumnWidths = new List<int>();//Used to save column widths

        /// <summary>
        /// Resets every counter and column list so each print or preview starts at row 0 on a first
        /// page. iTotalWidth sums the on-screen column widths, which are later scaled to the page
        /// width.
        /// </summary>
        private void printDocument1_BeginPrint( object sender, PrintEventArgs e ) {
            //Set the Format of printing-string.
            strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Trimming = StringTrimming.EllipsisCharacter;

            arrColumnLefts.Clear();
            arrColumnWidths.Clear();
            iCellHeight = 0;
            iHeaderHeight = 0;
            iRow = 0;
            bFirstPage = true;
            bNewPage = true;
            iPageNum = 0;

            iTotalWidth = 0;
            // Calculating Total Width
            foreach ( DataGridViewColumn dgvColumn in m_TabEventsForm.EventsGrid.Columns ) {
                iTotalWidth += dgvColumn.Width;
            }
        }

        /// <summary>
        /// Incremented at the start of every PrintPage and reset to 0 in BeginPrint, so the first
        /// page prints as page 1.
        /// </summary>
        int iPageNum = 0; //

        /// <summary>
        /// Prints rows from iRow onward until the next row would not fit, then sets HasMorePages so
        /// the same handler is called again for the rest.
        /// </summary>
        private void printDocument1_PrintPage( object sender, PrintPageEventArgs e ) {
            DataGridView eventsGrid = m_TabEventsForm.EventsGrid;
            Font fontBold = new Font( eventsGrid.Font, FontStyle.Bold );

            //Page number
            iPageNum++;

            //Setting the LEFT of each column based on LEFT of First Column
            int left = e.MarginBounds.Left;

            //Setting the TOP of each column based on TOP of Page
            int top = e.MarginBounds.Top;
            bool more = false;
            int columnWidth = 0;

            //Here we would be doing the settings for each column in foreach loop
            //Loop for evaluating settings for each column and saving to be used
            //Later

            if ( bFirstPage ) {
                foreach ( DataGridViewColumn GridCol in eventsGrid.Columns ) {
                    columnWidth = (int) System.Math.Floor( (double) GridCol.Width / iTotalWidth *
                        e.MarginBounds.Width );

                    // Measuring string to get the required height for each cell
                    iHeaderHeight = System.Math.Max( iHeaderHeight, (int) ( e.Graphics.MeasureString( GridCol.HeaderText, 
                        GridCol.InheritedStyle.Font, columnWidth ).Height ) + 11 ); // 11 margin for header

                    arrColumnLefts.Add( left );
                    arrColumnWidths.Add( columnWidth );
                    left += columnWidth;
                }
            }


            // iRow is not reset here, so a later page resumes on the row that did not fit before.
            while ( iRow <= eventsGrid.Rows.Count - 1 ) {
                DataGridViewRow GridRow = eventsGrid.Rows[iRow];

                // Measuring string to get the required height for each cell
                iCellHeight = GridRow.Height + 5;
                int iCount = 0;

                //Check whether the current page settings allo more rows to print
                if ( top + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top ) {
                    bNewPage = true;
                    bFirstPage = false;
                    more = true;
                    break;
                } else {
                    // The title with page number is drawn at the left and the date and time at the
                    // right, both placed above MarginBounds.Top; the column header row then starts
                    // at the top margin.
                    if ( bNewPage ) {
                        //Draw Header
                        String header = this.Text + ", page " + iPageNum.ToString();
                        e.Graphics.DrawString( header, fontBold, 
                            Brushes.Black, e.MarginBounds.Left,
                            e.MarginBounds.Top - e.Graphics.MeasureString( header,
                                fontBold, e.MarginBounds.Width ).Height - 13 );

                        String timenow = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString();
                        e.Graphics.DrawString( timenow, fontBold, 
                            Brushes.Black, e.MarginBounds.Left + ( e.MarginBounds.Width - 
                                 e.Graphics.MeasureString( timenow, fontBold, 
                                     e.MarginBounds.Width ).Width ),
                            e.MarginBounds.Top - e.Graphics.MeasureString( header, fontBold,
                                e.MarginBounds.Width ).Height - 13 );

                        top = e.MarginBounds.Top;
                        foreach ( DataGridViewColumn GridCol in eventsGrid.Columns ) {
                            e.Graphics.FillRectangle( Brushes.LightSkyBlue,
                                new Rectangle( arrColumnLefts[iCount], top, arrColumnWidths[iCount], iHeaderHeight ) );
                            e.Graphics.DrawRectangle( Pens.Black, 
                                new Rectangle( arrColumnLefts[iCount], top, arrColumnWidths[iCount], iHeaderHeight ) );
                            using ( Brush headerBrush = new SolidBrush( GridCol.InheritedStyle.ForeColor ) )
                                e.Graphics.DrawString( GridCol.HeaderText, GridCol.InheritedStyle.Font,
                                    headerBrush, 
                                    new RectangleF( arrColumnLefts[iCount], top, arrColumnWidths[iCount], iHeaderHeight ), 
                                    strFormat );
                            iCount++;
                        }
                        bNewPage = false;
                        top += iHeaderHeight;
                    }
                    // Cells are matched to the saved column lefts and widths by their position in
                    // the row.
                    iCount = 0;
                    //Draw Columns Contents
                    foreach ( DataGridViewCell Cel in GridRow.Cells ) {
                        if ( Cel.Value != null ) {

                            int left2 = arrColumnLefts[iCount];
                            int width2 = arrColumnWidths[iCount];

                            // Images are drawn unscaled and centred in the cell. For example, a
                            // 16-wide image in a 40-wide column is shifted right by 12.
                            if ( Cel.OwningColumn is DataGridViewImageColumn ) {
                                Image img = (Image) Cel.FormattedValue;
                                left2 += width2 / 2 - img.Width / 2;
                                int top2 = top + iCellHeight / 2 - img.Height / 2;
                                e.Graphics.DrawImageUnscaled( img, left2, top2 );
                            } else {
                                // Right-aligned cells are shifted so the measured text ends at the
                                // column's right edge; every other alignment starts at the
                                // column's left.
                                if ( Cel.InheritedStyle.Alignment == DataGridViewContentAlignment.MiddleRight )
                                    left2 += width2 - (int) ( e.Graphics.MeasureString( Cel.Value.ToString(),
                                        Cel.InheritedStyle.Font, width2 ).Width );

                                using ( Brush cellBrush = new SolidBrush( Cel.InheritedStyle.ForeColor ) )
                                    e.Graphics.DrawString( Cel.Value.ToString(), Cel.InheritedStyle.Font,
                                        cellBrush,
                                        new RectangleF( left2, top, width2, iCellHeight ), strFormat );
                            }
                        }

                        // чтобы все ячейки были в правильном месте, нужно выводить пустую тоже :)
                        //Drawing Cells Borders 
                        e.Graphics.DrawRectangle( Pens.Black, new Rectangle( arrColumnLefts[iCount], top,
                            arrColumnWidths[iCount], iCellHeight ) );

                        iCount++;
                    }
                }
                // Advances only after a row has been printed, keeping iRow on the first unprinted
                // row.
                iRow++;
                top += iCellHeight;
            }

            //If more lines exist, print another page.
            if ( more )
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            // The bold font is created per page and released here.
            fontBold.Dispose();
        }

        private void UndoButton_Click( object sender, EventArgs e ) {
            m_MainFormBase.Undo();
        }

        private void RedoButton_Click( object sender, EventArgs e ) {
            m_MainFormBase.Redo();
        }

        /// <summary>
        /// The split button stays enabled while either action is possible, so its drop-down can
        /// still reach Redo when nothing is left to undo.
        /// </summary>
        private void ReEnableUndoRedoButtons() {
            UndoMenuItem.Enabled = m_MainFormBase.UndoManager.CanUndo();
            RedoMenuItem.Enabled = m_MainFormBase.UndoManager.CanRedo();
            UndoSplitButton.Enabled = m_MainFormBase.UndoManager.CanUndo() || m_MainFormBase.UndoManager.CanRedo();
        }


    }
}
