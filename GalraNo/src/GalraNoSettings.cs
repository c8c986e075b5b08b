/*
 * Builds the application's folder layout under the common application data path the first time the
 * class is touched, and exposes those folders and the settings file paths as static strings. The
 * static constructor replaces every directory default with a full path ending in a backslash,
 * creating missing folders and emptying the template folder. It then prefixes each settings file
 * name with the settings folder. Last, when the process runs as administrator, it walks the whole
 * tree and sets access control on every folder and file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalraNo.Remote;
using GalraNo.Utilities;
using Microsoft.Win32;
using System.Diagnostics;
using System.Drawing;
using GalraNo.EventLog;

namespace GalraNo
{
	class GalraNoSettings
	{
		#region Variables

        public const int MemoryLimit = 1000;
        public const int CheckMemoryInterval = 50;

        /// <summary>
        /// Holds only a bare file name until the static constructor prefixes it with
        /// SettingsDirectory; every read from outside the class sees the full path.
        /// </summary>
        static public String ControllerInfoINI = "Controllercfg.ini";
        static public String ControllerInfoXML = "Controllercfg.xml";
        static public String PasswordXML = "logincfg.xml";
        static public String VideoSpliterScheduleXML = "VideoSpliterSchedule.xml";
        static public String UpdaterXML = "Updater.xml";
        static public String CommunicationSettingXML = "comm.xml";
        /// <summary>
        /// The relative defaults below are replaced in the static constructor before any outside
        /// code can read them.
        /// </summary>
        static public String SettingsDirectory = @".\Settings\";
        static public String FontDirectory = @".\Font\";
        static public String QuickMediaDirectory = @".\QuickMeida\";
        static public String FontAllSizeDirectory = @".\Font_All\";
        static public String MediaDirectory = @".\Media\";
        static public String TemplateDirectory = @".\Template\";
        static public String LogDirectory = @".\Log\";
        static public String RootDirectory = @".\";
        static public String UpdateDirectory = @".\Update\";
        // The display server the live-video layout drives over UDP (Remote/TClientControl), and
        // the local port its replies come back to.
        static public String RemoteDisplayAddress = "127.0.0.1";
        static public int RemoteDisplayPort = 11000;
        static public int RemoteDisplayListenPort = 11001;
        #endregion
        static GalraNoSettings()
        {
            String RootPath = GalraNoUtilities.GetCommonApplicationData();
            // Directory values keep a trailing backslash because callers join them to file names
            // by plain concatenation, not Path.Combine.
            RootDirectory = RootPath + "\\";

            FontDirectory = System.IO.Path.Combine(RootPath, "Font");
            if (!Directory.Exists(FontDirectory)) Directory.CreateDirectory(FontDirectory);
            FontDirectory += @"\";

            QuickMediaDirectory = System.IO.Path.Combine(RootPath, "QuickMedia");
            if (!Directory.Exists(QuickMediaDirectory)) Directory.CreateDirectory(QuickMediaDirectory);
            QuickMediaDirectory += @"\";

            FontAllSizeDirectory = System.IO.Path.Combine(RootPath, "Font_All");
            if (!Directory.Exists(FontAllSizeDirectory)) Directory.CreateDirectory(FontAllSizeDirectory);
            FontAllSizeDirectory += @"\";

            MediaDirectory = System.IO.Path.Combine(RootPath, "Media");
            if (!Directory.Exists(MediaDirectory)) Directory.CreateDirectory(MediaDirectory);
            MediaDirectory += @"\";

            // The template folder is created, then deleted with its contents and created again, so
            // it is empty on every start.
            TemplateDirectory = System.IO.Path.Combine(RootPath, "Template");
            if (!Directory.Exists(TemplateDirectory)) Directory.CreateDirectory(TemplateDirectory);
            TemplateDirectory += @"\";

            try
            {
                Directory.Delete(TemplateDirectory, true);

                Directory.CreateDirectory(TemplateDirectory);
            }
            catch (Exception ex)
            {
                // A failed delete or re-create is only logged; construction goes on with the
                // remaining folders.
                EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }

            LogDirectory = System.IO.Path.Combine(RootPath, "Log");
            if (!Directory.Exists(LogDirectory)) Directory.CreateDirectory(LogDirectory);
            LogDirectory += @"\";

            SettingsDirectory = System.IO.Path.Combine(RootPath, "Settings");
            if (!Directory.Exists(SettingsDirectory)) Directory.CreateDirectory(SettingsDirectory);
            SettingsDirectory += @"\";

            // The folder on disk is "Updates", not the "Update" in the field's default.
            UpdateDirectory = System.IO.Path.Combine(RootPath, "Updates");
            if (!Directory.Exists(UpdateDirectory)) Directory.CreateDirectory(UpdateDirectory);
            UpdateDirectory += @"\";

            // Must run after SettingsDirectory is assigned above, otherwise the file paths would
            // point at the relative default folder.
            GalraNoSettings.ControllerInfoINI = GalraNoSettings.SettingsDirectory + GalraNoSettings.ControllerInfoINI;
            GalraNoSettings.ControllerInfoXML = GalraNoSettings.SettingsDirectory + GalraNoSettings.ControllerInfoXML;
            GalraNoSettings.PasswordXML = GalraNoSettings.SettingsDirectory + GalraNoSettings.PasswordXML;
            GalraNoSettings.VideoSpliterScheduleXML = GalraNoSettings.SettingsDirectory + GalraNoSettings.VideoSpliterScheduleXML;
            GalraNoSettings.UpdaterXML = GalraNoSettings.SettingsDirectory + GalraNoSettings.UpdaterXML;
            GalraNoSettings.CommunicationSettingXML = GalraNoSettings.SettingsDirectory + GalraNoSettings.CommunicationSettingXML;

            AddPathAccessPermission();
        }

        /// <summary>
        /// Does nothing unless the process is an administrator. Directories and files get different
        /// access-control calls, chosen by the Directory attribute bit. The first exception ends
        /// the loop and is discarded, so later entries keep their old permissions.
        /// </summary>
        public static void AddPathAccessPermission()
        {
            if (GalraNoUtilities.IsAdministrator())
            {
                try
                {
                    List<String> paths = GetAllPath(GalraNoSettings.RootDirectory);
                    foreach (String path in paths)
                    {
                        FileAttributes attr = File.GetAttributes(path);
                        if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                            GalraNoUtilities.SetDirectoryAccessControl(path);
                        else
                            GalraNoUtilities.SetFileAccessControl(path);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Recursive depth-first listing: each subdirectory is added and then followed at once by
        /// everything under it, and the files directly in this folder come last. Example: a root
        /// holding Font\a.ttf and x.xml gives [Font, Font\a.ttf, x.xml]. The starting folder itself
        /// is not in the list.
        /// </summary>
        public static List<String> GetAllPath(String path)
        {
            List<String> results = new List<string>();
            String[] dirs = Directory.GetDirectories(path);
            foreach (String dir in dirs)
            {
                results.Add(dir);
                results.AddRange(GetAllPath(dir));
            }

            String[] files = Directory.GetFiles(path);
            foreach (String file in files)
            {
                results.Add(file);
            }

            return results;
        }
	}
}
