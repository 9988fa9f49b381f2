/*
 * Holds the single application object that other code reaches through TheInstance. A subclass
 * fills the protected fields, including settings and the home directory, and then calls OnRun. On
 * a first run, OnRun creates an installation id and install date, seals them with a checksum,
 * saves the settings and logs the run.
 */
using System;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;
using Newtonsoft.Json;

namespace CashFlowPlanner.App
{
    public enum CYRIDORSolutionType
    {
        Free,
        Pro
    }

    public abstract class CYRIDORApplication
    {
        protected static CYRIDORApplication _theInstance;
        protected ICATCSettings m_settings;
        protected CYRIDORSolutionType m_SolutionType;
        protected string _fileHomeDir;
        protected CYRIDORAppLogger _appLogger;
        protected string _appBuild;
        protected SharewareMode _shareware;

        public static CYRIDORApplication TheInstance
        { 
            get { return _theInstance; }
        }

        protected CYRIDORApplication()
        {
            // Each new instance replaces the static one, so TheInstance returns the most recently
            // constructed object.
            _theInstance = this;
        }

        public ICATCSettings Settings
        {
            get { return m_settings; }
        }

        public CYRIDORSolutionType SolutionType
        {
            get { return m_SolutionType; }
        }

        public bool IsFree
        {
            get { return m_SolutionType == CYRIDORSolutionType.Free; }
        }

        public bool IsPro
        {
            get { return m_SolutionType == CYRIDORSolutionType.Pro; }
        }

        public string FileHomeDir
        {
            get { return _fileHomeDir; }
        }

        public CYRIDORAppLogger Logger
        {
            get { return _appLogger; }
        }

        public SharewareMode Shareware
        {
            get { return _shareware; }
        }

        public void SetCulture()
        {
            // Only RU, ES, EN and EL match, case-sensitively; any other value leaves the thread
            // cultures unchanged. For RU, ES and EL, formatting gets a regional culture while the
            // UI gets the neutral language.
            string language = Settings.Language;
            if (language == @"RU")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru");
            }
            else if (language == @"ES")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
            }
            else if (language == @"EN")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
            }
            else if (language == "EL")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("el-GR");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("el");
            }
        }

        #region static version of Guid(used in static ctors)

        /// <summary>
        /// Read from settings on every call, so it has no assigned id until OnRun generates one.
        /// </summary>
        public Guid Guid { get { return Settings.InstallationGUID; } }

        #endregion static version of Guid(used in static ctors)

        public virtual DateTime InstalledDate { get; }

        public string AppBuild { get { return _appBuild; } }

        protected void OnRun()
        {
            // Must exist before the checksum step below, which goes through the Shareware
            // property.
            if (_shareware == null)
            {
                _shareware = new SharewareMode();
            }

            bool saveSettings = false;

            // A missing installation id marks a first run, so the id and install date are made
            // together.
            if (Settings.InstallationGUID.Equals(Guid.Empty))
            {
                Settings.InstallationGUID = Guid.NewGuid();
                Settings.InstallDate = DateTime.Now;
                saveSettings = true;
            }

            if (Settings.InstallDate == DateUtil.EmptyDate)
            {
                Settings.InstallDate = DateTime.Now;
                saveSettings = true;
            }

            if (saveSettings)
            {
                // The checksum hashes the id with the install-date ticks, so it must come after
                // both are set and before Save.
                Settings.InstallCheckSum = Shareware.CalcInstallCheckSum();
                Settings.Save();
            }

            if (_appLogger == null)
            {
                // Uses FileHomeDir, so the subclass must set _fileHomeDir before calling OnRun.
                _appLogger = new CYRIDORAppLogger(FileHomeDir);
            }
            _appLogger.LogAppRun();
        }
    }
}
