/*
 * Keeps two JSON log files, one for app runs and one for plan saves. Each write rewrites the whole
 * file with the new entry appended. A save can also start an upload: if sending is on and the
 * configured number of hours has passed, both logs are posted with a salted checksum. The files
 * are deleted only when both posts return OK. Paths, URLs and timing all come from the current
 * application's settings, so that instance must exist before this writer is built.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;

using System.IO;

using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.App
{
    public class CYRIDORAppLogWriter: HttpPoster, ICATCAppLogWriter
    {
        string _dirPath;
        string _runLogPath;
        string _saveLogPath;

        public CYRIDORAppLogWriter(string dirPath)
        {
            _dirPath = dirPath;
            // Paths are joined with a backslash, so the file names from settings sit directly
            // inside dirPath.
            _runLogPath = _dirPath + @"\" + CYRIDORApplication.TheInstance.Settings.RunLogFileName;
            _saveLogPath = _dirPath + @"\" + CYRIDORApplication.TheInstance.Settings.SaveLogFileName;
        }

        /// <summary>
        /// Returns null when the file is missing or can't be read or parsed. Returns an empty list
        /// when the content deserializes to null. Callers treat null as an empty log.
        /// </summary>
        List<LogRunItem> getRunLog()
        {
            List<LogRunItem> log = null;
            try
            {
                if (File.Exists(_runLogPath))
                {
                    var jsonText = File.ReadAllText(_runLogPath);
                    log = JsonConvert.DeserializeObject<List<LogRunItem>>(jsonText) ?? 
                        new List<LogRunItem>();
                }
            }
            catch
            {
                // a corrupt or locked log must not stop the program; it is started anew
            }

            return log;
        }

        public void LogRun(LogRunItem newItem)
        {
            var log = getRunLog();
            if (log == null)
            {
                log = new List<LogRunItem>();
            }

            // The file grows by one entry per run until a successful upload deletes it.
            log.Add(newItem);
            var logText = JsonConvert.SerializeObject(log, Formatting.Indented);
            try
            {
                File.WriteAllText(_runLogPath, logText);
            }
            catch
            {
                // what else can we do about this failure?
            }
        }

        public void LogSave(LogSaveItem newItem)
        {
            List<LogSaveItem> log = null;
            try
            {
                if (File.Exists(_saveLogPath))
                {
                    var jsonText = File.ReadAllText(_saveLogPath);
                    log = JsonConvert.DeserializeObject<List<LogSaveItem>>(jsonText) ?? 
                        new List<LogSaveItem>();
                }
            }
            catch
            {
                // a corrupt or locked log must not stop the save; it is started anew
            }

            if (log == null)
            {
                log = new List<LogSaveItem>();
            }
            // The upload below sends this in-memory list, so the new entry is still sent even if
            // the write above fails.
            log.Add(newItem);
            var logText = JsonConvert.SerializeObject(log, Formatting.Indented);
            try
            {
                File.WriteAllText(_saveLogPath, logText);
            }
            catch
            {
                // what else can we do about this failure?
            }

            if (CYRIDORApplication.TheInstance.Settings.SendLogsIsOn)
            {
                if (checkIfItsTime())
                {
                    sendLogs(log);
                }
            }
        }

        bool checkIfItsTime()
        {
            var settings = CYRIDORApplication.TheInstance.Settings;
            // Example: with a 24-hour period, a last send 25 hours ago gives 25 > 24 and an
            // upload; exactly 24 hours does not.
            if ((DateTime.Now - settings.LastLogsSentTime).TotalHours >
                settings.LogsSendPeriodHours)
            {
                return true;
            }
            return false;
        }

        void sendLogs(List<LogSaveItem> saveLog)
        {
            var runLog = getRunLog();

            try
            {
                var runOK = sendRunLogImpl(runLog);
                var saveOK = sendSaveLogImpl(saveLog);
                var sentOK = saveOK && runOK;

                // A non-OK status still stamps the time, so the next try waits a full period. An
                // exception from a post skips this line, so the next save tries again.
                CYRIDORApplication.TheInstance.Settings.LastLogsSentTime = DateTime.Now;
                CYRIDORApplication.TheInstance.Settings.Save();
                
                if(sentOK)
                {
                    // Until both uploads succeed, the logs keep growing and are sent again in
                    // full.
                    deleteLogFiles();
                }
            }
            catch
            {
                // this breaks only Async call as a whole, no need to handle it
            }
        }

        string calcCheckSum(string jsonText)
        {
            // Hashes the JSON followed by the shared salt and renders the 16-byte MD5 as 32
            // lowercase hex digits; for example, bytes shown as AB-0F become ab0f.
            byte[] hash = CYRIDORHasher.s_hasher.ComputeHash(
                            System.Text.Encoding.Default.GetBytes(jsonText + HASH_SALT));
            // for compatibility with .net core
            string str = BitConverter.ToString(hash);
            str = str.Replace("-", "").ToLower();
            return str;
        }

        bool sendRunLogImpl(List<LogRunItem> runLog)
        {
            var jsonText = JsonConvert.SerializeObject(runLog, Formatting.Indented);
            var logRunUrl = CYRIDORApplication.TheInstance.Settings.LogRunApiUrl + 
                calcCheckSum(jsonText);
            // Blocks on the result. A non-OK status gives false, while a transport error is thrown
            // and caught in sendLogs.
            var task = postAsync(logRunUrl, jsonText);
            return task.Result.StatusCode == HttpStatusCode.OK;
        }

        bool sendSaveLogImpl(List<LogSaveItem> saveLog)
        {
            var jsonText = JsonConvert.SerializeObject(saveLog, Formatting.Indented);
            var logSaveUrl = CYRIDORApplication.TheInstance.Settings.LogSaveApiUrl +
                calcCheckSum(jsonText);
            var task = postAsync(logSaveUrl, jsonText);
            return task.Result.StatusCode == HttpStatusCode.OK;
        }

        void deleteLogFiles()
        {
            if (File.Exists(_runLogPath))
            {
                File.Delete(_runLogPath);
            }
            if (File.Exists(_saveLogPath))
            {
                File.Delete(_saveLogPath);
            }
        }
    }

    public interface ICATCAppLogWriter
    {
        void LogRun(LogRunItem newItem);
        void LogSave(LogSaveItem newItem);
    }

}
