/*
 * Builds run and plan-save log entries from the current application, the OS, the thread culture
 * and the plan, and hands them to a log writer. Both entry points do nothing when the executable
 * name starts with testhost, so test-host runs leave no logs.
 */
using System;

using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;

using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;


namespace CashFlowPlanner.App
{
    public class CYRIDORAppLogger
    {
        protected ICATCAppLogWriter _logWriter;
        string _currentExe;

        readonly string UT_EXE_Name = "testhost";

        public CYRIDORAppLogger(string dirPath)
        {
            _logWriter = new CYRIDORAppLogWriter(dirPath);
            // Captured once, at construction. The name includes its extension, which the prefix
            // check ignores.
            _currentExe = Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().
                MainModule.FileName);
        }

        public void LogAppRun()
        {
            if (_currentExe.StartsWith(UT_EXE_Name))
            {
                return;
            }

            // Locale is the calling thread's culture, so it reflects SetCulture only if that ran
            // on this thread first.
            var item = new LogRunItem
            {
                InstallationId = CYRIDORApplication.TheInstance.Guid,
                AppBuild = CYRIDORApplication.TheInstance.AppBuild,
                OSVersion = Environment.OSVersion.VersionString,
                Locale = System.Threading.Thread.CurrentThread.CurrentCulture.Name,
                RunDate = DateTime.Now,
                InstalledDate = CYRIDORApplication.TheInstance.InstalledDate
            };

            _logWriter.LogRun(item);
        }

        public void LogPlanSave(CashFlowPlan thePlan, ref EditSessionStats editStats)
        {
            if (_currentExe.StartsWith(UT_EXE_Name))
            {
                return;
            }

            // EditSessionStats is a struct, so the entry holds a copy that later edits to the
            // caller's stats don't change.
            var item = new LogSaveItem
            {
                InstallationId = CYRIDORApplication.TheInstance.Guid,
                FileID = thePlan.Guid,
                SaveDate = DateTime.Now,
                EditStats = editStats,
                AllEvents = thePlan.GetAllEventsCount(),
                AllRecurrents = thePlan.RecurrentEvents.Count,
                AllAccounts = thePlan.Accounts.Count
            };

            _logWriter.LogSave(item);
        }
    }
}
