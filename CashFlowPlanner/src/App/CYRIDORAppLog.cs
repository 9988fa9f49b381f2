/*
 * Defines the entries kept in the local run and save logs and later posted as JSON. Json.NET
 * writes their public fields directly, and a custom converter writes their dates in a plain
 * space-separated form.
 */
using Newtonsoft.Json;
using System;



using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;

using System.Net.Http;

namespace CashFlowPlanner.App
{
    [Serializable]
    public class LogRunItem
    {
        public Guid InstallationId;
        public string AppBuild;
        public string OSVersion;
        public string Locale;

        [JsonConverter(typeof(PHPDateTimeConverter))]
        public DateTime RunDate;

        [JsonConverter(typeof(PHPDateTimeConverter))]
        public DateTime InstalledDate;
    }

    [Serializable]
    public class LogSaveItem
    {
        public Guid InstallationId;
        public Guid FileID;
        [JsonConverter(typeof(PHPDateTimeConverter))]
        public DateTime SaveDate;
        public EditSessionStats EditStats;
        public int AllEvents;
        public int AllRecurrents;
        public int AllAccounts;
    }

    // ISO 8601 JSON format is not compatible with PHP json parsing, hence this ugly hack
    class PHPDateTimeConverter: Newtonsoft.Json.Converters.IsoDateTimeConverter
    {
        public PHPDateTimeConverter()
            : base()
        {
            // Replaces the ISO pattern, so the output drops the T separator, fractional seconds
            // and any time-zone offset.
            base.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        }
    }
}
