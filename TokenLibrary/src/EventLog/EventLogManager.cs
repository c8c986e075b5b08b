/*
 * Keeps recent event-log entries and appends them to a per-day log file. AddNewLog adds an entry,
 * raises the Updated flag and flushes right away. Flush writes the list as quoted comma-separated
 * lines and then empties it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TokenLibrary;

namespace GalraNo.EventLog
{
    public class EventLogManager
    {
        #region Data Memembers
        private static List<EventLogItem> eventLogs = new List<EventLogItem>();
        /// <summary>
        /// Named by month and day only; InitSettings replaces it with a name that also carries the
        /// process id.
        /// </summary>
        private static String LogPath = TokenLibrarySettings.LogDirectory + "EventLogs_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log";

        private static readonly int MaxLogsInMemory = 300;
        private static int logsInMemCount = 0;
        private const int MaxLogAge = 100;
        public static List<EventLogItem> EventLogs
        {
            get
            {
                return eventLogs;
            }
        }
        private static bool updated = false;
        public static bool Updated
        {
            get { return updated; }
            set { updated = value; }
        }
        #endregion

        #region Manager
        public static void InitSettings()
        {
            int pid = System.Diagnostics.Process.GetCurrentProcess().Id;
            LogPath = TokenLibrarySettings.LogDirectory + pid + "_Log_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log";
        }

        /// <summary>
        /// Because Flush runs on every call, the list is written and cleared each time, and Updated
        /// stays set until a reader resets it.
        /// </summary>
        public static void AddNewLog(EventLogItem item)
        {
            logsInMemCount++;
            eventLogs.Add(item);
            if (eventLogs.Count > MaxLogsInMemory)
            {
                eventLogs.RemoveAt(0);
            }
            Updated = true;
            Flush();
        }

        public static void Flush()
        {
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
                // The name repeats every year, so a file last written more than 100 days ago is
                // deleted and started fresh instead of appended to.
                if (DateTime.Now.Subtract(File.GetLastWriteTime(LogPath)).TotalDays > MaxLogAge)
                {
                    File.Delete(LogPath);
                }
            }

            using (FileStream fs = new FileStream(LogPath, FileMode.OpenOrCreate,
                FileAccess.Write))
            {
                // OpenOrCreate plus a seek to the end appends to an existing file rather than
                // overwriting it.
                fs.Seek(0, System.IO.SeekOrigin.End);
                using (TextWriter tw = new StreamWriter(fs))
                {
                    foreach (var item in eventLogs)
                    {
                        tw.WriteLine("\"" + item.ControllerName + "\", \"" + item.Type.ToString() + "\", \""
                        + item.Time.ToString() + "\", \"" + item.Notice + "\", \"" + item.Comment + "\"");
                    }
                }
            }
        }
        #endregion
    }
}
