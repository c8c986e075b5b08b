/*
 * Holds one sign controller's connection settings, its window layout, its schedule and the
 * hardware state it last reported. The two constructors fill every setting field with defaults or
 * with given values, and updateInfo later overwrites only the connection, layout and access
 * fields. UpdateSignInfo reads a VgaSignInfo report into the hardware properties. It also rebuilds
 * SignDiagMessage and SignIssue from threshold checks. SchedulePath keeps only a file name and
 * resolves it under GalraNoSettings.SettingsDirectory, SaveSchedule writes Schedule to that path,
 * and ScheStatus rates the schedule end times against the current clock.
 */
using System;


using System.Drawing;
using System.IO;

using GalraNo.Scheduler;
namespace GalraNo.VgaCommincation
{
    public class ControllerInfo
    {
        #region controller info
        /// <summary>
        /// Controller ID
        /// </summary>
        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Controller Name
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string FTPServer
        {
            get { return ftpServer; }
            set { ftpServer = value; }
        }
        private string ftpServer;
        public string FTPUsername
        {
            get { return ftpUsername; }
            set { ftpUsername = value; }
        }
        private string ftpUsername;
        public string FTPPassword
        {
            get { return ftpPassword; }
            set { ftpPassword = value; }
        }
        private string ftpPassword;
        public string FTPTargetDir
        {
            get { return ftpTargetDir; }
            set { ftpTargetDir = value; }
        }
        private string ftpTargetDir;
        public string FTPSignName
        {
            get { return ftpSignName; }
            set { ftpSignName = value; }
        }
        private string ftpSignName;
        /// <summary>
        /// IP address
        /// </summary>
        private string ipAddr;
        public string IPAddr
        {
            get { return ipAddr; }
            set { ipAddr = value; }
        }

        private string address;
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        private string phoneNum;
        public string PhoneNum
        {
            get { return phoneNum; }
            set { phoneNum = value; }
        }

        private string phoneExt;
        public string PhoneExt
        {
            get { return phoneExt; }
            set { phoneExt = value; }
        }

        private string accessCode;
        public string AccessCode
        {
            get { return accessCode; }
            set { accessCode = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Group Name
        /// </summary>
        private string group;
        public string Group
        {
            get { return group; }
            set { group = value; }
        }
        private bool signInfoUpdated;
        public bool SignInfoUpdated
        {
            get { return signInfoUpdated; }
            set { signInfoUpdated = value; }
        }
        /// <summary>
        /// Starts empty and is set only by UpdateSignInfo: to a name chosen from the sign_info
        /// code, or left as a dash string when the firmware is too old to report one.
        /// </summary>
        public string Device = "";
        private int externalTemp;
        public int ExternalTemp
        {
            get { return externalTemp; }
            set { externalTemp = value; }
        }
        private int internalTemp;
        public int InternalTemp
        {
            get { return internalTemp; }
            set { internalTemp = value; }
        }
        private bool internalBrProtection;
        public bool InternalBrProtection
        {
            get { return internalBrProtection; }
            set { internalBrProtection = value; }
        }
        private int internalBrOffset;
        public int InternalBrOffset
        {
            get { return internalBrOffset; }
            set { internalBrOffset = value; }
        }

        /// <summary>
        /// OverHeat and OverHeatCount are refreshed only when a report carries internal temperature
        /// data, so otherwise they keep their earlier values.
        /// </summary>
        private bool overHeat;
        public bool OverHeat
        {
            get { return overHeat; }
            set { overHeat = value; }
        }
        private int overHeatCount;
        public int OverHeatCount
        {
            get { return overHeatCount; }
            set { overHeatCount = value; }
        }

        /// <summary>
        /// Disk free 
        /// </summary>
        private int diskFree;
        /// <summary>
        /// UpdateSignInfo fills this from ControllerHDUsed, so it holds the used amount, and the 90
        /// percent check compares it against DiskSize.
        /// </summary>
        public int DiskFree
        {
            get { return diskFree; }
            set { diskFree = value; }
        }
        private int diskSize;
        public int DiskSize
        {
            get { return diskSize; }
            set { diskSize = value; }
        }

        private int memUsed;
        public int MemUsed
        {
            get { return memUsed; }
            set { memUsed = value; }
        }
        private int memSize;
        public int MemSize
        {
            get { return memSize; }
            set { memSize = value; }
        }

        private int brightness;
        public int Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }
        private int dimmer;
        /// <summary>
        /// Copied from the report's dim_sersor field, and a value of zero or below is read as a
        /// missing sensor.
        /// </summary>
        public int Dimmer
        {
            get { return dimmer; }
            set { dimmer = value; }
        }
        /// <summary>
        /// Tcp Port
        /// </summary>
        private int port;
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        /// <summary>
        /// Window Position in display grids
        /// </summary>
        private Point position;
        /// <summary>
        /// X and Y are grid coordinates, and ToString prints them.
        /// </summary>
        public Point Position
        {
            get { return position; }
            set { position = value; }
        }
        /// <summary>
        /// Window Size in display grids
        /// </summary>
        private Point size;
        public Point Size
        {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// Controller Brightness 
        /// </summary>
        private int brightnessSetting;
        public int BrightnessSetting
        {
            get { return brightnessSetting; }
            set { brightnessSetting = value; }
        }

        private ControllerStatus currentStatus;
        /// <summary>
        /// Current Status
        /// </summary>
        public ControllerStatus CurrentStatus
        {
            get { return currentStatus; }
            set { currentStatus = value; }
        }
        /// <summary>
        /// Cleared at the start of each UpdateSignInfo, then each detected problem appends one line
        /// ending in a newline, so several problems build up into one message.
        /// </summary>
        public string SignDiagMessage = "";

        /// <summary>
        /// Set to true whenever UpdateSignInfo appends a line to SignDiagMessage, and reset to
        /// false at the start of each report.
        /// </summary>
        private bool signIssue;
        public bool SignIssue
        {
            get { return signIssue; }
            set { signIssue = value; }
        }

        /// <summary>
        /// Holds only the bare file name, because the setter strips any directory part.
        /// </summary>
        private String schedulePath = "";
        public String SchedulePath
        {
            // Built again on every read, so a change to the settings directory moves the resolved
            // path. With an empty stored name, Path.Combine gives back the directory itself.
            get { return Path.Combine(GalraNoSettings.SettingsDirectory, schedulePath); }
            // Path.GetFileName keeps only the last segment, so assigning a full path to a file
            // named a.sch stores just a.sch, which is then resolved under the settings directory.
            set { schedulePath = Path.GetFileName(value); }
        }
        /// <summary>
        /// Starts as Unknown and is never changed by this class.
        /// </summary>
        public ControllerInfo.ActivationStatus Actived = ActivationStatus.Unknown;
        private bool haveInternalTempInfo;
        public bool HaveInternalTempInfo
        {
            get { return haveInternalTempInfo; }
            set { haveInternalTempInfo = value; }
        }
        #endregion
        /// <summary>
        /// Set to false by both constructors and after every SaveSchedule.
        /// </summary>
        private bool scheduleSynced;
        public bool ScheduleSynced
        {
            get { return scheduleSynced; }
            set { scheduleSynced = value; }
        }
        private ScheduleCollection schedule;
        public ScheduleCollection Schedule
        {
            get { return schedule; }
            set { schedule = value; }
        }


        #region construct
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">ID</param>
        public ControllerInfo(int id)
        {
            // Sets defaults for a newly created controller; Device, the temperature and disk
            // figures and SignDiagMessage's neighbours stay at their field defaults until
            // UpdateSignInfo runs.
            ID = id;
            Name = "New Controller";
            IPAddr = "192.168.0.218";
            Port = 8331;
            Position = new Point(0, 0);
            // The default window sits at the grid origin and is 96 wide by 48 high.
            Size = new Point(96, 48);

            CurrentStatus = ControllerStatus.Unknown;
            AccessCode = "";
            Address = "";
            PhoneNum = "";
            PhoneExt = "";
            BrightnessSetting = 0;
            Description = "";
            Group = "";

            // An empty name makes SchedulePath resolve to the settings directory until a real file
            // name is assigned.
            SchedulePath = "";
            // Gives Schedule a non-null value so that ScheStatus reports a status rather than
            // Unknown, and SaveSchedule has something to write.
            Schedule = new ScheduleCollection("");

            ScheduleSynced = false;

            FTPServer = "";
            FTPUsername = "";
            FTPPassword = "";
            FTPTargetDir = "";
            FTPSignName = "";
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">ID</param>
        public ControllerInfo(int id, string name, string ip, int port, Point pos, Point size, ControllerStatus status, string pass, int bright)
        {
            // Takes the connection, layout, status, access code and brightness from the arguments,
            // and sets the remaining text fields and the schedule the same way as the
            // single-argument constructor.
            ID = id;
            Name = name;
            IPAddr = ip;
            Port = port;

            Position = new Point(pos.X, pos.Y);
            Size = new Point(size.X, size.Y);

            CurrentStatus = status;
            AccessCode = pass;
            BrightnessSetting = bright;

            Address = "";
            PhoneNum = "";
            PhoneExt = "";

            Description = "";
            Group = "";

            SchedulePath = "";
            Schedule = new ScheduleCollection("");
            ScheduleSynced = false;

            FTPServer = "";
            FTPUsername = "";
            FTPPassword = "";
            FTPTargetDir = "";
            FTPSignName = "";
        }
        public override string ToString()
        {
            // Produces the form "Name: IP:Port Pos (X,Y) Size (X,Y)"; for example, the default
            // layout prints Pos (0,0) Size (96,48).
            string strControllerInfo = Name + ": " + IPAddr
                + ":" + Port.ToString() + " Pos (" + Position.X.ToString()
                + "," + Position.Y.ToString() + ") Size (" + Size.X.ToString()
                + "," + Size.Y.ToString() + ")";
            return strControllerInfo;
        }
        #endregion
        /// <summary>
        /// Changes the same fields the full constructor takes, except ID. It leaves the schedule,
        /// FTP, address, phone, description and group fields as they were.
        /// </summary>
        public void updateInfo(string name, string ip, int port, Point pos, Point size, ControllerStatus status, string pass, int bright)
        {
            Name = name;
            IPAddr = ip;
            Port = port;
            Position = new Point(pos.X, pos.Y);
            Size = new Point(size.X, size.Y);
            CurrentStatus = status;
            AccessCode = pass;
            BrightnessSetting = bright;
        }



        public void SaveSchedule()
        {
            // FileMode.Create makes the file, or truncates an existing one, at the resolved
            // SchedulePath.
            using (FileStream fStream = new FileStream(SchedulePath
                , FileMode.Create, FileAccess.Write))
            {
                fStream.SetLength(0);
                // Serialises the whole collection into the stream, and the using block closes the
                // file once the write is done.
                Schedule.toStream(fStream);
            }
            // Each local save marks the schedule as not synced.
            ScheduleSynced = false;
        }



        // Populates the hardware information from the sign info report.
        public void UpdateSignInfo(VgaSignInfo info)
        {
            // Resets the diagnostic state so that each report's messages and issue flag reflect
            // only that report.
            SignDiagMessage = "";
            SignInfoUpdated = true;
            SignIssue = false;

            // Stays as the dash string when the firmware check below fails.
            Device = "--------";
            int versionNumber = info.SoftSigninfo.versionMajor * 100000000 + info.SoftSigninfo.versionMinor * 1000000 + info.SoftSigninfo.versionRelease * 1000 + info.SoftSigninfo.versionBuild;
            // firmware v3.2.238 is the first version support device probe
            if (versionNumber >= 302238000)
            {
                // Codes 0x00 to 0x04 map to named boxes, 0xFF means no device was found, and any
                // other code gives Unknown.
                switch (info.SoftSigninfo.sign_info)
                {
                    case 0x00:
                        Device = "DVI Box";
                        break;
                    case 0x01:
                        Device = "L DVI Box";
                        break;
                    case 0x02:
                        Device = "S C8 Box";
                        break;
                    case 0x03:
                        Device = "S V2 Box";
                        break;
                    case 0x04:
                        Device = "S V2 Ext Box";
                        break;
                    case 0xFF:
                        Device = "Unfound";
                        break;
                    default:
                        Device = "Unknown";
                        break;
                }
            }

            // while we at it calculate the disk usage and Memory useage
            ExternalTemp = info.SignInfo.tempC_int;

            // Brightness is the level the sign reports, while BrightnessSetting is the configured
            // value and is left untouched here.
            Brightness = info.SoftSigninfo.sign_brightness;
            Dimmer = info.SignInfo.dim_sersor;

            if (Dimmer <= 0)
            {
                SignIssue = true;
                SignDiagMessage += "Temperature/Brightness Sensor Seems to be missing!\n";
            }

            DiskFree = info.ControllerInfo.ControllerHDUsed;
            DiskSize = info.ControllerInfo.ControllerHDSize;
            // A size of zero or below is treated as a failed read, which also keeps the ratio from
            // dividing by zero.
            if (DiskSize > 0)
            {
                // Flags an issue above 90 percent; for example, 95 used out of 100 gives 0.95 and
                // adds the message, while exactly 90 does not.
                if ((((float)DiskFree) / ((float)DiskSize)) > 0.90f)
                {
                    SignIssue = true;
                    SignDiagMessage += "Controller Harddisk is nearly full, please delete unnessary files using \"Delete Files not in schedule\" to free space!\n";
                }
            }
            else
            {
                SignDiagMessage += "Error getting Controller Harddisk information!\n";
                SignIssue = true;
            }


            MemUsed = info.ControllerInfo.ControllerMemUsed;
            MemSize = info.ControllerInfo.ControllerMemSize;
            if (MemSize > 0)
            {
                // The memory threshold is 70 percent; for example, 75 out of 100 gives 0.75 and is
                // flagged, while 70 out of 100 is not.
                if ((((float)MemUsed) / ((float)MemSize) > 0.7f))
                {
                    SignDiagMessage += "Controller Memory is nearly full, please reboot sign controller!\n";
                    SignIssue = true;
                }
            }
            else
            {
                SignDiagMessage += "Error getting Controller Memory information!\n";
                SignIssue = true;
            }

            HaveInternalTempInfo = info.HaveInternalTempInfo;
            // Without internal temperature data, InternalTemp, InternalBrProtection,
            // InternalBrOffset, OverHeat and OverHeatCount keep their previous values.
            if (HaveInternalTempInfo)
            {
                InternalTemp = info.InternalTemp.CurrentTemp;
                InternalBrProtection = info.InternalTemp.OverHeatProtection;
                InternalBrOffset = info.InternalTemp.BrOffset;
                // Reports protection only when it is active and actually lowering brightness; an
                // offset of 20 adds "Brightness Reduced 20%".
                if (InternalBrProtection == true && InternalBrOffset > 0)
                {
                    SignDiagMessage += "Sign Heat Protection is On!" + "Brightness Reduced " + InternalBrOffset + "%\n";
                    SignIssue = true;
                }
                OverHeat = info.InternalTemp.OverHeat;
                if (OverHeat == true)
                {
                    SignDiagMessage += "Sign Overheat!\n";
                    SignIssue = true;
                }
                OverHeatCount = info.InternalTemp.OverHeatRecord;
                // Any past overheat record flags an issue, even when OverHeat is currently false.
                if (OverHeatCount > 0)
                {
                    SignDiagMessage += "Sign Overheat Count: " + OverHeatCount + "\n";
                    SignIssue = true;
                }
            }
        }
        /// <summary>
        /// Computed again on every read by scanning every schedule's endDateTime. One schedule
        /// already ended makes the result Expired whatever the others are. Otherwise, one ending
        /// within seven days gives ExpireSoon, and an empty list gives Valid. For example,
        /// schedules ending in 3 and 30 days give ExpireSoon.
        /// </summary>
        public ControllerInfo.ScheduleStatus ScheStatus
        {
            get
            {
                bool HasExpired = false;
                bool HasExpireSoon = false;
                if (Schedule != null)
                {
                    foreach (GalraNo.Scheduler.Schedule sch in Schedule.ListSchedule)
                    {
                        // DateTime.Now is read again for each comparison, so a schedule ending
                        // during the scan can fall on either side of the check.
                        if (sch.endDateTime < DateTime.Now)
                            HasExpired = true;
                        else if (sch.endDateTime.Subtract(DateTime.Now).TotalDays < 7)
                            HasExpireSoon = true;
                    }

                    if (HasExpired)
                        return ScheduleStatus.Expired;
                    else if (HasExpireSoon)
                        return ScheduleStatus.ExpireSoon;
                    else
                        return ScheduleStatus.Valid;
                }
                else
                {
                    // Returned only when Schedule has been set to null.
                    return ScheduleStatus.Unknown;
                }
            }
        }
        /// <summary>
        /// Underlying values are 0, 1 and 2, so a default-initialised status is Unknown.
        /// </summary>
        public enum ControllerStatus : int
        {
            Unknown,
            Off,
            On
        }
        /// <summary>
        /// Schedule Status
        /// Valid            - all schedule valid for 7 days
        /// ExpireSoon    - some schedule will expire in 7 days
        /// Expired         - some schedule will expired now
        /// </summary>
        public enum ScheduleStatus : int
        {
            Unknown,
            Valid,
            ExpireSoon,
            Expired
        }
        /// <summary>
        /// Type of the Actived field, whose default is Unknown.
        /// </summary>
        public enum ActivationStatus : int
        {
            Unknown,
            OK,
            ExpireSoon,
            Expired,
            Unfound
        }
    }
}
