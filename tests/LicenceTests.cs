using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using CashFlowPlanner;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;
using Xunit;

namespace Tests
{
    /// <summary> stubs/Server, started on a free local port over a data folder. </summary>
    static class StandIn
    {
        /// <summary> Returns the server's base URL. </summary>
        public static string Start(string data, out Process p)
        {
            var probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StubServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            p = Process.Start(new ProcessStartInfo(mono ? "mono" : exe,
                (mono ? "\"" + exe + "\" " : "") + port + " \"" + data + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            for (int tries = 0; ; tries++)
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { if (tries > 100) throw; System.Threading.Thread.Sleep(100); }
            return "http://127.0.0.1:" + port + "/";
        }
    }

    /// <summary>
    /// The trial and licence rules of SharewareMode and the usage logs, on the program's application
    /// object and its stored settings. Every setting changed is put back; the stand-in server is
    /// started on a free local port by the tests that need it.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        static readonly string[] s_keptSettings = { "InstallationGUID", "InstallDateTicks", "InstallCheckSum", "UserName",
            "ActivationKey", "License", "LicenseCheckSum", "LastCheckLicenseTime", "LastLogsSentTime",
            "ActivationApiUrl", "LogRunApiUrl", "LogSaveApiUrl" };
        readonly object[] m_kept = new object[s_keptSettings.Length];
        readonly JaldeTec.Properties.Settings m_props = JaldeTec.Properties.Settings.Default;
        readonly ICATCSettings s;
        readonly SharewareMode sw;
        readonly string m_data = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N"));
        Process m_standIn;

        public LicenceTests()
        {
            AppFixture.Start();
            s = CYRIDORApplication.TheInstance.Settings;
            sw = CYRIDORApplication.TheInstance.Shareware;
            for (int i = 0; i < s_keptSettings.Length; i++)
                m_kept[i] = m_props[s_keptSettings[i]];
        }

        public void Dispose()
        {
            if (m_standIn != null && !m_standIn.HasExited)
                m_standIn.Kill();
            for (int i = 0; i < s_keptSettings.Length; i++)
                m_props[s_keptSettings[i]] = m_kept[i];
            s.Save();
            if (Directory.Exists(m_data))
                Directory.Delete(m_data, true);
        }

        string StartStandIn() => StandIn.Start(m_data, out m_standIn);

        /// <summary> The program's first start on a machine gives it an install and 15 trial days; the buy form comes every 7 days. </summary>
        [Fact]
        public void FreshInstallIsInTrialWith15DaysLeft()
        {
            s.InstallationGUID = Guid.Empty;
            s.InstallDate = DateUtil.EmptyDate;
            s.InstallCheckSum = "";
            Assert.Equal(SharewareMode.ModeEnum.Evaluation, sw.Mode);

            typeof(CYRIDORApplication).GetMethod("OnRun", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(CYRIDORApplication.TheInstance, null);

            Assert.NotEqual(Guid.Empty, s.InstallationGUID);
            Assert.Equal(SharewareMode.ModeEnum.Trial, sw.Mode);
            Assert.Equal(15, sw.TrialPeriodDaysLeft);
            Assert.Equal(string.Format(CultResources.STR_Lic_TrialPeriod, 15), sw.LicenseTitleText);
            s.LastCheckLicenseTime = DateTime.Now.AddDays(-2);
            Assert.False(sw.ShouldShowBuyForm());
            s.LastCheckLicenseTime = DateTime.Now.AddDays(-8);
            Assert.True(sw.ShouldShowBuyForm());
        }

        /// <summary> After the 15 days the copy is an evaluation copy and the buy form comes daily. </summary>
        [Fact]
        public void PastTheTrialItIsAnEvaluationCopy()
        {
            s.InstallationGUID = Guid.NewGuid();
            s.InstallDate = DateTime.Now.AddDays(-16);
            s.InstallCheckSum = sw.CalcInstallCheckSum();

            Assert.Equal(SharewareMode.ModeEnum.Evaluation, sw.Mode);
            Assert.Equal(0, sw.TrialPeriodDaysLeft);
            Assert.Equal(CultResources.STR_Lic_EvaluationCopy, sw.LicenseTitleText);
            s.LastCheckLicenseTime = DateTime.Now.AddDays(-2);
            Assert.True(sw.ShouldShowBuyForm());
            Assert.False(sw.ShouldShowBuyForm());
        }

        [Fact]
        public void ChangedInstallChecksumEndsTheTrial()
        {
            s.InstallationGUID = Guid.NewGuid();
            s.InstallDate = DateTime.Now;
            s.InstallCheckSum = sw.CalcInstallCheckSum();
            Assert.Equal(SharewareMode.ModeEnum.Trial, sw.Mode);

            s.InstallCheckSum = (s.InstallCheckSum[0] == '0' ? "1" : "0") + s.InstallCheckSum.Substring(1);

            Assert.Equal(SharewareMode.ModeEnum.Evaluation, sw.Mode);
            Assert.Equal(0, sw.TrialPeriodDaysLeft);
        }

        /// <summary> A licence that does not match the key and user is refused, even with its stored checksum fitting it. </summary>
        [Fact]
        public void LicenceThatDoesNotValidateIsNotAccepted()
        {
            s.InstallationGUID = Guid.NewGuid();
            s.UserName = "Test User";
            s.ActivationKey = "ABCD-EFGH-IJKL-MNOP";
            s.License = "1234567890-0123456789abcdef";
            s.LicenseCheckSum = sw.CalcLicenseCheckSum();

            Assert.False(sw.ValidateLicense());
            Assert.False(sw.LicenseIsOk());
            Assert.NotEqual(SharewareMode.ModeEnum.Licensed, sw.Mode);
        }

        /// <summary> The activation server's refusal leaves the copy unlicensed and the stored licence unchanged. </summary>
        [Fact]
        public void RefusedActivationLicensesNothing()
        {
            m_props["ActivationApiUrl"] = StartStandIn() + "activate?key={0}&guid={1}&user={2}";
            s.UserName = "Test User";
            s.ActivationKey = "ABCD-EFGH-IJKL-MNOP";
            string license = s.License;

            Assert.False(sw.SendActivationRequest());
            Assert.Equal(license, s.License);
            Assert.False(sw.LicenseIsOk());
        }

        /// <summary>
        /// Runs and saves are logged in the home folder; the logs go to the server on a save once the
        /// period has passed, and are then removed. With no server the save goes on and the logs stay.
        /// </summary>
        [Fact]
        public void LogsAreWrittenInTheHomeFolderAndSentWhenItIsTime()
        {
            string home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cash and the City");
            string runLog = Path.Combine(home, s.RunLogFileName), saveLog = Path.Combine(home, s.SaveLogFileName);
            string keptRun = File.Exists(runLog) ? File.ReadAllText(runLog) : null;
            string keptSave = File.Exists(saveLog) ? File.ReadAllText(saveLog) : null;
            try
            {
                string url = StartStandIn();
                m_props["LogRunApiUrl"] = url + "log/run/";
                m_props["LogSaveApiUrl"] = url + "log/save/";
                var plan = new CashFlowPlan();
                var stats = new EditSessionStats();
                CYRIDORAppLogger logger = CYRIDORApplication.TheInstance.Logger;

                File.WriteAllText(runLog, "[{"); // logs broken by an earlier write are started anew
                File.WriteAllText(saveLog, "[{");
                s.LastLogsSentTime = DateTime.Now;
                logger.LogAppRun();
                logger.LogPlanSave(plan, ref stats);
                Assert.True(File.Exists(runLog));
                Assert.Contains(plan.Guid.ToString(), File.ReadAllText(saveLog));
                Assert.False(File.Exists(Path.Combine(m_data, "save-log.txt")));

                s.LastLogsSentTime = DateTime.Now.AddHours(-s.LogsSendPeriodHours - 1);
                logger.LogPlanSave(plan, ref stats);
                Assert.Contains(s.InstallationGUID.ToString(), File.ReadAllText(Path.Combine(m_data, "run-log.txt")));
                Assert.Contains(plan.Guid.ToString(), File.ReadAllText(Path.Combine(m_data, "save-log.txt")));
                Assert.False(File.Exists(runLog) || File.Exists(saveLog));
                Assert.True(s.LastLogsSentTime > DateTime.Now.AddMinutes(-1));

                m_standIn.Kill();
                m_standIn.WaitForExit();
                s.LastLogsSentTime = DateTime.Now.AddHours(-s.LogsSendPeriodHours - 1);
                logger.LogPlanSave(plan, ref stats);
                Assert.True(File.Exists(saveLog));
            }
            finally
            {
                File.Delete(runLog);
                File.Delete(saveLog);
                if (keptRun != null) File.WriteAllText(runLog, keptRun);
                if (keptSave != null) File.WriteAllText(saveLog, keptSave);
            }
        }
    }
}
