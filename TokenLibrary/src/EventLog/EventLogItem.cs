/*
 * Holds one event-log record: the controller name, a severity from LogType, a notice, a comment
 * and the time the record was built. Both constructors stamp Time with the local clock at
 * construction. The parameterless one sets Notice and Comment to empty strings and leaves
 * ControllerName null.
 */
using System;

namespace GalraNo.EventLog
{
    public class EventLogItem
    {
        public enum LogType
        {
            /// <summary>
            /// General is pinned to 0, so a default-valued LogType reads as General.
            /// </summary>
            General = 0,
            Ok,
            Error,
            Warning
        }
        #region Private Variables
        private string m_ControllerName;
        private LogType m_Type;
        private string m_Notice;
        private string m_Comment;
        private DateTime m_Time;
        #endregion

        #region Properties
        public string ControllerName
        {
            get { return m_ControllerName; }
            set { m_ControllerName = value; }
        }
        public LogType Type
        {
            get { return m_Type; }
            set { this.m_Type = value; }
        }

        public string Notice
        {
            get { return m_Notice; }
            set { m_Notice = value; }
        }

        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        public DateTime Time
        {
            get { return m_Time; }
            set { this.m_Time = value; }
        }
        #endregion

        #region Constructors
        public EventLogItem()
        {
            this.Type = LogType.General;
            this.Notice = "";
            this.Comment = "";
            this.Time = DateTime.Now;
        }

        /// <summary>
        /// Arguments are stored as given, with no null or empty checks.
        /// </summary>
        public EventLogItem(string name, LogType type, string notice, string comment)
        {
            this.ControllerName = name;
            this.Type = type;
            this.Notice = notice;
            this.Comment = comment;
            this.Time = DateTime.Now;
        }
        #endregion
    }
}
