/*
 * Keeps event log items in a static list and writes them out at once: each AddNewLog call flushes,
 * appending every pending item as a line of quoted, comma-separated fields to a log file and then
 * emptying the list. The static constructor sets a default file path, and InitSettings replaces it
 * with a name that includes the process id. Before each append, a file whose last write is more
 * than MaxLogAge days old is deleted first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GalraNo;

namespace EventLog
{
    internal class EventLogManager
    {
        /// <summary>
        /// In days, compared with the log file's last write time.
        /// </summary>
        private const int MaxLogAge = 100;
        private static List<EventLogItem> eventLogs;
        private static string LogPath;
        private static readonly int MaxLogsInMemory;
        /// <summary>
        /// Items added since the last save; SaveLogsToFile resets it to zero.
        /// </summary>
        private static int logsInMemCount;

        public static List<EventLogItem> EventLogs
        {
            get { return eventLogs; }
        }

        private static bool updated;

        public static bool Updated
        {
            get => updated;
            set => updated = value;
        }

        public static void InitSettings()
        {
            int processId = Process.GetCurrentProcess().Id;
            // Only takes effect if called; for process 1234 on 5 March this gives
            // "1234_Log_3_5.log" in the log directory.
            LogPath = GalraNoSettings.LogDirectory + processId + "_Log_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log";
        }

        static EventLogManager()
        {
            eventLogs = new List<EventLogItem>();
            LogPath = GalraNoSettings.LogDirectory + "EventLogs_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log";
            MaxLogsInMemory = 300;
            logsInMemCount = 0;
        }

        public static void AddNewLog(EventLogItem item)
        {
            logsInMemCount++;
            eventLogs.Add(item);
            Updated = true;
            Flush();
        }

        public static void Flush()
        {
            // Skips touching the file when nothing was added since the last save.
            if (logsInMemCount > 0)
            {
                SaveLogsToFile();
                eventLogs.Clear();
            }
        }

        private static void SaveLogsToFile()
        {
            logsInMemCount = 0;

            if (File.Exists(LogPath))
            {
                // The file name has no year, so this keeps the same day's file from a year earlier
                // from being appended to.
                if (DateTime.Now.Subtract(File.GetLastWriteTime(LogPath)).TotalDays > MaxLogAge)
                {
                    File.Delete(LogPath);
                }
            }

            using (var fs = new FileStream(LogPath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                // OpenOrCreate starts at position 0, so seeking to the end makes new lines append
                // instead of overwriting.
                fs.Seek(0, SeekOrigin.End);
                using (TextWriter tw = new StreamWriter(fs))
                {
                    foreach (var item in eventLogs)
                    {
                        tw.WriteLine("\"" + item.ControllerName + "\", \"" + item.Type + "\", \"" + item.Time + "\", \"" + item.Notice + "\", \"" + item.Comment + "\"");
                    }
                }
            }
        }
    }
}
