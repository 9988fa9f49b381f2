namespace CashAndTheCity.Properties
{
    /// <summary>
    /// The program's own settings: where the update check finds the PAD file and the download page
    /// (the local stand-in server).
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/pad.xml")]
        public string PAD_URL
        {
            get { return ((string)(this["PAD_URL"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/download")]
        public string Download_URL
        {
            get { return ((string)(this["Download_URL"])); }
        }
    }
}
