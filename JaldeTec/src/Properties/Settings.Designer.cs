namespace JaldeTec.Properties {
    
    
    /// <summary>
    /// The library's stored settings. User-scoped values are read and written by the settings
    /// wrapper, the settings tab, the update checker and the main window, and persist on Save.
    /// Application-scoped values are read-only addresses and names. UISettings adds more int
    /// properties at run time through the provider registered here as "LocalFileSettingsProvider".
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
            this.SettingsSaving += this.settingsSaving;
        }
        
        /// <summary>
        /// Mono's settings provider writes a user value still at its default as an empty string,
        /// which then reads back as "" (or DateTime.MinValue) instead of the default. Assigning
        /// every user value its current value before saving makes the real value be written.
        /// </summary>
        private void settingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                if (property.Attributes[typeof(global::System.Configuration.UserScopedSettingAttribute)] != null) {
                    this[property.Name] = this[property.Name];
                }
            }
        }
        
        #region General
        
        /// <summary>
        /// "AUTO" follows the system; otherwise a code such as "EN", "ES", "RU" or "EL".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AUTO")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastOpenedFile {
            get {
                return ((string)(this["LastOpenedFile"]));
            }
            set {
                this["LastOpenedFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoOpenLast {
            get {
                return ((bool)(this["AutoOpenLast"]));
            }
            set {
                this["AutoOpenLast"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoBackups {
            get {
                return ((bool)(this["AutoBackups"]));
            }
            set {
                this["AutoBackups"] = value;
            }
        }
        
        /// <summary>
        /// Older on/off switch for decimals; DecimalPlaces above zero turns them on as well.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowDecimals {
            get {
                return ((bool)(this["ShowDecimals"]));
            }
            set {
                this["ShowDecimals"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int DecimalPlaces {
            get {
                return ((int)(this["DecimalPlaces"]));
            }
            set {
                this["DecimalPlaces"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseLocalDateFormat {
            get {
                return ((bool)(this["UseLocalDateFormat"]));
            }
            set {
                this["UseLocalDateFormat"] = value;
            }
        }
        
        /// <summary>
        /// "Alpha" or "Manual" (see OrderByConsts).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manual")]
        public string EventTypesOrderBy {
            get {
                return ((string)(this["EventTypesOrderBy"]));
            }
            set {
                this["EventTypesOrderBy"] = value;
            }
        }
        
        #endregion General
        
        #region Update check
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoCheckForUpdates {
            get {
                return ((bool)(this["AutoCheckForUpdates"]));
            }
            set {
                this["AutoCheckForUpdates"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int AutoCheckUpdatePeriodDays {
            get {
                return ((int)(this["AutoCheckUpdatePeriodDays"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01T00:00:00")]
        public global::System.DateTime LastCheckUpdateTime {
            get {
                return ((global::System.DateTime)(this["LastCheckUpdateTime"]));
            }
            set {
                this["LastCheckUpdateTime"] = value;
            }
        }
        
        #endregion Update check
        
        #region Installation and activation
        
        /// <summary>
        /// Empty until the first run creates one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid InstallationGUID {
            get {
                return ((global::System.Guid)(this["InstallationGUID"]));
            }
            set {
                this["InstallationGUID"] = value;
            }
        }
        
        /// <summary>
        /// Zero means "not set".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long InstallDateTicks {
            get {
                return ((long)(this["InstallDateTicks"]));
            }
            set {
                this["InstallDateTicks"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InstallCheckSum {
            get {
                return ((string)(this["InstallCheckSum"]));
            }
            set {
                this["InstallCheckSum"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName {
            get {
                return ((string)(this["UserName"]));
            }
            set {
                this["UserName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActivationKey {
            get {
                return ((string)(this["ActivationKey"]));
            }
            set {
                this["ActivationKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string License {
            get {
                return ((string)(this["License"]));
            }
            set {
                this["License"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LicenseCheckSum {
            get {
                return ((string)(this["LicenseCheckSum"]));
            }
            set {
                this["LicenseCheckSum"] = value;
            }
        }
        
        /// <summary>
        /// Zero means "not set".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long ActivationDateTicks {
            get {
                return ((long)(this["ActivationDateTicks"]));
            }
            set {
                this["ActivationDateTicks"] = value;
            }
        }
        
        /// <summary>
        /// The activation service: the local stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/activate?key={0}&guid={1}&user={2}")]
        public string ActivationApiUrl {
            get {
                return ((string)(this["ActivationApiUrl"]));
            }
        }
        
        #endregion Installation and activation
        
        #region License checks
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01T00:00:00")]
        public global::System.DateTime LastCheckLicenseTime {
            get {
                return ((global::System.DateTime)(this["LastCheckLicenseTime"]));
            }
            set {
                this["LastCheckLicenseTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CheckLicenseCheckSum {
            get {
                return ((string)(this["CheckLicenseCheckSum"]));
            }
            set {
                this["CheckLicenseCheckSum"] = value;
            }
        }
        
        #endregion License checks
        
        #region Send log files
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01T00:00:00")]
        public global::System.DateTime LastLogsSentTime {
            get {
                return ((global::System.DateTime)(this["LastLogsSentTime"]));
            }
            set {
                this["LastLogsSentTime"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        public double LogsSendPeriodHours {
            get {
                return ((double)(this["LogsSendPeriodHours"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SendLogsIsOn {
            get {
                return ((bool)(this["SendLogsIsOn"]));
            }
        }
        
        /// <summary>
        /// File name of the run log, in the program's home folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("runlog.json")]
        public string RunLogFileName {
            get {
                return ((string)(this["RunLogFileName"]));
            }
        }
        
        /// <summary>
        /// File name of the save log, in the program's home folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("savelog.json")]
        public string SaveLogFileName {
            get {
                return ((string)(this["SaveLogFileName"]));
            }
        }
        
        /// <summary>
        /// The run-log service: the local stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/log/run/")]
        public string LogRunApiUrl {
            get {
                return ((string)(this["LogRunApiUrl"]));
            }
        }
        
        /// <summary>
        /// The save-log service: the local stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/log/save/")]
        public string LogSaveApiUrl {
            get {
                return ((string)(this["LogSaveApiUrl"]));
            }
        }
        
        #endregion Send log files
        
        #region Web pages
        
        /// <summary>
        /// The page about the Android version, opened by the main window's Android button: the
        /// local stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/android")]
        public string AndroidAdUrl {
            get {
                return ((string)(this["AndroidAdUrl"]));
            }
        }
        
        /// <summary>
        /// The page for buying a licence, opened by the buy form: the local stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/buy")]
        public string BuyUrl {
            get {
                return ((string)(this["BuyUrl"]));
            }
        }
        
        #endregion Web pages
    }
}
