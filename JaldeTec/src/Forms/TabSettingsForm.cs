/*
 * Shows and edits the program's settings tab: application-wide preferences kept in
 * Properties.Settings.Default, and the data of one bound plan (income and expense event types,
 * tags, and the password lock). The constructor copies the stored preferences into the controls,
 * and each control's change handler writes its value straight back. BindToPlan must be called
 * before the plan grids show anything; it binds the three grids and subscribes to tag changes,
 * while UnbindFromPlan clears them and sets m_Plan to null. Adding, deleting and moving types and
 * tags mostly goes through the editor, and the matching binding source is then rebound so the grid
 * shows the new list. Setting LockCheckBox.Enabled to false around a programmatic Checked change
 * keeps its handler from opening dialogs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using CashFlowPlanner;
using CashFlowPlanner.Undo;
using JaldeTec.Forms;
using CashFlowPlanner.App;

namespace JaldeTec.Forms
{
    public partial class TabSettingsForm : Form, ITabContentForm
    {
        //===========================================================================
        // operations
        //===========================================================================

        public TabSettingsForm(ICATCEditor cyridorEditor)
        {
            // Controls must exist before readSettings fills them. Each assignment there can fire a
            // change handler, which writes the same value back, and m_Plan is still null at that
            // point.
            InitializeComponent();
            m_CyridorEditor = cyridorEditor;
            readSettings();

            // One dropper serves all three grids, so its callback has to tell them apart by the
            // grid it receives.
            m_eventTypeDragDropper.OnDragDropGridRow += new GridRowDragDropper.DragDropGridRow(eventTypeDragDropper_OnDragDropGridRow);
            m_eventTypeDragDropper.RegisterGrid(IncomeTypesGrid);
            m_eventTypeDragDropper.RegisterGrid(ExpenseTypesGrid);
            m_eventTypeDragDropper.RegisterGrid(TagsGrid);

            // Mono's grids remove a row on the Delete key straight from the bound list, without
            // raising UserDeletingRow; the key is sent through the UserDeletingRow handlers instead.
            foreach (DataGridView grid in new DataGridView[] { IncomeTypesGrid, ExpenseTypesGrid, TagsGrid })
            {
                // With grid deletion off, the only way a Delete key removes a row is the KeyDown
                // route below. That route cancels the grid's own removal and deletes through the
                // editor.
                grid.AllowUserToDeleteRows = false;
                grid.KeyDown += settingsGrid_KeyDown;
            }
        }

        private void settingsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // Other keys and an empty grid (no current row) pass through untouched.
            if (e.KeyCode != Keys.Delete || grid.CurrentRow == null)
                return;
            // The handlers read the binding source's Current item and not args.Row. Their e.Cancel
            // result is ignored here because a confirmed delete is already done by the time they
            // return.
            DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(grid.CurrentRow);
            if (grid == IncomeTypesGrid)
                IncomeTypesGrid_UserDeletingRow(grid, args);
            else if (grid == ExpenseTypesGrid)
                ExpenseTypesGrid_UserDeletingRow(grid, args);
            else
                TagsGrid_UserDeletingRow(grid, args);
            // Marks the key as handled so the grid does no further Delete processing of its own.
            e.Handled = true;
        }

        /// <summary>
        /// Moves the whole content panel into the host control; the form itself is never shown.
        /// </summary>
        public void DisplayOn(Control i_ParentControl)
        {
            panel1.Parent = i_ParentControl;
        }

        /// <summary>
        /// Clearing DataSource first makes the binding source reset even when the same list object
        /// is assigned again. Without this the grid could keep showing stale rows after an in-place
        /// change to the list.
        /// </summary>
        private void rebindTypeLists()
        {
            IncomeTypesBindingSource.DataSource = null;
            ExpenseTypesBindingSource.DataSource = null;

            IncomeTypesBindingSource.DataSource = m_Plan.TypeList.IncomeEventTypes;
            ExpenseTypesBindingSource.DataSource = m_Plan.TypeList.ExpenseEventTypes;
        }

        /// <summary>
        /// Uses the same null-then-assign reset as rebindTypeLists. Tag add, remove and move events
        /// all call this.
        /// </summary>
        private void rebindTagList()
        {
            TagsBindingSource.DataSource = null;
            TagsBindingSource.DataSource = m_Plan.AllTags.TagObjectList;
        }

        public delegate void SimpleHandler();
        /// <summary>
        /// Raised only when the decimal places choice changes; it is null until a listener
        /// subscribes.
        /// </summary>
        public event SimpleHandler OnUISettingsChange = null;


        /// <summary>
        /// m_Plan must be set before the rebind calls because they read it. The Enabled toggle
        /// around Checked stops LockCheckBox_CheckedChanged from opening the lock dialog while the
        /// box only reflects the plan's existing password.
        /// </summary>
        public void BindToPlan( CashFlowPlan i_Plan )
        {
            m_Plan = i_Plan;

            rebindTypeLists();
            rebindTagList();

            m_Plan.AllTags.OnAddTag += AllTags_OnAddTag;
            m_Plan.AllTags.OnRemoveTag += AllTags_OnRemoveTag;
            m_Plan.AllTags.OnMoveTag += AllTags_OnMoveTag;

            LockCheckBox.Enabled = false;
            LockCheckBox.Checked = !m_Plan.Password.IsEmpty();
            LockCheckBox.Enabled = true;
            updateFakePsw();
        }

        /// <summary>
        /// All three handlers ignore their arguments and rebuild the whole tag grid.
        /// </summary>
        private void AllTags_OnMoveTag(int i_oldIndex, int i_newIndex) { rebindTagList(); }
        private void AllTags_OnRemoveTag(string tag) { rebindTagList(); }
        private void AllTags_OnAddTag(string tag) { rebindTagList(); }

        /// <summary>
        /// Leaves the form empty and unlocked-looking. Methods that return early on a null m_Plan
        /// do nothing until the next BindToPlan.
        /// </summary>
        public void UnbindFromPlan()
        {
            //Clear the grids
            IncomeTypesBindingSource.DataSource = null;
            ExpenseTypesBindingSource.DataSource = null;
            TagsBindingSource.DataSource = null;

            LockCheckBox.Enabled = false;
            LockCheckBox.Checked = false;
            LockCheckBox.Enabled = true;
            PasswordFakeBox.Text = "";

            m_Plan = null;
        }

        //===========================================================
        // Private class members
        //===========================================================
        private LockForm m_LockForm = null;
        /// <summary>
        /// This is null before the first BindToPlan and after UnbindFromPlan.
        /// </summary>
        private CashFlowPlan m_Plan;
        /// <summary>
        /// Structural changes to types and tags go through this editor. Its add call returns the
        /// new row's index, and its move calls return a success flag.
        /// </summary>
        private ICATCEditor m_CyridorEditor;
        private readonly GridRowDragDropper m_eventTypeDragDropper = new GridRowDragDropper();

        /// <summary>
        /// The lock dialog is created on first use and then reused. LockCheckBox_CheckedChanged
        /// clears its Password after a successful lock.
        /// </summary>
        private LockForm lockForm
        {
            get
            {
                if (m_LockForm == null)
                {
                    m_LockForm = new LockForm();
                }
                return m_LockForm;
            }
        }

        /// <summary>
        /// Comes from EventTypeForm.GetInstance. Each caller sets EventType, Direction and TypeList
        /// before every ShowDialog.
        /// </summary>
        private EventTypeForm eventTypeForm
        {
            get
            {
                return EventTypeForm.GetInstance();
            }
        }

        //===========================================================
        // Private methods
        //===========================================================
       private DataGridView getEventTypesGrid(CFDirection i_dir) {
            // Any direction other than Income maps to the expense grid.
            if (i_dir == CFDirection.Income) return IncomeTypesGrid;
            return ExpenseTypesGrid;
        }

       /// <summary>
       /// The dialog is given a blank type. On OK the editor adds it and returns its row index. The
       /// rebind must come before selecting, because the new row only exists in the grid
       /// afterwards. For example, with three types the returned index 3 is valid only after
       /// rebindTypeLists.
       /// </summary>
       private void callAddEventTypeDialog( CFDirection i_dir)
       {
           if (m_Plan == null) return;

           eventTypeForm.EventType = new CFEventType("");
           eventTypeForm.Direction = i_dir;
           eventTypeForm.TypeList  = m_Plan.TypeList;
           if ( eventTypeForm.ShowDialog() == DialogResult.OK)
           {
               /* Now notify the editor to add the new item so it's visible to the world */
               int index = m_CyridorEditor.AddEventType(eventTypeForm.Direction, eventTypeForm.EventType);
               rebindTypeLists();
               // Uses the dialog's Direction rather than i_dir, so the row is selected in
               // whichever list the type ended up in.
               getEventTypesGrid(eventTypeForm.Direction).Rows[index].Selected = true;
           }
       }

       /// <summary>
       /// Edits the grid's current item. After OK, the dialog's delete box chooses between a
       /// checked delete and a plain rebind.
       /// </summary>
       private void callEditEventTypeDialog(CFDirection i_dir)
       {
           if (m_Plan == null) return;

           if (i_dir == CFDirection.Income)
           {
               eventTypeForm.EventType = IncomeTypesBindingSource.Current as CFEventType;
           }
           else
           {
               eventTypeForm.EventType = ExpenseTypesBindingSource.Current as CFEventType;
           }
           eventTypeForm.Direction = i_dir;
           eventTypeForm.TypeList = m_Plan.TypeList;

           if (eventTypeForm.ShowDialog() == DialogResult.OK)
           {
               if (eventTypeForm.IsDeleteBoxChecked())
               {
                   // On this path only canDeleteEventType is checked, with no second confirmation.
                   tryToDeleteEventType(eventTypeForm.Direction, eventTypeForm.EventType);
               }
               else
               {
                   rebindTypeLists();  // a renamed type takes its place in a sorted list
               }
           }
       }

       /// <summary>
       /// Button 1 belongs to the income half of the split container; button 2 belongs to the
       /// expense half.
       /// </summary>
       private void AddTypeButton1_Click(object sender, EventArgs e)
       {
           callAddEventTypeDialog(CFDirection.Income);
       }

       private void AddTypeButton2_Click(object sender, EventArgs e)
       {
           callAddEventTypeDialog(CFDirection.Expense);

       }

       private void IncomeTypesGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
       {
           callEditEventTypeDialog(CFDirection.Income);
       }

       private void ExpenseTypesGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
       {
           callEditEventTypeDialog(CFDirection.Expense);
       }

       /// <summary>
       /// Runs when the user toggles the box, but not while Enabled is false. Checking asks for a
       /// new password. Unchecking asks whether to clear it. A cancelled dialog puts the box back
       /// under the Enabled guard, so this handler does not run again.
       /// </summary>
       private void LockCheckBox_CheckedChanged(object sender, EventArgs e)
       {
           if (!LockCheckBox.Enabled) return;
           if (m_Plan == null) return;

           // checkbox checked, then we want to lock (ie set the password)
           if (LockCheckBox.Checked == true)
           {
               if (lockForm.ShowDialog() == DialogResult.OK)
               {
                   m_Plan.Password.Set(lockForm.Password);
                   updateFakePsw();
                   // Clears the reused dialog so its next opening does not show the old password.
                   lockForm.Password = "";      // reset the lockform
               }
               else
               {
                   LockCheckBox.Enabled = false;
                   LockCheckBox.Checked = false;
                   LockCheckBox.Enabled = true;
               }
               return;
           }
           // checkbox now unchecked, then offer to unlock
           if (MessageBox.Show(CultResources.STR_UnlockTheFileQn, CultResources.STR_UnlockingTheFileTitle,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
           {
               // An empty string is the unlocked state that BindToPlan and updateFakePsw test with
               // IsEmpty.
               m_Plan.Password.Set("");
               updateFakePsw();
           }
           else
           {
               LockCheckBox.Enabled = false;
               LockCheckBox.Checked = true;
               LockCheckBox.Enabled = true;
           }
       }

       /// <summary>
       /// Shows one asterisk per password character. For example, a 5-character password gives
       /// "*****", and no password gives an empty box. m_Plan must be bound.
       /// </summary>
       private void updateFakePsw()
       {
           string FAKE_PSW_CHAR = "*";
           string fakePsw = "";
           if (!m_Plan.Password.IsEmpty())
           {
               fakePsw = fakePsw.PadRight(m_Plan.Password.Length, FAKE_PSW_CHAR[0]);
           }
           PasswordFakeBox.Text = fakePsw;
       }

        /// <summary>
        /// The plan decides whether a type can be deleted. On refusal the user sees an error box,
        /// and callers only need to stop.
        /// </summary>
        private bool canDeleteEventType(CFEventType i_etype)
        {
            if (m_Plan.CanDeleteEventType(i_etype))
            {
                return true;
            }
            else
            {
                MessageBox.Show(CultResources.STR_ErrorCannotDeleteEventType, CultResources.STR_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        

        /// <summary>
        /// Deletes through the editor and rebinds only if the plan allows it.
        /// </summary>
        private void tryToDeleteEventType(CFDirection i_dir, CFEventType i_etype)
       {
           if (canDeleteEventType(i_etype))
           {
               /* Now notify the editor to delete the item so it's removed from the world */
               m_CyridorEditor.DeleteEventType(i_dir, i_etype);
               rebindTypeLists();
           }
       }

       /// <summary>
       /// Takes the binding source's current item, not e.Row, as the type to delete.
       /// </summary>
       private void IncomeTypesGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
       {
           CFEventType etype = IncomeTypesBindingSource.Current as CFEventType;
           typesGrid_UserDeletingRow(CFDirection.Income, etype, e);
       }

       private void ExpenseTypesGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
       {
           CFEventType etype = ExpenseTypesBindingSource.Current as CFEventType;
           typesGrid_UserDeletingRow(CFDirection.Expense, etype, e);
       }

        /// <summary>
        /// e.Cancel ends true on every path, so the grid never removes the row itself. When
        /// deletion is allowed and confirmed, it goes through the editor, and the rebind then drops
        /// the row.
        /// </summary>
        private void typesGrid_UserDeletingRow(CFDirection i_dir, CFEventType i_etype, DataGridViewRowCancelEventArgs e)
        {
            if (!canDeleteEventType(i_etype))
            {
                e.Cancel = true;
                return;
            }

            DialogResult confirm = MessageBox.Show(CultResources.STR_DeleteSelTransTypeQn,
                                                   CultResources.STR_Confirm,
                                                   MessageBoxButtons.OKCancel,
                                                   MessageBoxIcon.Question);

            if (confirm == DialogResult.No || confirm == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = true;    // the grid must not delete it, we delete it ourselves
                m_CyridorEditor.DeleteEventType(i_dir, i_etype);
                rebindTypeLists();
            }
        }

        /// <summary>
        /// Copies stored preferences into the controls. Language codes are matched without regard
        /// to case. For example, "es" selects index 2, and an unknown code leaves the language box
        /// with no selection. Language must not be null because ToUpper is called on it.
        /// </summary>
        private void readSettings()
        {
            AutoOpenLastCheckBox.Checked = Properties.Settings.Default.AutoOpenLast;
            CheckUpdatesCheckBox.Checked = Properties.Settings.Default.AutoCheckForUpdates;
            AutoBackupCheckBox.Checked = Properties.Settings.Default.AutoBackups;
            LocalDatesCheckBox.Checked = Properties.Settings.Default.UseLocalDateFormat;
            AutoSortTypesCheckBox.Checked = Properties.Settings.Default.EventTypesOrderBy == OrderByConsts.Alpha;
            // DecimalPlacesComboBox is a drop-down list, so assigning Text selects the item with
            // that text if one exists.
            DecimalPlacesComboBox.Text = CYRIDORApplication.TheInstance.Settings.DecimalPlaces.ToString();
            //Language
            switch (Properties.Settings.Default.Language.ToUpper())
            {
                case "AUTO":
                    LanguageComboBox.SelectedIndex = 0;
                    break;
                case "EN":
                    LanguageComboBox.SelectedIndex = 1;
                    break;
                case "ES":
                    LanguageComboBox.SelectedIndex = 2;
                    break;
                case "RU":
                    LanguageComboBox.SelectedIndex = 3;
                    break;
                case "EL":
                    LanguageComboBox.SelectedIndex = 4;
                    break;
            }
        }

        private void AutoOpenLastCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoOpenLast = AutoOpenLastCheckBox.Checked;
        }

        /// <summary>
        /// Maps the selected index to a code, the reverse of readSettings. An index outside 0-4,
        /// such as -1, gives "". Only a changed code is stored and prompts for a restart. For
        /// example, choosing index 3 while "EN" is stored saves "RU".
        /// </summary>
        private void LanguageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string newLang = "";
            switch (LanguageComboBox.SelectedIndex)
            {
                case 0:
                    newLang = "AUTO";
                    break;
                case 1:
                    newLang = "EN";
                    break;
                case 2:
                    newLang = "ES";
                    break;
                case 3:
                    newLang = "RU";
                    break;
                case 4:
                    newLang = "EL";
                    break;
            }
            if (Properties.Settings.Default.Language != newLang)
            {
                Properties.Settings.Default.Language = newLang;
                if (MessageBox.Show(CultResources.STR_MsgRestartProgram,
                                     Application.ProductName,
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // The path is taken before Exit. Exit with CancelEventArgs lets open forms
                    // refuse to close, and a new instance starts only if none of them cancelled.
                    string path = Application.ExecutablePath;
                    CancelEventArgs e2 = new CancelEventArgs();
                    Application.Exit(e2);
                    if (!e2.Cancel)
                    {
                        Process.Start(path);
                    }
                }
            }
        }

        private void CheckUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoCheckForUpdates = CheckUpdatesCheckBox.Checked;
        }

        /// <summary>
        /// The dropper receives the editor's result. The tag grid maps to MoveTag, and any other
        /// registered grid maps to MoveEventType with a direction chosen by grid identity.
        /// </summary>
        private bool eventTypeDragDropper_OnDragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex)
        {
            bool ret;

            if (i_grid == TagsGrid)
            {
                ret = m_CyridorEditor.MoveTag(i_oldIndex, i_newIndex);
            }
            else
            {
                CFDirection dir = (i_grid == IncomeTypesGrid) ? 
                            CFDirection.Income : CFDirection.Expense;
                ret = m_CyridorEditor.MoveEventType(dir, i_oldIndex, i_newIndex);
            }
            return ret;
        }

        private void AutoBackupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoBackups = AutoBackupCheckBox.Checked;
        }

        private void DecimalPlacesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the item's position, not its text, so index 0 means the first item.
            Properties.Settings.Default.DecimalPlaces = DecimalPlacesComboBox.SelectedIndex;
            // Notifies subscribers, if any, that display settings changed.
            if (OnUISettingsChange != null) OnUISettingsChange();
        }

        /// <summary>
        /// The plan decides whether a tag can be deleted, as canDeleteEventType does for types,
        /// with its own error message.
        /// </summary>
        private bool canDeleteTag(string tag)
        {
            if (m_Plan.CanDeleteTag(tag)) 
            {
                return true;
            }
            else
            {
                MessageBox.Show(CultResources.STR_ErrorCannotDeleteTag, CultResources.STR_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        private void TagsGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The current item is expected to be a TagObject; its TagName is the key passed to the
            // plan and the editor.
            TagObject tagObj = TagsBindingSource.Current as TagObject;
            string tag = tagObj.TagName;

            if (!canDeleteTag(tag))
            {
                e.Cancel = true;
                return;
            }

            DialogResult confirm = MessageBox.Show(CultResources.STR_DeleteSelTagQn,
                                                   CultResources.STR_Confirm,
                                                   MessageBoxButtons.OKCancel,
                                                   MessageBoxIcon.Question);

            if (confirm == DialogResult.No || confirm == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                // Removing the tag through the editor also updates the grid, because the rebind
                // that follows rebuilds it from the tag list.
                e.Cancel = true;    // the grid must not delete it, we delete it ourselves
                m_CyridorEditor.RemoveTag(tag);
                rebindTagList();
            }
        }

        private void AddTagButton_Click(object sender, EventArgs e)
        {
            // The tag grid is rebound only when the dialog closes with OK.
            if (callAddTagsDialog() == DialogResult.OK)
            {
                rebindTagList();
            }
        }

        /// <summary>
        /// Returns Cancel when no plan is bound, so the caller skips the rebind.
        /// </summary>
        private DialogResult callAddTagsDialog()
        {
            if (m_Plan == null) return DialogResult.Cancel;

            EditTagsForm form = EditTagsForm.GetInstance();
            // Both properties receive the plan's own tag list, and with checks turned off the
            // dialog only edits the list.
            form.Tags = m_Plan.AllTags;
            // AllTags not used since checkboxes are disabled
            form.AllTags = m_Plan.AllTags;
            form.ChecksAllowed = false;

            DialogResult r = form.ShowDialog();
            // On OK the dialog's list is copied back into the plan's tag list.
            if (r == DialogResult.OK)
            {
                // we need to update our tags all of a sudden:
                m_Plan.AllTags.CopyFrom(form.AllTags);
            }
            return r;
        }

        private void LocalDatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.UseLocalDateFormat = LocalDatesCheckBox.Checked;
        }

        /// <summary>
        /// Stores Alpha or Manual ordering. When a plan is bound, both lists are rebound and raise
        /// their change events. When readSettings checks the box during construction, m_Plan is
        /// null, so only the setting is written.
        /// </summary>
        private void AutoSortTypesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (AutoSortTypesCheckBox.Checked == true)
                Properties.Settings.Default.EventTypesOrderBy = OrderByConsts.Alpha;
            else
                Properties.Settings.Default.EventTypesOrderBy = OrderByConsts.Manual;

            //this is for when it gets re-sorted right away / triggers events for lists
            if (m_Plan != null)
            {
                rebindTypeLists();
                m_Plan.TypeList.RaiseChange();
                rebindTagList();
                m_Plan.AllTags.RaiseChange();
            }
        }
    }
}
