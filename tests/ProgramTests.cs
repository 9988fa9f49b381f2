using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CashAndTheCity.Forms;
using CashFlowPlanner;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using JaldeTec.Forms;
using Xunit;

namespace Tests
{
    /// <summary> Starting the window reloads the stored settings, so no other test runs meanwhile. </summary>
    [CollectionDefinition("window", DisableParallelization = true)]
    public class WindowCollection { }

    /// <summary>
    /// The program's file and undo jobs through MainFormBase as the main window joins it: the real
    /// MainForm is started and its menu handlers' calls are made. A plan file comes in as a dropped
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
        Form m_answered;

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
            m_timer.Dispose();
            m_form.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary> Answers a modal dialog that opens with the next answer given, or cancels it. </summary>
        void answerDialog(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog == m_answered)
                return;
            m_answered = dialog;            // until it closes; LockForm and RenameForm are shown again later
            dialog.VisibleChanged += (s, a) => m_answered = null;
            m_shown.Add(dialog.GetType().Name);
            if (m_answers.Count > 0)
                m_answers.Dequeue()(dialog);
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
