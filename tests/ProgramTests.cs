using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashAndTheCity.Forms;
using CashFlowPlanner;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using JaldeTec.Forms;
using JaldeTec.Utils;
using Xunit;

namespace Tests
{
    /// <summary> Starting the window reloads the stored settings, so no other test runs meanwhile. </summary>
    [CollectionDefinition("window", DisableParallelization = true)]
    public class WindowCollection { }

    /// <summary>
    /// The program's window jobs through MainFormBase and the tabs as the main window joins them: the
    /// real MainForm is started and its handlers' calls are made. A plan file comes in as a dropped
    /// file; the dialogs the jobs open are answered, in turn, from a timer that ticks in their loops.
    /// </summary>
    [Collection("window")]
    public class ProgramTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "programtests-" + Guid.NewGuid().ToString("N"));
        readonly MainForm m_form;
        readonly MainFormBase b;
        readonly Timer m_timer = new Timer { Interval = 50 };
        readonly Queue<Action<Form>> m_answers = new Queue<Action<Form>>();
        readonly List<string> m_shown = new List<string>();
        readonly List<Form> m_boxes = new List<Form>();
        Form m_answered;
        readonly string m_path = Environment.GetEnvironmentVariable("PATH");

        public ProgramTests()
        {
            AppFixture.Start();
            CYRIDORApplication.TheInstance.SetCulture();
            Directory.CreateDirectory(m_dir);
            m_timer.Tick += answerDialog;
            m_timer.Start();
            m_form = new MainForm();
            m_form.Show();          // Load and Shown, as Application.Run does; a buy form due at start is cancelled
            m_shown.Clear();
            b = MainFormBase.Instance;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", m_path);
            m_timer.Dispose();
            // A message box over a dialog the program keeps is owned by it: closed, not disposed, it
            // would be finalized when the tests end, after the fonts it lays out with.
            foreach (Form box in m_boxes)
                box.Dispose();
            m_form.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary> Answers a modal dialog that opens with the next answer given, or cancels it. </summary>
        void answerDialog(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);   // the topmost
            if (dialog == null || dialog == m_answered)
                return;
            m_answered = dialog;            // until it closes; LockForm and RenameForm are shown again later
            dialog.VisibleChanged += (s, a) => m_answered = null;
            m_shown.Add(dialog.GetType().Name);
            if (dialog.GetType().Name == "MessageBoxForm")
                m_boxes.Add(dialog);
            if (m_answers.Count > 0)
            {
                // After the tick: Mono ticks no timer again while its Tick runs, and a message box the answer opens needs one.
                Action<Form> answer = m_answers.Dequeue();
                dialog.BeginInvoke(new Action(() => answer(dialog)));
            }
            else
                dialog.DialogResult = DialogResult.Cancel;
        }

        void Answer(params Action<Form>[] answers)
        {
            foreach (Action<Form> a in answers)
                m_answers.Enqueue(a);
        }

        /// <summary> Typing into the dialog's box and pressing Enter. </summary>
        static Action<Form> Enter(string text) => f =>
        {
            if (f is LockForm lf) lf.Password = text; else ((RenameForm)f).NewFileName = text;
            f.AcceptButton.PerformClick();
        };

        static Action<Form> Press(DialogResult r) => f => f.DialogResult = r;

        string SavedPlan(string name, string password = null)
        {
            var plan = new CashFlowPlan();
            plan.ActiveAccount.AddEvent(NewEvent(plan), false);
            if (password != null)
                plan.Password.Set(password);
            string path = Path.Combine(m_dir, name + SaverReader.AppDocExtension);
            SaverReader.Save(plan, false, path);
            return path;
        }

        static CFEvent NewEvent(CashFlowPlan plan)
        {
            var ev = new CFEvent { Account = plan.ActiveAccount, Date = DateUtil.Today, Direction = CFDirection.Expense,
                EventType = plan.TypeList.EventTypes(CFDirection.Expense)[0] };
            ev.AmountDouble = 10;
            return ev;
        }

        /// <summary> What the event dialog hands the editor on OK. </summary>
        void AddEvent() => b.CyridorEditor.AddEvent(NewEvent(b.ThePlan));

        static int Events(CashFlowPlan plan) => plan.ActiveAccount.Events.Count;

        /// <summary> A file dragged onto the window and dropped where it may be; it opens once the drop has finished. </summary>
        DragDropEffects Drop(string path)
        {
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            b.OnMainForm_DragEnter(e);
            if (e.Effect != DragDropEffects.None)
                b.OnMainForm_DragDrop(e);
            Application.DoEvents();
            return e.Effect;
        }

        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary> A mouse event as the control gets it from the window system. </summary>
        static void Mouse(Control c, string on, MouseButtons button, int x, int y) =>
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });

        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];

        TabEventsForm EventsTab => Field<TabEventsForm>(m_form, "m_TabEventsForm");

        void AddEvents(int count)
        {
            for (int i = 0; i < count; i++)
            {
                CFEvent ev = NewEvent(b.ThePlan);
                ev.Date = DateUtil.Today.AddDays(i - count / 2);
                ev.AmountDouble = 10 + i;
                b.CyridorEditor.AddEvent(ev);
            }
        }

        /// <summary> An xdg-open first on the PATH that writes down the address it is given; returns that address. </summary>
        string PageOpened(Action open)
        {
            string bin = Path.Combine(m_dir, "bin"), log = Path.Combine(m_dir, "opened.txt");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + log + ".tmp' && mv '" + log + ".tmp' '" + log + "'\n");
            Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + m_path);
            File.Delete(log);
            open();
            for (int i = 0; i < 100 && !File.Exists(log); i++)
                System.Threading.Thread.Sleep(50);
            return File.Exists(log) ? File.ReadAllText(log).Trim() : null;
        }

        static int TopRow(DataGridView grid) => grid.HitTest(1, grid.ColumnHeadersHeight + 1).RowIndex;

        /// <summary>
        /// Sixty days of one expense each (10, 11, ...): the chart's tooltip gives a day's balance, and a click
        /// on that day brings its row into the grid, leaving the selected row as it was.
        /// </summary>
        [Fact]
        public void ChartShowsDailyBalancesAndAClickScrollsTheGridThere()
        {
            AddEvents(60);
            TabEventsForm tab = EventsTab;
            var chart = Field<DailyBalanceChart>(tab, "m_DailyBalanceChart");
            var panel = Field<Control>(chart, "ChartPanel");
            var tip = Field<ToolTip>(chart, "chartToolTip");
            DataGridView grid = tab.EventsGrid;
            panel.Refresh();
            Assert.Equal(new[] { 59 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            Assert.True(TopRow(grid) > 20);

            int y = panel.Height / 2, x = Enumerable.Range(0, panel.Width).First(i =>
            {
                Mouse(panel, "OnMouseMove", MouseButtons.None, i, y);
                return tip.GetToolTip(panel).EndsWith(" = " + DecimalHelper.Number2DisplayString(-21 * 20));
            });
            Assert.StartsWith(DateUtil.Date2Str(DateUtil.Today.AddDays(-10)) + ",", tip.ToolTipTitle);
            Mouse(panel, "OnMouseClick", MouseButtons.Left, x, y);

            Assert.InRange(20, TopRow(grid) + 1, TopRow(grid) + grid.DisplayedRowCount(false) - 1);
            Assert.Equal(new[] { 59 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
        }

        /// <summary> Delete on a middle row: the "Selected:" sum is the highlighted row's after the delete. </summary>
        [Fact]
        public void DeleteKeyRemovesTheRowAndTheSelectedSumFollows()
        {
            AddEvents(5);
            DataGridView grid = EventsTab.EventsGrid;
            grid.CurrentCell = grid.Rows[2].Cells[0];
            Answer(Press(DialogResult.OK));
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(new[] { -10.0, -11, -13, -14 }, b.ThePlan.ActiveAccount.Events.Select(ev => ev.AmountDouble));
            double selected = grid.SelectedRows.Cast<DataGridViewRow>().Sum(r => ((CFEvent)r.DataBoundItem).AmountDouble);
            Assert.Equal(DecimalHelper.Number2DisplayString(selected), Find<TextBox>(m_form, "SelectedSumBox").Text);
        }

        [Fact]
        public void DoubleClickOnTheBalanceBoxOpensAdjustBalance()
        {
            var box = Field<ToolStripTextBox>(m_form, "BalanceTextBox");
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box.TextBox, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "AdjustBalanceForm" }, m_shown);
        }

        /// <summary> A Save As that cannot be written leaves the plan its file, and Ctrl+S saves there. </summary>
        [Fact]
        public void RefusedSaveAsKeepsThePlansFile()
        {
            string path = SavedPlan("plan");
            Drop(path);
            AddEvent();
            Answer(f =>
            {
                f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(m_dir, new string('x', 300));
                f.AcceptButton.PerformClick();
            });
            Assert.False(b.SavePlan(true));
            Assert.Equal(path, b.ThePlan.FileName);
            Assert.True(b.SavePlan(false));
            Assert.Equal(2, Events(SaverReader.Read(path)));
        }

        /// <summary>
        /// Settings tab, Add income type: an empty name is refused with the dialog left open; the type
        /// then added as an expense is selected in the expense list and offered by the event dialog.
        /// </summary>
        [Fact]
        public void TypeAddedInTheSettingsTabIsOfferedByTheEventDialog()
        {
            var settings = Field<TabSettingsForm>(m_form, "m_TabSettingsForm");
            bool keptOpen = false;
            Answer(f =>
            {
                Find<TextBox>(f, "EventTypeBox").Text = "";
                f.AcceptButton.PerformClick();
                keptOpen = f.Visible;
                Find<TextBox>(f, "EventTypeBox").Text = "Insurance";
                Find<RadioButton>(f, "ExpenseRB").Checked = true;
                f.AcceptButton.PerformClick();
            });
            settings.GetType().GetMethod("AddTypeButton1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, new object[] { null, EventArgs.Empty });
            Assert.True(keptOpen);
            Assert.Equal(new[] { "EventTypeForm", "MessageBoxForm" }, m_shown);
            var grid = Field<DataGridView>(settings, "ExpenseTypesGrid");
            Assert.Contains("Insurance", grid.SelectedRows.Cast<DataGridViewRow>().Select(r => ((CFEventType)r.DataBoundItem).Name));

            string[] offered = null;
            Answer(f =>
            {
                offered = Find<ComboBox>(f, "ExpenseEventTypeBox").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                f.DialogResult = DialogResult.Cancel;
            });
            b.EditFormsMgr.CallAddEventDialog();
            Assert.Contains("Insurance", offered);
        }

        /// <summary> Sixty rows do not fit one page: the preview's pages hold them all, with the headers again on the second. </summary>
        [Fact]
        public void PrintPreviewLaysTheGridsRowsOutOnPages()
        {
            AddEvents(60);
            int pages = 0, rows = 0;
            Answer(f =>
            {
                var controller = new PreviewPrintController();
                var doc = Field<PrintDocument>(f, "printDocument1");
                doc.PrintController = controller;
                doc.Print();
                pages = controller.GetPreviewPageInfo().Length;
                rows = Field<int>(f, "iRow");
                f.DialogResult = DialogResult.Cancel;
            });
            b.PrintPreview(EventsTab.EventsGrid, "plan");
            Assert.Equal(new[] { "PrintForm" }, m_shown);
            Assert.Equal(2, pages);
            Assert.Equal(60, rows);
        }

        /// <summary> The About box shows the licence state: on the sixth day of the trial, 10 days are left. </summary>
        [Fact]
        public void AboutBoxShowsTheTrialDaysLeft()
        {
            ICATCSettings s = CYRIDORApplication.TheInstance.Settings;
            var kept = new object[] { s.InstallationGUID, s.InstallDate, s.InstallCheckSum };
            try
            {
                s.InstallationGUID = Guid.NewGuid();
                s.InstallDate = DateTime.Now.AddDays(-5);
                s.InstallCheckSum = CYRIDORApplication.TheInstance.Shareware.CalcInstallCheckSum();
                string shown = null;
                Answer(f => { shown = Find<Label>(f, "LicenseLabel").Text; f.DialogResult = DialogResult.Cancel; });
                m_form.GetType().GetMethod("AboutButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_form, new object[] { null, EventArgs.Empty });
                Assert.Equal(string.Format(CultResources.STR_Lic_TrialPeriod, 10), shown);
            }
            finally
            {
                s.InstallationGUID = (Guid)kept[0];
                s.InstallDate = (DateTime)kept[1];
                s.InstallCheckSum = (string)kept[2];
            }
        }

        /// <summary>
        /// The start's update check against the PAD file on the stand-in server: the program's own
        /// version is not offered; a newer one is, and Yes hands the download page to the page opener
        /// and records the check, so the offer does not come back at the next start.
        /// </summary>
        [Fact]
        public void NewerVersionIsOfferedAndYesOpensTheDownloadPage()
        {
            var props = JaldeTec.Properties.Settings.Default;
            var kept = new object[] { props.AutoCheckForUpdates, props.LastCheckUpdateTime };
            Process standIn = null;
            try
            {
                string url = StandIn.Start(m_dir, out standIn), padVersion = Path.Combine(m_dir, "pad-version.txt");
                Assembly program = typeof(MainForm).Assembly;   // the entry assembly when the program runs
                var checker = new UpdateChecker(program, url + "pad.xml", url + "download");
                props.AutoCheckForUpdates = true;
                props.LastCheckUpdateTime = DateTime.MinValue;
                File.WriteAllText(padVersion, program.GetName().Version.ToString(3));
                Assert.False(checker.AutoCheckForUpdate());
                Assert.Empty(m_shown);

                File.WriteAllText(padVersion, "99.0");
                props.LastCheckUpdateTime = DateTime.MinValue;
                Answer(Press(DialogResult.Yes));
                Assert.Equal(url + "download", PageOpened(() => Assert.True(checker.AutoCheckForUpdate())));
                Assert.Equal(new[] { "MessageBoxForm" }, m_shown);
                Assert.False(checker.AutoCheckForUpdate());

                File.WriteAllText(padVersion, "99.0.0.1");      // a full four-part version
                props.LastCheckUpdateTime = DateTime.MinValue;
                Answer(Press(DialogResult.No));
                Assert.True(checker.AutoCheckForUpdate());
            }
            finally
            {
                standIn?.Kill();
                props.AutoCheckForUpdates = (bool)kept[0];
                props.LastCheckUpdateTime = (DateTime)kept[1];
            }
        }

        /// <summary> Event dialog, tags: a tag checked before a new one is added with Enter stays checked on OK. </summary>
        [Fact]
        public void TagCheckedBeforeAnAddedTagIsKept()
        {
            b.ThePlan.AllTags.AddTag("home");
            b.ThePlan.AllTags.AddTag("work");
            string tags = null;
            Answer(f =>
            {
                Find<Button>(f, "EditTagsButton").PerformClick();
                tags = Find<TextBox>(f, "TagsBox").Text;
                f.DialogResult = DialogResult.Cancel;
            }, f =>
            {
                Find<CheckedListBox>(f, "CheckBoxList").SetItemChecked(1, true);
                Find<TextBox>(f, "NewTagBox").Text = "car";
                f.AcceptButton.PerformClick();
                Find<Button>(f, "DlgOkButton").PerformClick();
            });
            b.EditFormsMgr.CallAddEventDialog();
            Assert.Equal("work; car", tags);
        }

        /// <summary>
        /// Filter: a minimum amount past the largest whole number filters at that number; a tag added after a
        /// settings change has rebuilt the tag trees shows once in each (events filter and stats).
        /// </summary>
        [Fact]
        public void FilterTakesALongMinimumAmountAndShowsAnAddedTagOnce()
        {
            Find<TextBox>(m_form, "MinAmountBox").Text = "12345678901";
            Assert.Equal(int.MaxValue, b.ThePlan.ActiveAccount.Filter.MinAmount);
            var sort = Find<CheckBox>(m_form, "AutoSortTypesCheckBox");
            sort.Checked = !sort.Checked;
            sort.Checked = !sort.Checked;
            b.ThePlan.AllTags.AddTag("car");
            TreeView[] trees = m_form.Controls.Find("TagsTree", true).Cast<TreeView>().ToArray();
            Assert.Equal(2, trees.Length);
            Assert.All(trees, t => Assert.Single(t.Nodes[0].Nodes.Find("car", false)));
        }

        /// <summary> A grid with no drop handler of its own: a row dropped on the blank new row goes last, above it. </summary>
        [Fact]
        public void RowDroppedOnTheNewRowGoesLast()
        {
            using (var f = new Form())
            {
                var grid = new DataGridView { Dock = DockStyle.Fill };
                grid.Columns.Add("a", "a");
                f.Controls.Add(grid);
                f.Show();
                foreach (string s in new[] { "1", "2", "3" })
                    grid.Rows.Add(s);
                var dropper = new GridRowDragDropper();
                Rectangle from = grid.GetRowDisplayRectangle(0, false), to = grid.GetRowDisplayRectangle(grid.NewRowIndex, false);
                Point drop = grid.PointToScreen(new Point(to.X + 5, to.Y + 5));
                Action<string, EventArgs> call = (name, e) => typeof(GridRowDragDropper).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dropper, new object[] { grid, e });
                call("grid_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X + 5, from.Y + 5, 0));
                call("grid_DragDrop", new DragEventArgs(new DataObject(grid.Rows[0]), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(new object[] { "2", "3", "1", null }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.True(grid.Rows[3].IsNewRow);
            }
        }

        [Fact]
        public void AndroidButtonOpensTheConfiguredPage()
        {
            Assert.Equal(JaldeTec.Properties.Settings.Default.AndroidAdUrl, PageOpened(b.ShowAndroidAd));
            Assert.Empty(m_shown);
        }

        /// <summary> The window's size and the events grid's column widths are stored on closing and come back at the next start. </summary>
        [Fact]
        public void WindowSizeAndColumnWidthsComeBackAtTheNextStart()
        {
            Size size = m_form.Size;
            m_form.Size = new Size(size.Width + 40, size.Height + 30);
            EventsTab.EventsGrid.Columns["Description"].Width += 25;
            int width = EventsTab.EventsGrid.Columns["Description"].Width;
            m_form.Close();
            using (var next = new MainForm())
            {
                next.Show();
                Assert.Equal(new Size(size.Width + 40, size.Height + 30), next.Size);
                Assert.Equal(width, Field<TabEventsForm>(next, "m_TabEventsForm").EventsGrid.Columns["Description"].Width);
                next.Size = size;
                Field<TabEventsForm>(next, "m_TabEventsForm").EventsGrid.Columns["Description"].Width -= 25;
                next.Close();
            }
        }

        [Fact]
        public void NewPlanAfterAskingAboutTheChangedOne()
        {
            CashFlowPlan first = b.ThePlan;
            AddEvent();
            Assert.StartsWith(CultResources.STR_NewPlanName + "* - ", m_form.Text);
            Answer(Press(DialogResult.Cancel), Press(DialogResult.No));
            b.CreateNewPlan();                      // Cancel keeps the changed plan
            Assert.Same(first, b.ThePlan);
            b.CreateNewPlan();                      // No lets it go
            Assert.Equal(0, Events(b.ThePlan));
            Assert.False(b.UndoManager.CanUndo());
            Assert.StartsWith(CultResources.STR_NewPlanName + " - ", m_form.Text);
            Assert.Equal(new[] { "MessageBoxForm", "MessageBoxForm" }, m_shown);
        }

        [Fact]
        public void DroppedPlanSavesWithBackupAndOpensAtTheNextStart()
        {
            Assert.Equal(DragDropEffects.None, Drop(Path.Combine(m_dir, "plan.txt")));
            string path = SavedPlan("plan");
            Assert.Equal(DragDropEffects.Copy, Drop(path));
            Assert.Equal(path, b.ThePlan.FileName);
            AddEvent();
            Assert.StartsWith("plan* - ", m_form.Text);
            Assert.True(b.SavePlan(false));         // Ctrl+S: the plan has its file
            Assert.Empty(m_shown);
            Assert.StartsWith("plan - ", m_form.Text);
            Assert.Equal(2, Events(SaverReader.Read(path)));
            Assert.Equal(1, Events(SaverReader.Read(path + SaverReader.BackupExtension)));
            m_form.Close();                         // saved: closes without asking and keeps the settings
            using (var next = new MainForm())
            {
                next.Show();
                Assert.Equal(path, MainFormBase.Instance.ThePlan.FileName);
                Assert.StartsWith("plan - ", next.Text);
                Assert.EndsWith(" - " + CYRIDORApplication.TheInstance.Shareware.LicenseTitleText, next.Text);
            }
        }

        [Fact]
        public void RenameMovesThePlansFile()
        {
            string path = SavedPlan("plan");
            Drop(path);
            Answer(Enter("renamed"));
            b.RenameFile();
            string renamed = Path.Combine(m_dir, "renamed" + SaverReader.AppDocExtension);
            Assert.Equal(new[] { false, true }, new[] { File.Exists(path), File.Exists(renamed) });
            Assert.Equal(renamed, b.ThePlan.FileName);
            Assert.Equal(renamed, JaldeTec.Properties.Settings.Default.LastOpenedFile);
            Assert.StartsWith("renamed - ", m_form.Text);
        }

        [Fact]
        public void LockedPlanOpensOnlyWithItsPassword()
        {
            string path = SavedPlan("locked", "secret");
            Answer(Press(DialogResult.Cancel));
            Drop(path);
            Assert.True(b.ThePlan.IsNew);
            Answer(Enter("wrong"), Press(DialogResult.OK), Enter("secret"));
            Drop(path);
            Assert.Equal(path, b.ThePlan.FileName);
            Assert.Equal(new[] { "LockForm", "LockForm", "MessageBoxForm", "LockForm" }, m_shown);
        }

        [Fact]
        public void UndoAndRedoAcrossASaveKeepTheFile()
        {
            Drop(SavedPlan("plan"));
            AddEvent();
            Answer(Enter("renamed"));
            b.RenameFile();
            string renamed = b.ThePlan.FileName;
            Assert.True(b.SavePlan(false));
            b.Undo();                               // the plan as before the edit, in its file now, changed since the save
            Assert.Equal(1, Events(b.ThePlan));
            Assert.StartsWith("renamed* - ", m_form.Text);
            Assert.False(b.CheckIfFileWasChangedExternally());
            Assert.True(b.SavePlan(false));
            Assert.Equal(1, Events(SaverReader.Read(renamed)));
            b.Redo();
            Assert.Equal(2, Events(b.ThePlan));
            Assert.StartsWith("renamed* - ", m_form.Text);
            Assert.Equal(new[] { "RenameForm" }, m_shown);
        }
    }
}
