/*
 * Holds one event-log entry: a controller name, a severity kind from LogType, a notice, a comment
 * and a time stamp. The constructors fill the time stamp from the local clock; after that, every
 * field is a plain read/write property.
 */
using System;
using System.Windows.Forms;

namespace EventLog
{
	#region EventLogItem
	/// <summary>
	/// This class represents a single event in the EventLog.
	/// </summary>
	class EventLogItem
	{
		#region Types
		public enum LogType
		{
            General, Ok, Error, Warning
		};

		#endregion

		#region Private members
		private DateTime	    time;
        private LogType		    type;
        private String		    notice;
        private String		    comment;
        private String		    controllerName;
		#endregion

		#region Accessors & Mutators

		public String ControllerName
		{
			get {return controllerName;}
			set {controllerName = value;}
		}

		public LogType Type
		{
			get {return type;}
			set {type = value;}
		}

		public String Notice
		{
			get {return notice;}
			set {notice = value;}
		}

		public String Comment
		{
			get {return comment;}
			set {comment = value;}
		}


		public System.DateTime Time
		{
			get {return time;}
			set {time = value;}
		}
		#endregion

		#region Constructors
        /// <summary>
        /// ControllerName stays null here, while Notice and Comment start as empty strings and Type
        /// as General.
        /// </summary>
        public EventLogItem()
        {
            this.type = LogType.General;
            this.notice  = "";
            this.comment = "";
			// DateTime.Now is local time, taken once at construction; setting Time later replaces
			// it.
			this.time = DateTime.Now;
        }

        public EventLogItem(String name, LogType type, String notice, String comment)
		{
			this.controllerName = name;
			this.type = type;
            this.notice  = notice;
            this.comment = comment;
			this.time = DateTime.Now;
		}
		#endregion
	};
	#endregion
}
