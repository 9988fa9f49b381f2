using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using CashFlowPlanner;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;
using JaldeTec.Utils;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The main window's work that does not depend on its layout: it holds the plan being edited
    /// (as the editor's plan holder), binds it to the registered tabs and to the window, and runs
    /// the file, import and export, print, undo and title operations. The program makes one;
    /// Instance hands it to the edit forms.
    /// </summary>
    public class MainFormBase : IPlanHolder
    {

        private static MainFormBase s_Instance;

        private readonly IMainForm m_MainForm;
        private readonly string m_Title;
        private readonly CYRIDOREditor m_CyridorEditor;
        private readonly List<ITabContentForm> m_Tabs = new List<ITabContentForm>();
        private readonly UISettings m_UISettings = new UISettings();
        private CashFlowPlan m_Plan;
        private UpdateChecker m_UpdateChecker;
        private LockForm m_LockForm;
        private RenameForm m_RenameForm;
        private PrintForm m_PrintForm;
        private ImportSettingsForm m_ImportSettingsForm;
        /// <summary>
        /// Set while the undo history is cleared for another plan, so that change is not taken as an
        /// edit of the plan.
        /// </summary>
        private bool m_clearingHistory;
        /// <summary>
        /// Set while the question about an outside change is open: closing it activates the window
        /// again.
        /// </summary>
        private bool m_checkingExternalChange;
        /// <summary>
        /// Whether the title shows the plan as modified, so a change of the plan updates the title
        /// only when that flips.
        /// </summary>
        private bool m_titleShowsModified;

        public MainFormBase(IMainForm form, string title)
        {
            s_Instance = this;
            m_MainForm = form;
            m_Title = title;
            m_CyridorEditor = new CYRIDOREditor(this);
            m_CyridorEditor.UndoManager.OnChange += undoManager_OnChange;
        }

        public static MainFormBase Instance
        {
            get { return s_Instance; }
        }

        #region The plan

        /// <summary>
        /// The plan being edited. Setting it (a new or opened plan, or a snapshot restored by undo
        /// or redo) unbinds the old one and binds the new one to every tab and to the window.
        /// </summary>
        public CashFlowPlan ThePlan
        {
            get { return m_Plan; }
            set { bindPlan(value); }
        }

        public CashFlowPlan ActivePlan
        {
            get { return m_Plan; }
        }

        public CFAccount ActiveAccount
        {
            get { return m_Plan == null ? null : m_Plan.ActiveAccount; }
            set
            {
                if (m_Plan == null || value == null || m_Plan.ActiveAccount == value)
                    return;
                m_Plan.ActiveAccount = value;
                bindPlan(m_Plan);
            }
        }

        public CYRIDOREditor CyridorEditor
        {
            get { return m_CyridorEditor; }
        }

        public IUndoManager UndoManager
        {
            get { return m_CyridorEditor.UndoManager; }
        }

        public IEditFormsMgr EditFormsMgr
        {
            get { return m_MainForm.EditFormsMgr; }
        }

        public UpdateChecker UpdateChecker
        {
            get
            {
                if (m_UpdateChecker == null)
                {
                    string padUrl, downloadUrl;
                    m_MainForm.GetAppURLs(out padUrl, out downloadUrl);
                    m_UpdateChecker = new UpdateChecker(Assembly.GetEntryAssembly(), padUrl, downloadUrl);
                }
                return m_UpdateChecker;
            }
        }

        /// <summary>
        /// Tabs are bound in the order they are registered, now if a plan is already there, and
        /// again whenever the plan changes.
        /// </summary>
        public void RegisterTab(ITabContentForm tab)
        {
            m_Tabs.Add(tab);
            if (m_Plan != null)
                bindTab(tab);
        }

        private void bindPlan(CashFlowPlan plan)
        {
            if (m_Plan != null)
            {
                m_Plan.OnChange -= plan_OnChange;
                foreach (ITabContentForm tab in m_Tabs)
                    tab.UnbindFromPlan();
                m_MainForm.UnbindThePlan();
            }
            m_Plan = plan;
            if (m_Plan == null)
                return;

            foreach (ITabContentForm tab in m_Tabs)
                bindTab(tab);
            m_Plan.OnChange += plan_OnChange;
            m_MainForm.BindThePlanToTheForm();
            m_MainForm.UpdateCurrentBalance();
            UpdateMainTitle();
        }

        /// <summary>
        /// Loading a plan into the controls can pass values back through the editor; with the undo
        /// manager busy these are not recorded as edits.
        /// </summary>
        private void bindTab(ITabContentForm tab)
        {
            bool wasBusy = UndoManager.IsBusy;
            UndoManager.IsBusy = true;
            try
            {
                tab.BindToPlan(m_Plan);
            }
            finally
            {
                UndoManager.IsBusy = wasBusy;
            }
        }

        /// <summary>
        /// Every recorded edit, undo and redo ends here: the plan is then modified.
        /// </summary>
        private void undoManager_OnChange()
        {
            if (m_clearingHistory || m_Plan == null)
                return;
            markModified();
        }

        /// <summary>
        /// The plan marks itself modified on changes made outside the editor too (e.g. its
        /// password). Every flip of Modified comes here, so the title follows it.
        /// </summary>
        private void plan_OnChange()
        {
            if (m_Plan != null && m_Plan.Modified != m_titleShowsModified)
                UpdateMainTitle();
        }

        private void markModified()
        {
            m_Plan.Modified = true;
            m_MainForm.UpdateCurrentBalance();
        }

        /// <summary>
        /// A new or opened plan starts with an empty undo history and a new edit session, and
        /// unmodified: loading it into the tabs is no change.
        /// </summary>
        private void setNewPlan(CashFlowPlan plan)
        {
            m_clearingHistory = true;
            try
            {
                UndoManager.Clear();
            }
            finally
            {
                m_clearingHistory = false;
            }
            ThePlan = plan;
            m_CyridorEditor.NewEditSession();
            plan.Modified = false;
        }

        #endregion The plan

        #region Main window

        public void OnMainFormLoad()
        {
            m_MainForm.RegisterUISettings(m_UISettings);
            m_UISettings.CreateCustomSettings();
            m_UISettings.RestoreSettings();

            string lastFile = Properties.Settings.Default.LastOpenedFile;
            bool opened = false;
            if (Properties.Settings.Default.AutoOpenLast && !string.IsNullOrEmpty(lastFile) && File.Exists(lastFile))
                opened = openPlan(lastFile);
            if (!opened)
                setNewPlan(new CashFlowPlan());
        }

        /// <summary>
        /// The grid has its real size only once the window is shown, so the current event is
        /// scrolled to again.
        /// </summary>
        public void OnMainFormShown()
        {
            if (m_Plan != null)
                m_MainForm.BindThePlanToTheForm();
        }

        public void OnMainFormClose()
        {
            m_UISettings.SaveSettings();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Title: the plan's name, "*" when it has unsaved changes, the program's title and the
        /// licence state.
        /// </summary>
        public void UpdateMainTitle()
        {
            string title = m_Title;
            m_titleShowsModified = m_Plan != null && m_Plan.Modified;
            if (m_Plan != null)
                title = planName + (m_Plan.Modified ? "*" : "") + " - " + title;
            string licenseText = CYRIDORApplication.TheInstance.Shareware.LicenseTitleText;
            if (!string.IsNullOrEmpty(licenseText))
                title += " - " + licenseText;
            m_MainForm.SetTitle(title);
        }

        /// <summary>
        /// When the plan's file was written by someone else since it was read or saved here, offers
        /// to read it again. The question is asked once per outside change. Returns whether the
        /// file was changed.
        /// </summary>
        public bool CheckIfFileWasChangedExternally()
        {
            if (m_Plan == null || m_checkingExternalChange)
                return false;
            if (!SaverReader.CheckIfChangedExternally(m_Plan))
                return false;

            m_checkingExternalChange = true;
            try
            {
                m_Plan.RefreshLastOpenOrSaveTime();
                if (MessageBox.Show(ownerForm, string.Format(CultResources.STR_ChangedExternallyQn, m_Plan.FileName), m_Title,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    openPlan(m_Plan.FileName);
                }
            }
            finally
            {
                m_checkingExternalChange = false;
            }
            return true;
        }

        /// <summary>
        /// Offers to save a modified plan before it is closed or replaced: Yes saves it, No lets it
        /// go, Cancel (or a save that did not happen) keeps it open. Returns whether to keep it.
        /// </summary>
        public bool KeepItOpen()
        {
            if (m_Plan == null || !m_Plan.Modified)
                return false;
            DialogResult answer = MessageBox.Show(ownerForm, string.Format(CultResources.STR_SaveChangesQn, planName), m_Title,
                                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                return true;
            if (answer == DialogResult.Yes)
                return !SavePlan(false);
            return false;
        }

        #endregion Main window

        #region Files

        public void CreateNewPlan()
        {
            if (KeepItOpen())
                return;
            setNewPlan(new CashFlowPlan());
        }

        public void ChooseAndOpenPlan()
        {
            if (KeepItOpen())
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = planFileFilter;
                dialog.InitialDirectory = planDirectory;
                if (dialog.ShowDialog(ownerForm) == DialogResult.OK)
                    openPlan(dialog.FileName);
            }
        }

        public void OnMainForm_DragEnter(DragEventArgs e)
        {
            e.Effect = droppedPlanFile(e) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// The plan is opened after the drop has finished, so the dialogs this may show do not hold
        /// up the program the file was dragged from.
        /// </summary>
        public void OnMainForm_DragDrop(DragEventArgs e)
        {
            string fileName = droppedPlanFile(e);
            if (fileName == null)
                return;
            ownerForm.BeginInvoke(new Action(() =>
            {
                if (!KeepItOpen())
                    openPlan(fileName);
            }));
        }

        private static string droppedPlanFile(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return null;
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null || files.Length != 1)
                return null;
            if (!string.Equals(Path.GetExtension(files[0]), SaverReader.AppDocExtension, StringComparison.OrdinalIgnoreCase))
                return null;
            return files[0];
        }

        /// <summary>
        /// Reads the plan; a locked one opens only when its password is given. Returns whether the
        /// plan was opened.
        /// </summary>
        private bool openPlan(string fileName)
        {
            CashFlowPlan plan;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                plan = SaverReader.Read(fileName);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ownerForm, string.Format(CultResources.STR_CannotOpen, fileName, ex.Message), CultResources.STR_Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Cursor.Current = Cursors.Default;

            if (!askPassword(plan))
                return false;

            setNewPlan(plan);
            Properties.Settings.Default.LastOpenedFile = plan.FileName;
            return true;
        }

        /// <summary>
        /// Asks for the password of a locked plan until the right one is given (true) or the dialog
        /// is cancelled (false).
        /// </summary>
        private bool askPassword(CashFlowPlan plan)
        {
            if (plan.Password.IsEmpty())
                return true;
            while (true)
            {
                lockForm.Password = "";
                if (lockForm.ShowDialog(ownerForm) != DialogResult.OK)
                    return false;
                bool isRight = plan.Password.Check(lockForm.Password);
                lockForm.Password = "";
                if (isRight)
                    return true;
                MessageBox.Show(ownerForm, CultResources.STR_WrongPassword, CultResources.STR_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the plan, asking for the file for a new plan or for Save As. Returns whether it was
        /// saved.
        /// </summary>
        public bool SavePlan(bool saveAs)
        {
            if (m_Plan == null)
                return false;

            string oldFileName = m_Plan.FileName, fileName = oldFileName;
            if (saveAs || m_Plan.IsNew)
            {
                fileName = chooseFileToSave(planFileFilter, SaverReader.AppDocExtension.TrimStart('.'));
                if (fileName == null)
                    return false;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaverReader.Save(m_Plan, Properties.Settings.Default.AutoBackups, fileName);
            }
            catch (Exception ex)
            {
                // Save takes the new name before writing; a refused one is not kept.
                m_Plan.FileName = oldFileName;
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ownerForm, string.Format(CultResources.STR_CannotSave, fileName, ex.Message), CultResources.STR_Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Cursor.Current = Cursors.Default;

            // The save log counts the edits since the last save; a failing log must not undo the
            // save.
            try
            {
                CYRIDORApplication.TheInstance.Logger.LogPlanSave(m_Plan, ref m_CyridorEditor.EditStats);
            }
            catch (Exception)
            {
            }
            m_CyridorEditor.NewEditSession();

            Properties.Settings.Default.LastOpenedFile = m_Plan.FileName;
            m_MainForm.AfterSavingPlan();
            UpdateMainTitle();
            return true;
        }

        /// <summary>
        /// Renames the plan's file; a plan that has no file yet gets one through Save As.
        /// </summary>
        public void RenameFile()
        {
            if (m_Plan == null)
                return;
            if (m_Plan.IsNew)
            {
                SavePlan(true);
                return;
            }

            renameForm.NewFileName = m_Plan.NameNoExt;
            if (renameForm.ShowDialog(ownerForm) != DialogResult.OK)
                return;
            try
            {
                SaverReader.Rename(m_Plan, renameForm.NewFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ownerForm, string.Format(CultResources.STR_CannotRename, ex.Message), CultResources.STR_Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Properties.Settings.Default.LastOpenedFile = m_Plan.FileName;
            UpdateMainTitle();
        }

        /// <summary>
        /// The file name without folder and extension; a new plan has none yet.
        /// </summary>
        private string planName
        {
            get { return m_Plan.IsNew ? CultResources.STR_NewPlanName : m_Plan.NameNoExt; }
        }

        private string planFileFilter
        {
            get
            {
                return string.Format("{0} (*{1})|*{1}|{2} (*.*)|*.*", CultResources.STR_PlanFiles, SaverReader.AppDocExtension, CultResources.STR_AllFiles);
            }
        }

        /// <summary>
        /// The folder of the plan's file, or the program's home folder for a new plan.
        /// </summary>
        private string planDirectory
        {
            get
            {
                string dir = m_Plan != null && !m_Plan.IsNew ? Path.GetDirectoryName(m_Plan.FileName)
                                                             : CYRIDORApplication.TheInstance.FileHomeDir;
                return dir.Replace('\\', Path.DirectorySeparatorChar);
            }
        }

        #endregion Files

        #region Import and export

        public void ImportFromExcel()
        {
            importFrom(new ExcelReader(), "Excel (*.xlsx)|*.xlsx|" + CultResources.STR_AllFiles + " (*.*)|*.*");
        }

        public void ImportFromCSV()
        {
            importFrom(new CSVReader(), "CSV (*.csv;*.txt)|*.csv;*.txt|" + CultResources.STR_AllFiles + " (*.*)|*.*");
        }

        /// <summary>
        /// The import settings screen reads the chosen file into the plan's active account; the
        /// tabs are then bound again and the plan is modified when events came in.
        /// </summary>
        private void importFrom(CashFlowPlanner.Utils.ISheetReader reader, string filter)
        {
            if (m_Plan == null)
                return;
            string fileName;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                dialog.InitialDirectory = planDirectory;
                if (dialog.ShowDialog(ownerForm) != DialogResult.OK)
                    return;
                fileName = dialog.FileName;
            }

            int eventsBefore = m_Plan.GetAllEventsCount();
            try
            {
                reader.OpenFile(fileName);
                importSettingsForm.ShowSpreadsheet(reader, m_Plan, ownerForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ownerForm, string.Format(CultResources.STR_CannotImport, fileName, ex.Message), CultResources.STR_Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IDisposable disposable = reader as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

            if (m_Plan.GetAllEventsCount() != eventsBefore)
            {
                ThePlan = m_Plan;
                markModified();
            }
        }

        public void ExportToExcel(TabEventsForm evForm, TabRecurrentForm recForm)
        {
            string fileName = chooseFileToSave("Excel (*.xlsx)|*.xlsx|" + CultResources.STR_AllFiles + " (*.*)|*.*", "xlsx");
            if (fileName == null)
                return;
            exportTo(fileName, () =>
            {
                using (ExcelWriter writer = new ExcelWriter())
                    writer.Write(m_Plan, fileName, evForm, recForm);
            });
        }

        public void ExportToCSV(TabEventsForm evForm)
        {
            string fileName = chooseFileToSave("CSV (*.csv)|*.csv|" + CultResources.STR_AllFiles + " (*.*)|*.*", "csv");
            if (fileName == null)
                return;
            exportTo(fileName, () => new CSVWriter().Write(m_Plan, fileName, evForm));
        }

        /// <summary>
        /// Asks for the file to write, offered in the plan's folder under the plan's name; null
        /// when there is no plan or the dialog is cancelled.
        /// </summary>
        private string chooseFileToSave(string filter, string extension)
        {
            if (m_Plan == null)
                return null;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.DefaultExt = extension;
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                dialog.InitialDirectory = planDirectory;
                dialog.FileName = planName;
                return dialog.ShowDialog(ownerForm) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void exportTo(string fileName, Action write)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                write();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ownerForm, string.Format(CultResources.STR_CannotExport, fileName, ex.Message), CultResources.STR_Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        #endregion Import and export

        #region Print, undo, Android

        public void PrintPreview(DataGridView grid, string title)
        {
            try
            {
                if (m_PrintForm == null)
                    m_PrintForm = new PrintForm();
                m_PrintForm.ShowGridPreview(grid, title);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ownerForm, string.Format(CultResources.STR_CannotPrint, ex.Message), CultResources.STR_Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void Undo()
        {
            if (!UndoManager.CanUndo())
                return;
            CashFlowPlan before = m_Plan;
            UndoManager.Undo();
            afterUndoRedo(before);
        }

        public void Redo()
        {
            if (!UndoManager.CanRedo())
                return;
            CashFlowPlan before = m_Plan;
            UndoManager.Redo();
            afterUndoRedo(before);
        }

        /// <summary>
        /// Undo and redo bring back the plan's contents from a snapshot (through ThePlan, which
        /// binds it). The file stays the one the plan has now, a file that was not changed outside
        /// is still taken as read or saved here, and the contents differ from the file's as far as
        /// is known (it may have been saved since the snapshot).
        /// </summary>
        private void afterUndoRedo(CashFlowPlan before)
        {
            if (m_Plan == before || before == null)
                return;
            m_Plan.FileName = before.FileName;
            if (!SaverReader.CheckIfChangedExternally(before))
                m_Plan.RefreshLastOpenOrSaveTime();
            m_Plan.Modified = true;
            UpdateMainTitle();
        }

        public void ShowAndroidAd()
        {
            WebPage.Open(ownerForm, Properties.Settings.Default.AndroidAdUrl, m_Title);
        }

        #endregion Print, undo, Android

        #region Dialogs

        private Form ownerForm
        {
            get { return m_MainForm as Form; }
        }

        private LockForm lockForm
        {
            get
            {
                if (m_LockForm == null)
                    m_LockForm = new LockForm();
                return m_LockForm;
            }
        }

        private RenameForm renameForm
        {
            get
            {
                if (m_RenameForm == null)
                    m_RenameForm = new RenameForm();
                return m_RenameForm;
            }
        }

        private ImportSettingsForm importSettingsForm
        {
            get
            {
                if (m_ImportSettingsForm == null)
                    m_ImportSettingsForm = new ImportSettingsForm();
                return m_ImportSettingsForm;
            }
        }

        #endregion Dialogs
    }
}
