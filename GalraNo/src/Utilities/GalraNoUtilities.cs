using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using GalraNo.EventLog;

namespace GalraNo.Utilities
{
    /// <summary>
    /// Helpers shared by the program: the common data root and the access rights of its files.
    /// </summary>
    public class GalraNoUtilities
    {
        /// <summary>
        /// The shared data folder of every part (CommonApplicationData\UserEnd). An older per-user
        /// folder is moved there once, while the shared one does not exist yet.
        /// </summary>
        public static string GetCommonApplicationData()
        {
            string strDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "UserEnd");
            string strUserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UserEnd");
            if (Directory.Exists(strUserPath) && !Directory.Exists(strDataPath))
                Directory.Move(strUserPath, strDataPath);
            else if (!Directory.Exists(strDataPath))
                Directory.CreateDirectory(strDataPath);
            return strDataPath;
        }

        public static bool IsAdministrator()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Gives every user full control of the folder, inherited by what it holds.
        /// </summary>
        public static void SetDirectoryAccessControl(string path)
        {
            DirectorySecurity security = Directory.GetAccessControl(path);
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow));
            Directory.SetAccessControl(path, security);
        }

        /// <summary>
        /// Gives every user full control of the file.
        /// </summary>
        public static void SetFileAccessControl(string path)
        {
            FileSecurity security = File.GetAccessControl(path);
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl, AccessControlType.Allow));
            File.SetAccessControl(path, security);
        }
            #region Sign controller diagnostic structs
        // The controller sends these as raw packed structs, each behind a length byte (VgaSignInfo.receiveSignInfo).

        /// <summary>
        /// Software part of the sign info: player version, device kind, brightness and the
        /// position/size the player shows at.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SOFT_DIAG_SIGN_INFO
        {
            public byte versionMajor;
            public byte versionMinor;
            public byte versionRelease;
            public byte versionBuild;
            public byte sign_info;          // device kind: 0x00-0x04, 0xFF not found
            public byte sign_brightness;    // %
            public int sign_pos_x;
            public int sign_pos_y;
            public int sign_width;
            public int sign_height;
            public byte sin_br_ctrl;        // 241 hardware, 242 software
        }

        /// <summary>
        /// Hardware (receiver board) part of the sign info.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DIAG_SIGN_INFO
        {
            public byte ver_hi;
            public byte ver_lo;
            public byte br_mode;            // 170 (0xAA) auto
            public ushort dim_sersor;
            public sbyte tempC_int;
            public byte tempC_fraq;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ADD_DIAG_SIGN_INFO
        {
            public uint serial_num;
            public byte board_type;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DIAG_CONTROLLER_INFO
        {
            public int ControllerHDUsed;
            public int ControllerHDSize;
            public int ControllerMemUsed;
            public int ControllerMemSize;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DIAG_INTERNAL_TEMP_INFO
        {
            public int CurrentTemp;
            [MarshalAs(UnmanagedType.I1)]
            public bool OverHeatProtection;
            public int BrOffset;
            [MarshalAs(UnmanagedType.I1)]
            public bool OverHeat;
            public int OverHeatRecord;
        }

        /// <summary>
        /// Temperature protection setting of the sign: on/off, the temperature it starts at and the
        /// lowest brightness it may reduce to.
        /// </summary>
        public class TempProtectionInfo
        {
            public bool Onoff;
            public int Temperature;
            public int Brightness;
        }
        #endregion

        /// <summary>
        /// Fills the boxed struct from raw bytes. A shorter array leaves the remaining fields zero,
        /// a longer one has its extra bytes ignored.
        /// </summary>
        public static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            int len = Marshal.SizeOf(obj);
            IntPtr i = Marshal.AllocHGlobal(len);
            try
            {
                byte[] buf = new byte[len];
                Array.Copy(bytearray, buf, Math.Min(len, bytearray.Length));
                Marshal.Copy(buf, 0, i, len);
                obj = Marshal.PtrToStructure(i, obj.GetType());
            }
            finally
            {
                Marshal.FreeHGlobal(i);
            }
        }

        public static byte[] StructureToByteArray(object obj)
        {
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            try
            {
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, arr, 0, len);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return arr;
        }

        #region Time zone
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// The Win32 TIME_ZONE_INFORMATION (172 bytes) the sign controller takes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TIME_ZONE_INFORMATION
        {
            public int Bias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string StandardName;
            public SYSTEMTIME StandardDate;
            public int StandardBias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DaylightName;
            public SYSTEMTIME DaylightDate;
            public int DaylightBias;
        }

        /// <summary>
        /// Converts a time zone to the Win32 form, with the daylight rule of the current year.
        /// Bias is in minutes, UTC = local + Bias.
        /// </summary>
        public static TIME_ZONE_INFORMATION TimeZoneInfoToWin32TimeZoneInfo(TimeZoneInfo tzi)
        {
            TIME_ZONE_INFORMATION tz = new TIME_ZONE_INFORMATION();
            tz.Bias = -(int)tzi.BaseUtcOffset.TotalMinutes;
            tz.StandardName = tzi.StandardName.Length > 31 ? tzi.StandardName.Substring(0, 31) : tzi.StandardName;
            tz.DaylightName = tzi.DaylightName.Length > 31 ? tzi.DaylightName.Substring(0, 31) : tzi.DaylightName;
            foreach (TimeZoneInfo.AdjustmentRule rule in tzi.GetAdjustmentRules())
            {
                if (rule.DateStart > DateTime.Today || rule.DateEnd < DateTime.Today)
                    continue;
                tz.DaylightBias = -(int)rule.DaylightDelta.TotalMinutes;
                tz.DaylightDate = TransitionToSystemTime(rule.DaylightTransitionStart);
                tz.StandardDate = TransitionToSystemTime(rule.DaylightTransitionEnd);
            }
            return tz;
        }

        // wYear 0 means a yearly rule: wDay is then the week (1-5, 5 = last) of wDayOfWeek.
        private static SYSTEMTIME TransitionToSystemTime(TimeZoneInfo.TransitionTime t)
        {
            SYSTEMTIME st = new SYSTEMTIME();
            st.wMonth = (ushort)t.Month;
            st.wHour = (ushort)t.TimeOfDay.Hour;
            st.wMinute = (ushort)t.TimeOfDay.Minute;
            st.wSecond = (ushort)t.TimeOfDay.Second;
            if (t.IsFixedDateRule)
            {
                st.wYear = (ushort)DateTime.Today.Year;
                st.wDay = (ushort)t.Day;
            }
            else
            {
                st.wDayOfWeek = (ushort)t.DayOfWeek;
                st.wDay = (ushort)t.Week;
            }
            return st;
        }
        #endregion

        #region Date and time formats
        /// <summary>
        /// Delphi TDateTime: days since 1899-12-30, the time of day as fraction (the OLE date).
        /// </summary>
        public static double DateTimeToTDateTime(DateTime dt)
        {
            return dt.ToOADate();
        }

        public static DateTime TDateTimeToDateTime(double dt)
        {
            return DateTime.FromOADate(dt);
        }

        /// <summary>
        /// DOS file time: the FAT date in the high word (year-1980, month, day), the time in the low
        /// word (hour, minute, seconds/2).
        /// </summary>
        public static int DateTimeToDosDateTime(DateTime dt)
        {
            int date = ((dt.Year - 1980) << 9) | (dt.Month << 5) | dt.Day;
            int time = (dt.Hour << 11) | (dt.Minute << 5) | (dt.Second / 2);
            return (date << 16) | time;
        }

        public static DateTime DosDateTimeToDateTime(int dosDateTime)
        {
            int date = (dosDateTime >> 16) & 0xFFFF;
            int time = dosDateTime & 0xFFFF;
            try
            {
                return new DateTime((date >> 9) + 1980, (date >> 5) & 0x0F, date & 0x1F,
                    time >> 11, (time >> 5) & 0x3F, (time & 0x1F) * 2);
            }
            catch (ArgumentOutOfRangeException)
            {
                return new DateTime(1980, 1, 1);
            }
        }
        #endregion

        #region Schedule content
        /// <summary>
        /// True when the stream starts with a token signature (MediaItem.TokenSignature1/2). The
        /// stream position is kept.
        /// </summary>
        public static bool isToken(Stream stream)
        {
            string signature = PeekSignature(stream);
            return signature == GalraNo.Scheduler.MediaItem.TokenSignature1 || signature == GalraNo.Scheduler.MediaItem.TokenSignature2;
        }

        /// <summary>
        /// True when the stream starts with a group (sequence) signature
        /// (Schedule.SequenceSignature1/2). The stream position is kept.
        /// </summary>
        public static bool isGroup(Stream stream)
        {
            string signature = PeekSignature(stream);
            return signature == GalraNo.Scheduler.Schedule.SequenceSignature1 || signature == GalraNo.Scheduler.Schedule.SequenceSignature2;
        }

        private static string PeekSignature(Stream stream)
        {
            long pos = stream.Position;
            byte[] sig = new byte[8];
            int n = stream.Read(sig, 0, 8);
            stream.Position = pos;
            return Encoding.ASCII.GetString(sig, 0, n);
        }
        #endregion

        public static byte[] ConvertImageToByte(Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                return ms.ToArray();
            }
        }

        public static Image ConvertByteToImage(byte[] bytes)
        {
            // Bitmap keeps reading its stream, so the stream is left open; a copy makes it independent.
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return new Bitmap(Image.FromStream(ms));
            }
        }
    

        /// <summary>
        /// The items (Row.Tag) of the grid's checked rows (check box in column 0); reading the
        /// selection also clears it, as in the token list.
        /// </summary>
        public static List<T> TakeCheckedRows<T>(DataGridView grid) where T : class
        {
            List<T> selectedlist = new List<T>();
            foreach (DataGridViewRow dr in grid.Rows)
            {
                try
                {
                    if (Convert.ToBoolean(dr.Cells[0].Value))
                    {
                        if (dr.Tag is T)
                            selectedlist.Add((T)dr.Tag);
                        dr.Cells[0].Value = false;
                    }
                }
                catch (Exception ex)
                {
                    EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                }
            }
            return selectedlist;
        }
    }
}
