/*
 * Settings contract for display options, log file names and upload URLs. It also holds
 * installation and license data with their stored checksums, and timestamps for log uploads and
 * license prompts. Save persists any changes made through the setters.
 */
using System;

namespace CashFlowPlanner.App
{
    public interface ICATCSettings
    {
        string Language { get; }
        string LastOpenedFile { get; }
        bool AutoBackups { get; }
        bool ShowDecimals { get; }
        int DecimalPlaces { get; }
        bool UseLocalDateFormat { get; }

        string EventTypesOrderBy { get; set; }

        string RunLogFileName { get; }
        string SaveLogFileName { get; }
        string LogRunApiUrl { get; }
        string LogSaveApiUrl { get; }

        Guid InstallationGUID { get; set; }
        DateTime InstallDate { get;  set; }
        string InstallCheckSum { get;  set; }

        string UserName { get; set; }
        string ActivationKey { get; set; }
        string License { get; set; }
        string LicenseCheckSum { get; set; }
        DateTime ActivationDate { get; set; }
        /// <summary>
        /// Used as a format string, with the activation key, installation id and user name as
        /// arguments 0, 1 and 2.
        /// </summary>
        string ActivationApiUrl { get; }

        DateTime LastLogsSentTime { get; set; }
        double LogsSendPeriodHours { get; }
        bool SendLogsIsOn { get; }

        DateTime LastCheckLicenseTime { get; set; }
        string CheckLicenseCheckSum { get; set; }

        void Save();
    }
}
