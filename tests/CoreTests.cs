/*
 * Runs xUnit tests that drive a cash-flow plan through the editor the main window uses, then check
 * ledger order, running and current balances, recurrent events, filters, statistics, saving and
 * reading, tags, undo and input checks. Every test class in the "app" collection shares one
 * application instance made by AppFixture, and the instance is made only once. Each test gets a
 * new CoreTests object, so it starts with an empty plan in a Holder and an editor bound to that
 * holder. The helpers build events and recurrences as the dialogs would and pass them to the
 * editor. Tests then read the results back through the plan's active account.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using CashFlowPlanner;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;
using CashFlowPlanner.Stats;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;
using JaldeTec.App;
using Xunit;

namespace Tests
{
    /// <summary> The application instance, made once as the program makes it at start. </summary>
    public class AppFixture
    {
        /// <summary>
        /// Guards the check-then-create in Start, so two fixtures made at once cannot both build
        /// the application instance.
        /// </summary>
        static readonly object s_lock = new object();

        /// <summary>
        /// xUnit builds this once for the "app" collection, before the first test in it runs.
        /// </summary>
        public AppFixture()
        {
            Start();
            // Culture is set after the instance exists, so resource strings such as CultResources
            // messages resolve the same way in every test.
            CYRIDORApplication.TheInstance.SetCulture();
        }

        /// <summary> Makes the instance unless a test class before has made it. </summary>
        public static void Start()
        {
            // The instance stays in the static TheInstance, so a second call finds it there and
            // makes nothing.
            lock (s_lock)
                if (CYRIDORApplication.TheInstance == null)
                    new CYRIDORApplicationWin(CYRIDORSolutionType.Free, typeof(CashAndTheCity.Forms.MainForm).Assembly);
        }
    }

    /// <summary>
    /// Test classes in one xUnit collection share the fixture and do not run in parallel. Shared
    /// settings such as EventTypesOrderBy are therefore never changed by two tests at once.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture> { }

    /// <summary> Edits go through CYRIDOREditor over a plan holder, as the main window does. </summary>
    [Collection("app")]
    public class CoreTests
    {
        /// <summary>
        /// The editor reaches the plan only through this holder, so a test can swap ThePlan (for
        /// example to a plan read from disk) and keep using the same editor.
        /// </summary>
        class Holder : IPlanHolder { public CashFlowPlan ThePlan { get; set; } }

        /// <summary>
        /// T is read once, and every date in the tests is an offset in days from it, so "before
        /// today" and "after today" stay fixed for a run.
        /// </summary>
        const CFDirection Inc = CFDirection.Income, Exp = CFDirection.Expense;
        static readonly DateTime T = DateUtil.Today;
        readonly Holder h = new Holder { ThePlan = new CashFlowPlan() };
        /// <summary>
        /// Made in the constructor because it needs the holder field, which must already be set.
        /// </summary>
        readonly CYRIDOREditor ed;

        public CoreTests() { ed = new CYRIDOREditor(h); }

        /// <summary>
        /// These read through the holder on each call, so they follow the plan after h.ThePlan is
        /// replaced.
        /// </summary>
        CashFlowPlan Plan => h.ThePlan;
        CFAccount Acc => h.ThePlan.ActiveAccount;
        /// <summary>
        /// Index i picks from the plan's list of event types for that direction, in the order that
        /// list gives.
        /// </summary>
        CFEventType Type(CFDirection d, int i = 0) => Plan.TypeList.EventTypes(d)[i];
        /// <summary>
        /// Running balance of each event in ledger order, i.e. the balance after that event.
        /// </summary>
        double[] Balances() => Acc.Events.Select(e => e.BalanceDouble).ToArray();

        /// <summary> What the event dialog hands the editor. </summary>
        CFEvent Add(int day, double amount, CFDirection dir, string descr = "", int type = 0)
        {
            // Day is an offset from T. The amount is positive and the direction gives its sign in
            // the balance.
            var ev = new CFEvent { Account = Acc, Date = T.AddDays(day), Direction = dir, EventType = Type(dir, type), Description = descr };
            ev.AmountDouble = amount;
            ed.AddEvent(ev);
            return ev;
        }

        /// <summary>
        /// The recurrence is always an expense of the first expense type.
        /// </summary>
        CFRecurrent Rec(DateTime first, DateTime until, CFPeriod period, double amount, params int[] days)
        {
            var r = new CFRecurrent { FirstDate = first, UntilDate = until, Period = period, Direction = Exp, EventType = Type(Exp) };
            r.AmountDouble = amount;
            // When days are given they replace the recurrence's default numbers. The weekly test
            // passes DayOfWeek values here.
            if (days.Length > 0) { r.ClearNumbers(); foreach (int d in days) r.AddNumber(d); }
            return r;
        }

        // ---- one test per job ----

        [Fact]
        public void AddEvents_RunningAndCurrentBalance()
        {
            // Events are added out of date order to show the editor sorts them, and a later event
            // on an equal date goes after the earlier ones.
            var salary = Add(-10, 1000, Inc);
            var future = Add(5, 200, Exp);
            var rent = Add(-3, 300, Exp);
            var sameDay = Add(-10, 50, Exp);
            var today = Add(0, 100, Inc);

            Assert.Equal(new[] { salary, sameDay, rent, today, future }, Acc.Events);
            // Trace: +1000, then -50 the same day gives 950, -300 gives 650, today's +100 gives
            // 750, and the future -200 gives 550.
            Assert.Equal(new double[] { 1000, 950, 650, 750, 550 }, Balances());
            // The current balance comes from the last event dated on or before today, so the
            // future expense does not count.
            Assert.Same(today, Acc.CurrentBalanceEvent);
            Assert.Equal(750, Acc.CurrentBalanceDouble);
            Assert.True(Plan.Modified);
        }

        [Fact]
        public void EditMoveAndRemoveEvent()
        {
            // a and b share a date, and c lies two days ahead.
            var a = Add(-5, 100, Inc);
            var b = Add(-5, 40, Exp);
            var c = Add(2, 10, Exp);

            var sample = new CFEvent();
            sample.CopyDataFrom(b);
            sample.AmountDouble = 60;
            sample.Date = T.AddDays(2);
            // Moving b to day +2 puts it after c, which already holds that date. The balances
            // become 100, 90 (c's -10), then 30 (b's -60).
            ed.UpdateEvent(b, sample);
            Assert.Equal(new[] { a, c, b }, Acc.Events);
            Assert.Equal(new double[] { 100, 90, 30 }, Balances());
            // Only a lies on or before today, so the current balance stays 100.
            Assert.Equal(100, Acc.CurrentBalanceDouble);

            // Moving back returns b's new index: from [a, c, b] to [a, b, c] gives 1.
            Assert.Equal(1, ed.MoveEventBackward(b));
            Assert.Equal(new[] { a, b, c }, Acc.Events);
            Assert.Equal(new double[] { 100, 40, 30 }, Balances());
            Assert.Equal(2, ed.MoveEventForward(b));
            // Moving forward again keeps index 2, because b is already last among the events of
            // its date.
            Assert.Equal(2, ed.MoveEventForward(b)); // no later event of its date

            ed.RemoveEvent(a);
            Assert.Equal(new[] { c, b }, Acc.Events);
            // Without a's +100, the balances start at -10 (c) and -70 (b).
            Assert.Equal(new double[] { -10, -70 }, Balances());
            // No event is left on or before today, so there is no current-balance event.
            Assert.Null(Acc.CurrentBalanceEvent);
            Assert.Equal(new[] { c, b }, Acc.FilteredEvents);
        }

        [Fact]
        public void BalanceAdjusterSetsBalance()
        {
            var first = Add(-10, 1000, Inc);
            // An adjuster sets a balance, and its amount is derived as the difference from the
            // balance before it.
            var adj = new CFBalanceAdjuster { Date = T.AddDays(-5), BalanceDouble = 800 };
            ed.AddBalanceAdjuster(adj);
            var later = Add(-2, 100, Exp);

            // Trace: the balance is 1000 before the adjuster, the adjuster sets 800 (amount -200),
            // and the later -100 gives 700.
            Assert.Equal(new double[] { 1000, 800, 700 }, Balances());
            Assert.Equal(-200, adj.AmountDouble);
            Assert.Equal(T.AddDays(-5), Acc.LastAdjustmentDate);
            // Events after the last adjustment are flagged to check, and earlier ones are not.
            Assert.True(later.IsToCheck);
            Assert.False(first.IsToCheck);

            Add(-7, 100, Inc); // before the adjuster: changes its amount, not the balances after it
            // The new +100 at day -7 makes 1100 before the adjuster, so the adjuster's amount
            // grows to -300 and the 800 after it holds.
            Assert.Equal(new double[] { 1000, 1100, 800, 700 }, Balances());
            Assert.Equal(-300, adj.AmountDouble);

            var sample = new CFBalanceAdjuster();
            sample.CopyDataFrom(adj);
            sample.BalanceDouble = 1500;
            // Raising the target to 1500 from 1100 gives +400, which turns the adjuster into
            // income and moves the later balance to 1400.
            ed.UpdateBalanceAdjuster(adj, sample);
            Assert.Equal(new double[] { 1000, 1100, 1500, 1400 }, Balances());
            Assert.Equal(CFDirection.Income, adj.Direction);
            Assert.Equal(400, adj.AmountDouble);
            Assert.Equal(1400, Acc.CurrentBalanceDouble);
        }

        [Fact]
        public void RecurrentEventCreatesUpdatesAndRemovesItsEvents()
        {
            // Weekly from day -21, the +21 step passes the until date of +20, so six dates are
            // made.
            var all = Rec(T.AddDays(-21), T.AddDays(20), CFPeriod.Week, 10);
            ed.AddRecurrentEvent(all, false);
            var future = Rec(T.AddDays(-21), T.AddDays(20), CFPeriod.Week, 5);
            // The true flag makes only the dates from today on, which gives 0, 7 and 14.
            ed.AddRecurrentEvent(future, true);

            int[] days(CFRecurrent r) => r.Events.Select(e => (e.Date - T).Days).OrderBy(d => d).ToArray();
            Assert.Equal(new[] { -21, -14, -7, 0, 7, 14 }, days(all));
            Assert.Equal(new[] { 0, 7, 14 }, days(future));
            Assert.Equal(9, Acc.Events.Count);
            Assert.All(all.Events, e => Assert.Same(all, e.Recurrent));
            // 6×10 + 3×5 = 75 of expenses, so the last balance is -75.
            Assert.Equal(-75, Balances().Last());
            Assert.Equal(2, Plan.RecurrentEvents.Count);

            var sample = new CFRecurrent();
            sample.CopyDataFrom(all);
            sample.AmountDouble = 20;
            // With the true flag, the new amount reaches only the occurrences from today on, and
            // the three past ones keep 10.
            ed.UpdateRecurrentEvent(all, sample, true);
            Assert.Equal(new double[] { 10, 10, 10, 20, 20, 20 }, all.Events.OrderBy(e => e.Date).Select(e => -e.AmountDouble));
            // 3×10 + 3×20 = 90, so the total is -90.
            Assert.Equal(-90, all.TotalAmount);
            Assert.Equal(9, Acc.Events.Count);
            // The last balance is -90 for this recurrence plus -15 for the other, which gives
            // -105.
            Assert.Equal(-105, Balances().Last());

            // Removing with true deletes the occurrences from today on. The three past ones stay
            // in the ledger with no recurrence attached, as the next assertion shows.
            ed.RemoveRecurrentEvent(all, true);
            Assert.Equal(6, Acc.Events.Count);
            Assert.Equal(3, Acc.Events.Count(e => e.Recurrent == null && e.Date < T));
            // Removing with false deletes all of its occurrences, here all three from today on.
            ed.RemoveRecurrentEvent(future, false);
            Assert.Equal(3, Acc.Events.Count);
            Assert.Empty(Plan.RecurrentEvents);
            // Only the three detached past events of 10 remain, so the balance is -30.
            Assert.Equal(-30, Balances().Last());
        }

        [Fact]
        public void FilterNarrowsEventsAndTotals()
        {
            // The tag must be in the plan before an event can carry it.
            ed.AddTag("car");
            var salary = Add(-9, 1000, Inc, "salary");
            var bread = Add(-8, 30, Exp, "bread");
            var gum = Add(-7, 5, Exp, "gum");
            // Uses the fourth expense type, which the filter excludes below.
            var tyres = Add(-6, 300, Exp, "tyres", 3);
            var fuel = Add(-5, 60, Exp, "fuel");
            fuel.TagsStr = "car";
            // The adjuster sets the balance to 0 after all five events. It is hidden by
            // IncludeAdjusters = false below.
            ed.AddBalanceAdjuster(new CFBalanceAdjuster { Date = T.AddDays(-4), BalanceDouble = 0 });
            var f = Acc.Filter;

            ed.UpdateFilterItem(f, "IsOn", true);
            ed.UpdateFilterItem(f, "MinAmount", 10);
            ed.UpdateFilterItem(f, "IncludeAdjusters", false);
            ed.FilterRemoveEventType(f, Exp, Type(Exp, 3).Name);
            // The filter hides gum (5 is below the minimum of 10), tyres (excluded type) and the
            // adjuster. Totals: income 1000, expenses 30 + 60 = 90, margin 910.
            Assert.Equal(new[] { salary, bread, fuel }, Acc.FilteredEvents);
            Assert.Equal(1000, Acc.FilteredList.TotalIncome);
            Assert.Equal(90, Acc.FilteredList.TotalExpenditure);
            Assert.Equal(910, Acc.FilteredList.TotalMargin);

            // This change goes straight to the filter, not through the editor, and the filtered
            // list still follows it.
            f.Tags.RemoveTag(TagFilter.StrNoTag); // only tagged events
            Assert.Equal(new[] { fuel }, Acc.FilteredEvents);
            // After this line, the untagged bread passes the tag filter again, as the next
            // assertions show.
            f.Tags.HasFullTags = true;
            // The search is matched without regard to case, so "BREAD" finds "bread".
            ed.UpdateFilterItem(f, "SearchText", "BREAD");
            ed.UpdateFilterItem(f, "From", T.AddDays(-8));
            Assert.Equal(new[] { bread }, Acc.FilteredEvents);
            Assert.Equal(30, Acc.FilteredList.TotalExpenditure);
            // A To date before From leaves no event in range.
            ed.UpdateFilterItem(f, "To", T.AddDays(-9));
            Assert.Empty(Acc.FilteredEvents);

            ed.UpdateFilterItem(f, "IsOn", false);
            // With the filter off, the filtered list equals the whole ledger.
            Assert.Equal(Acc.Events, Acc.FilteredEvents);
        }

        [Fact]
        public void StatsPerTypePerMonthAndStartBalance()
        {
            // m0 is the first day of the previous month. The stats period covers it and the two
            // months after it.
            DateTime m0 = new DateTime(T.Year, T.Month, 1).AddMonths(-1);
            void add(DateTime d, double amount, CFDirection dir, int type = 0)
            {
                var ev = new CFEvent { Account = Acc, Date = d, Direction = dir, EventType = Type(dir, type) };
                ev.AmountDouble = amount;
                ed.AddEvent(ev);
            }
            add(m0.AddDays(-5), 500, Inc);
            add(m0, 1200, Inc);
            add(m0.AddDays(2), 200, Exp);
            add(m0.AddMonths(1).AddDays(3), 100, Exp);
            add(m0.AddMonths(1).AddDays(4), 400, Exp, 1);
            // Dated m0 + 3 months, one day past To, so it counts in no sum in the first run.
            add(m0.AddMonths(3), 999, Exp); // after the period
            // The balance before it is 500+1200-200-100-400 = 1000, so the adjuster adds nothing.
            ed.AddBalanceAdjuster(new CFBalanceAdjuster { Date = m0.AddMonths(1).AddDays(10), BalanceDouble = 1000 }); // no type, no change
            Plan.StatsSettings.From = m0;
            Plan.StatsSettings.To = m0.AddMonths(3).AddDays(-1);

            var stats = new CFStats();
            stats.Recalc(Acc, Plan.StatsSettings);

            // The start balance is the balance before From, i.e. the 500 income dated five days
            // before m0.
            Assert.Equal(500, stats.StartBalanceDouble);
            Assert.Equal(1000, stats.EndBalanceDouble);
            Assert.Equal(1200, stats.IncomeStats.Sum);
            // The income list names the plan's first income type and then the account's unknown
            // income type.
            Assert.Equal(new[] { Type(Inc).Name, Acc.SpecialTypes.GetUnknownType(Inc).Name }, stats.IncomeStats.TheList.Select(s => s.EventName));
            Assert.Equal(500, stats.MarginDouble);
            var exp = stats.ExpenseStats.TheList;
            // Expenses are listed by sum: 400 for the second type, then 200+100 = 300 for the
            // first.
            Assert.Equal(new[] { Type(Exp, 1).Name, Type(Exp).Name }, exp.Select(s => s.EventName));
            Assert.Equal(new[] { 1, 2 }, exp.Select(s => s.Count));
            Assert.Equal(new double[] { 400, 300 }, exp.Select(s => s.Sum));
            // Percent is 300 / 700 of all expenses, i.e. 3/7.
            Assert.Equal(3.0 / 7, exp[1].Percent, 6);
            // 300 over three months gives an average of 100.
            Assert.Equal(100, exp[1].AvgPerMonth, 6); // three whole months

            var months = stats.MonthsStats.TheList;
            Assert.Equal(3, months.Count);
            Assert.Equal(new double[] { 1200, 0, 0 }, months.Select(m => m.IncomeSum));
            Assert.Equal(new double[] { 200, 500, 0 }, months.Select(m => m.ExpenseSum));
            // Month ends: 500+1200-200 = 1500, then 1500-100-400 = 1000, and an empty third month
            // keeps 1000.
            Assert.Equal(new double[] { 1500, 1000, 1000 }, months.Select(m => m.EndBalance));

            Plan.StatsSettings.From = m0.AddDays(-4); // a first month without events opens with the start balance
            Plan.StatsSettings.To = m0.AddMonths(2).AddDays(1); // and a mid-month From still reaches the last month
            stats.Recalc(Acc, Plan.StatsSettings);
            // Four months now. The month before m0 has no event inside the period, so it ends at
            // the start balance of 500.
            Assert.Equal(new double[] { 500, 1500, 1000, 1000 }, stats.MonthsStats.TheList.Select(m => m.EndBalance));

            Plan.StatsSettings.To = DateUtil.EmptyDate; // an open end: each month comes with its first event
            stats.Recalc(Acc, Plan.StatsSettings);
            // With no To date, the months reach the 999 expense, and the fourth month ends at
            // 1000-999 = 1.
            Assert.Equal(new double[] { 500, 1500, 1000, 1 }, stats.MonthsStats.TheList.Select(m => m.EndBalance));
        }

        [Fact]
        public void SaveWithBackupReadBackAndToMemory()
        {
            // A unique folder per run lets the finally block delete every file the test makes.
            string dir = Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "plan" + SaverReader.AppDocExtension);
                Add(-1, 100, Inc, "first");
                // The first save to a new path leaves no backup, as there is no earlier file to
                // keep.
                SaverReader.Save(Plan, true, file);
                Assert.False(File.Exists(file + SaverReader.BackupExtension));
                Assert.False(Plan.Modified);

                var rec = Rec(T, T.AddDays(14), CFPeriod.Week, 10);
                ed.AddRecurrentEvent(rec, false);
                // Saving without a path writes to the plan's current file, and the backup then
                // holds the previous save with its one event.
                SaverReader.Save(Plan, true);
                Assert.Single(SaverReader.Read(file + SaverReader.BackupExtension).ActiveAccount.Events);

                h.ThePlan = SaverReader.Read(file);
                Assert.Equal(file, Plan.FileName);
                Assert.False(Plan.Modified);
                Assert.False(SaverReader.CheckIfChangedExternally(Plan));
                // The +100 at day -1, then the weekly -10 on days 0, 7 and 14.
                Assert.Equal(new double[] { 100, 90, 80, 70 }, Balances());
                Assert.Equal("first", Acc.Events[0].Description);
                // Type(Inc) now reads the loaded plan, so this checks that the event refers to
                // that plan's own type object and not a separate copy.
                Assert.Same(Type(Inc), Acc.Events[0].EventType);

                // the read plan still works: its recurrent event owns the ledger's events
                var mem = SaverReader.ReadFromMemory(SaverReader.SaveToMemory(Plan));
                // The memory round trip keeps the file name, so later saves and renames still
                // target the same file.
                Assert.Equal(file, mem.FileName);
                h.ThePlan = mem;
                // Removing with false deletes all three occurrences, which shows the loaded
                // recurrence still owns its ledger events.
                ed.RemoveRecurrentEvent(Plan.RecurrentEvents[0], false);
                Assert.Equal(new double[] { 100 }, Balances());
                Add(1, 30, Exp);
                Assert.Equal(new double[] { 100, 70 }, Balances());

                SaverReader.Rename(Plan, "renamed");
                Assert.True(File.Exists(Path.Combine(dir, "renamed" + SaverReader.AppDocExtension)));
                // Moving the file's write time a minute ahead is how the test makes the file look
                // changed on disk.
                File.SetLastWriteTime(Plan.FileName, DateTime.Now.AddMinutes(1));
                Assert.True(SaverReader.CheckIfChangedExternally(Plan));
            }
            finally { Directory.Delete(dir, true); }
        }

        /// <summary> A locked plan with tags reads back; a file of other types, or its old assembly name, is read only as plan types. </summary>
        [Fact]
        public void PlanFileHoldsOnlyPlanTypesAndASaltedPassword()
        {
            // GetTempFileName creates an empty file, which the save overwrites. Saving with false
            // makes no backup.
            string file = Path.GetTempFileName();
            try
            {
                ed.AddTag("car");
                Add(-1, 100, Inc).TagsStr = "car";
                ed.AddRecurrentEvent(Rec(T, T.AddDays(14), CFPeriod.Week, 10), false);
                Plan.Password.Set("secret");
                SaverReader.Save(Plan, false, file);
                byte[] md5 = MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes("secret"));
                // Compares the hex dump of the file with the hex of the bare MD5 of the password,
                // so the stored form cannot be the plain hash.
                Assert.DoesNotContain(BitConverter.ToString(md5), BitConverter.ToString(File.ReadAllBytes(file)));

                h.ThePlan = SaverReader.Read(file);
                Assert.True(Plan.Password.Check("secret"));
                // The check is case-sensitive.
                Assert.False(Plan.Password.Check("Secret"));
                Assert.Equal("car", Acc.Events[0].TagsStr);
                Assert.Equal(new double[] { 100, 90, 80, 70 }, Balances());
                var old = new Password(); // as read from a file saved before salting
                // Puts a bare MD5 into the private field through reflection, as a plan saved in
                // the unsalted form would hold it. Check must still accept the right password.
                typeof(Password).GetField("m_Password", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(old, md5);
                Assert.True(old.Check("secret"));

                // Overwrites the plan with a valid BinaryFormatter stream of a type that is not
                // part of a plan, and reading it must throw.
                using (var s = File.Create(file))
                    new BinaryFormatter().Serialize(s, new System.Text.StringBuilder("not a plan"));
                Assert.Throws<SerializationException>(() => SaverReader.Read(file));

                var binder = new CYRIDOR_BinaryFormatterBinder();
                string mscorlib = typeof(int).Assembly.FullName;
                // The binder resolves generic names whose type arguments come from the core
                // library.
                Assert.Equal(typeof(List<int>), binder.BindToType(mscorlib, "System.Collections.Generic.List`1[[System.Int32, " + mscorlib + "]]"));
                Assert.Equal(typeof(List<CFEvent>), binder.BindToType(mscorlib,
                    "System.Collections.Generic.List`1[[CashFlowPlanner.Model.CFEvent, CYRIDOR_Data, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null]]"));
            }
            finally { File.Delete(file); }
        }

        /// <summary> Plan tags removed in another letter case or cleared at once leave the lists and the filter. </summary>
        [Fact]
        public void RemovedPlanTagsLeaveListsAndFilter()
        {
            // "Car" is added with a capital letter, and the removal below uses "car".
            foreach (string tag in new[] { "Car", "food", "bus" })
                ed.AddTag(tag);
            var untagged = Add(-2, 10, Exp);
            ed.UpdateFilterItem(Acc.Filter, "IsOn", true);
            // Removing "food" from the filter's tag list changes only the filter. The plan still
            // holds three tags, as the next assertion shows.
            Acc.Filter.Tags.RemoveTag("food");
            Assert.Equal(3, Plan.AllTags.TagObjectList.Count); // as the settings tab shows them
            // The removal ignores letter case, so "Car" goes.
            ed.RemoveTag("car");
            Assert.Equal(new[] { "food", "bus" }, Plan.AllTags.TagObjectList.Select(t => t.TagName));

            // Clearing the plan's tags also empties the filter's tag collection. The untagged
            // event still passes.
            Plan.AllTags.Clear();
            Assert.Empty(Acc.Filter.Tags.TagCollection);
            Assert.Equal(new[] { untagged }, Acc.FilteredEvents);
        }

        /// <summary> Weeks and days hold whole days, whatever the time of the dates they are made from. </summary>
        [Fact]
        public void WeeksAndDaysHoldWholeDays()
        {
            // The same day with different hours must give equal weeks and days.
            DateTime d = new DateTime(2024, 3, 6);
            var week = new Week(d.AddHours(18));
            Assert.Equal(new Week(d.AddHours(9)), week);
            // Equal weeks must also hash alike, so they can serve as dictionary keys.
            Assert.Equal(new Week(d.AddHours(9)).GetHashCode(), week.GetHashCode());
            Assert.True(week.ContainsDate(week.FirstDate.AddHours(1)));
            // The last day counts in full: even 20 hours past LastDate is still inside the week.
            Assert.True(week.ContainsDate(week.LastDate.AddHours(20)));
            Assert.Equal(new Day(d.AddHours(9)), new Day(d.AddHours(18)));
            Assert.True(new Day(d).ContainsDate(d.AddHours(9)));
        }

        [Fact]
        public void UndoAndRedoAnEdit()
        {
            var ev = Add(-1, 100, Inc);
            var sample = new CFEvent();
            sample.CopyDataFrom(ev);
            sample.AmountDouble = 300;
            ed.UpdateEvent(ev, sample);
            // The update counts as one changed event in the edit stats.
            Assert.Equal(1, ed.EditStats.ChangedEvents);

            ed.UndoManager.Undo();
            Assert.Equal(100, Acc.CurrentBalanceDouble);
            // Undo restores the amount of 100 and takes the update out of the stats.
            Assert.Equal(0, ed.EditStats.ChangedEvents);
            Assert.True(ed.UndoManager.CanRedo());

            ed.UndoManager.Redo();
            Assert.Equal(300, Acc.CurrentBalanceDouble);
            Assert.Equal(1, ed.EditStats.ChangedEvents);

            ed.UndoManager.Undo();
            // The first undo reverses the update again and the second reverses the add, which
            // leaves no history to undo.
            ed.UndoManager.Undo();
            Assert.Empty(Acc.Events);
            Assert.False(ed.UndoManager.CanUndo());
            // A new edit after undo empties the redo history.
            Add(-1, 50, Exp); // a new edit after undo drops the redo history
            Assert.False(ed.UndoManager.CanRedo());
            Assert.Equal(-50, Acc.CurrentBalanceDouble);
        }

        // ---- rules and error paths ----

        [Fact]
        public void CheckCorrectnessRefusesWrongEntries()
        {
            string msg = "";
            // The event has an amount that does not parse and no type, so both messages are
            // returned, joined by a newline, amount first.
            var ev = new CFEvent { AmountEditString = "abc" };
            Assert.False(ev.CheckCorrectness(ref msg));
            Assert.Equal(CultResources.STR_ErrorNoAmount + Environment.NewLine + CultResources.STR_ErrorNoEventTypeSelected, msg);

            ev.AmountEditString = "12";
            ev.Direction = Exp;
            // The "add new type" entry of the type list does not count as a chosen type.
            ev.EventType = CFEventTypeList.AddNewEventType;
            // msg is cleared before each check whose text is compared, so it holds only that
            // call's messages.
            msg = "";
            Assert.False(ev.CheckCorrectness(ref msg));
            Assert.Equal(CultResources.STR_ErrorNoEventTypeSelected, msg);
            ev.EventType = Type(Exp);
            Assert.True(ev.CheckCorrectness(ref msg));

            // The period is not given and the until date lies a day before the first date, so both
            // errors must appear.
            var rec = Rec(T, T.AddDays(-1), CFPeriod.NotSpecified, 10);
            msg = "";
            Assert.False(rec.CheckCorrectness(ref msg));
            Assert.Contains(CultResources.STR_ErrorPeriodNotSpecified, msg);
            Assert.Contains(CultResources.STR_ErrorUntilEarlierFirst, msg);
            rec.Period = CFPeriod.Month;
            // Nine years ahead counts as too far, while one year passes.
            rec.UntilDate = T.AddYears(9);
            msg = "";
            Assert.False(rec.CheckCorrectness(ref msg));
            Assert.Equal(CultResources.STR_ErrorDateIsTooFar, msg);
            rec.UntilDate = T.AddYears(1);
            Assert.True(rec.CheckCorrectness(ref msg));
        }

        [Fact]
        public void RecurrenceAcrossMonthEndsAndWeekDays()
        {
            int y = T.Year + 1;
            // Starting on 31 January, each later date falls on its month's last day, including
            // February.
            var monthly = Rec(new DateTime(y, 1, 31), new DateTime(y, 6, 30), CFPeriod.Month, 10);
            ed.AddRecurrentEvent(monthly, false);
            var expected = new[] { 1, 2, 3, 4, 5, 6 }.Select(m => new DateTime(y, m, DateTime.DaysInMonth(y, m)));
            Assert.Equal(expected, monthly.Events.Select(e => e.Date));
            Assert.Equal(6, monthly.ProjectedOccurrence);

            // Tuesdays and Fridays over two weeks from a Wednesday
            DateTime wed = T.AddDays(7 + ((int)DayOfWeek.Wednesday - (int)T.DayOfWeek + 7) % 7);
            // From a Wednesday over 13 days: Friday +2, Tuesday +6, Friday +9, Tuesday +13, which
            // makes four occurrences.
            var weekly = Rec(wed, wed.AddDays(13), CFPeriod.Week, 10, (int)DayOfWeek.Tuesday, (int)DayOfWeek.Friday);
            Assert.Equal(4, weekly.ProjectedOccurrence);
            // All four dates lie after today, so passing true still makes all of them.
            ed.AddRecurrentEvent(weekly, true);
            Assert.Equal(new[] { 2, 6, 9, 13 }, weekly.Events.Select(e => (e.Date - wed).Days).OrderBy(d => d));

            var quarterly = Rec(new DateTime(y, 1, 15), new DateTime(y, 12, 31), CFPeriod.Quarter, 10);
            // Setting the count moves the until date to the last occurrence: 15 January, 15 April
            // and then 15 July.
            quarterly.ProjectedOccurrence = 3;
            Assert.Equal(new DateTime(y, 7, 15), quarterly.UntilDate);
        }

        [Fact]
        public void FilterShrinksAndExpandsInOrderWithRightTotals()
        {
            Add(-6, 100, Inc, "abc");
            Add(-4, 20, Exp, "abd");
            Add(-4, 70, Exp, "xbc");
            Add(-2, 5, Inc, "abc");
            Add(1, 40, Exp, "zzz");
            var f = Acc.Filter;
            // The filtered list and its totals must match a fresh per-event Check after each
            // change. Expenses count with their sign turned to positive.
            void same()
            {
                var pass = Acc.Events.Where(f.Check).ToList();
                Assert.Equal(pass, Acc.FilteredEvents);
                Assert.Equal(pass.Where(e => e.Direction == Inc).Sum(e => e.AmountDouble), Acc.FilteredList.TotalIncome);
                Assert.Equal(pass.Where(e => e.Direction == Exp).Sum(e => -e.AmountDouble), Acc.FilteredList.TotalExpenditure);
            }

            // These set the filter's properties directly, not through the editor, and the filtered
            // list must follow each change.
            f.IsOn = true;
            f.MinAmount = 30; same();
            f.From = T.AddDays(-5); same();
            f.MinAmount = 0; same();
            f.From = DateUtil.EmptyDate; same();
            // "ab" to "abc" narrows the search, and "b" widens it again, so both kinds of update
            // are covered.
            f.SearchText = "ab"; same();
            f.SearchText = "abc"; same();
            f.SearchText = "b"; same();
            f.SearchText = "z"; same();
            f.SearchText = "";
            f.SetInclude(Exp, false); same();
            f.SetInclude(Exp, true); same();
            // An event added with the filter on must land in the filtered list at the right place.
            Add(-3, 1, Exp); same();
            var late = Add(-1, 50, Inc, "new");
            f.MinAmount = 30;
            var s = new CFEvent();
            s.CopyDataFrom(late);
            s.AmountDouble = 10;
            // The new amount of 10 is now below the minimum of 30, so the event must leave the
            // filtered list.
            ed.UpdateEvent(late, s); same();
            f.IsOn = false;
            Assert.Equal(Acc.Events, Acc.FilteredEvents);
        }

        [Fact]
        public void MovesSkipEventsTheFilterHides()
        {
            // All three share a date, so only their order within that date can change.
            var a = Add(-1, 10, Inc);
            var b = Add(-1, 20, Inc);
            var c = Add(-1, 30, Inc);
            ed.UpdateFilterItem(Acc.Filter, "IsOn", true);
            ed.UpdateFilterItem(Acc.Filter, "MinAmount", 15); // hides a
            // c moves back past b but stays after the hidden a. The return value is its index in
            // the filtered list, here 0.
            Assert.Equal(0, ed.MoveEventBackward(c));
            Assert.Equal(new[] { a, c, b }, Acc.Events);
            Assert.Equal(new[] { c, b }, Acc.FilteredEvents);
            Assert.Equal(new double[] { 10, 40, 60 }, Balances());
            // Indices here are positions in the filtered list: item 0 (c) goes to position 1,
            // after b.
            Assert.True(ed.MoveFilteredEvent(Acc, 0, 1)); // drag c below b
            Assert.Equal(new[] { a, b, c }, Acc.Events);
            Assert.Equal(new[] { b, c }, Acc.FilteredEvents);
            // A target past the end of the filtered list is refused.
            Assert.False(ed.MoveFilteredEvent(Acc, 0, 5));
        }

        /// <summary> With types sorted by name, a renamed type sorts under its new name, and its old name is free for a new type. </summary>
        [Fact]
        public void RenamedTypeSortsUnderItsNewName()
        {
            // The settings belong to the shared application instance, so the old value is restored
            // in the finally block for the other tests.
            ICATCSettings settings = CYRIDORApplication.TheInstance.Settings;
            string kept = settings.EventTypesOrderBy;
            settings.EventTypesOrderBy = "Alpha";
            try
            {
                // Read after the order is set to "Alpha", so this is the type whose name sorts
                // first.
                CFEventType first = Type(Inc);
                string name = first.Name;
                first.Name = "zzz";                 // as the type dialog's OK does
                Assert.Same(first, Plan.TypeList.IncomeEventTypes.Last());
                // Adding a type under the freed old name is expected to return 0, and the list
                // must stay in name order.
                Assert.Equal(0, ed.AddEventType(Inc, new CFEventType(name)));
                var names = Plan.TypeList.IncomeEventTypes.Select(t => t.Name).ToList();
                Assert.Equal(names.OrderBy(n => n), names);
            }
            finally
            {
                settings.EventTypesOrderBy = kept;
            }
        }

        [Fact]
        public void FilterItemEditsShareOneUndoStep()
        {
            // This add is its own undo step, before the two filter edits.
            Add(-1, 10, Inc);
            ed.UpdateFilterItem(Acc.Filter, "IsOn", true);
            ed.UpdateFilterItem(Acc.Filter, "MinAmount", 50);
            Assert.Empty(Acc.FilteredEvents);
            // A single undo reverses both filter edits, turning the filter off and setting the
            // minimum back to 0.
            ed.UndoManager.Undo();
            Assert.False(Acc.Filter.IsOn);
            Assert.Equal(0, Acc.Filter.MinAmount);
            Assert.Single(Acc.FilteredEvents);
            // The second undo reaches the add, which leaves the ledger empty.
            ed.UndoManager.Undo();
            Assert.Empty(Acc.Events);
        }
    }
}
