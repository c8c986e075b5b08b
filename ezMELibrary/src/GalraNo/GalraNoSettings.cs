using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GalraNo
{
	internal class GalraNoSettings
	{		
		public static string ControllerInfoINI = "Controllercfg.ini";
		public static string ControllerInfoXML = "Controllercfg.xml";
		public static string VideoSpliterScheduleXML = "VideoSpliterSchedule.xml";
		/// <summary>
		/// Defaults that hold until InitSettings replaces each directory; FontDirectory then points
		/// beside the executable and the rest under the folder from GetCommonApplicationData, each
		/// ending in a backslash.
		/// </summary>
		public static string SettingsDirectory = @"c:\test\Settings\";
		public static string FontDirectory = @"c:\test\Font\";
		public static string QuickMediaDirectory = @"c:\test\QuickMeida\";
		public static string FontAllSizeDirectory = @"c:\test\Font_All\";
		public static string MediaDirectory = @"c:\test\Media\";
		public static string TemplateDirectory = @"c:\test\Template\";
		public static string LogDirectory = @"c:\test\Log\";

		public static bool LaunchWithoutGalraNo = false;
		public static bool AVIOutput = false;

		#region InitSetting
		/// <summary>
		/// Directories are created if missing in this order: Font, QuickMedia, Font_All, Media,
		/// Log, Template, Settings. Only the Template reset catches exceptions; other creation
		/// failures reach the caller.
		/// </summary>
		public static void InitSettings()
		{
			string strCommDataPath = GetCommonApplicationData();
			FontDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Font");

			if(!Directory.Exists(FontDirectory))
				Directory.CreateDirectory(FontDirectory);
			// The trailing separator lets callers build file paths by plain concatenation, such as
			// FontDirectory + "a.ttf".
			FontDirectory += "\\";

			QuickMediaDirectory = Path.Combine(strCommDataPath, "QuickMedia");
			if(!Directory.Exists(QuickMediaDirectory))
				Directory.CreateDirectory(QuickMediaDirectory);
			QuickMediaDirectory += "\\";

			FontAllSizeDirectory = Path.Combine(strCommDataPath, "Font_All");
			if(!Directory.Exists(FontAllSizeDirectory))
				Directory.CreateDirectory(FontAllSizeDirectory);
			FontAllSizeDirectory += "\\";

			MediaDirectory = Path.Combine(strCommDataPath, "Media");
			if(!Directory.Exists(MediaDirectory))
				Directory.CreateDirectory(MediaDirectory);
			MediaDirectory += "\\";

			LogDirectory = Path.Combine(strCommDataPath, "Log");
			if(!Directory.Exists(LogDirectory))
				Directory.CreateDirectory(LogDirectory);
			LogDirectory += "\\";

			TemplateDirectory = Path.Combine(strCommDataPath, "Template");
			if(!Directory.Exists(TemplateDirectory))
				Directory.CreateDirectory(TemplateDirectory);
			TemplateDirectory += "\\";
			// The Template folder is emptied on every call by deleting it with its contents and
			// recreating it; failures are only logged.
			try
			{
				Directory.Delete(TemplateDirectory, true);
				Directory.CreateDirectory(TemplateDirectory);
			}
			catch(Exception ex)
			{								
				EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message,
													EventLog.EventLogItem.LogType.Error, 
													ex.StackTrace,
													ex.Source));
			}

			SettingsDirectory = Path.Combine(strCommDataPath, "Settings");
			if(!Directory.Exists(SettingsDirectory))
				Directory.CreateDirectory(SettingsDirectory);
			SettingsDirectory += "\\";

			// The prefix is added on each call, so InitSettings must run only once:
			// "Controllercfg.ini" becomes "...\UserEnd\Settings\Controllercfg.ini", and a second
			// call would prefix it again.
			ControllerInfoINI = SettingsDirectory + ControllerInfoINI;
			ControllerInfoXML = SettingsDirectory + ControllerInfoXML;
			VideoSpliterScheduleXML = SettingsDirectory + VideoSpliterScheduleXML;
		}

		#endregion InitSetting

		#region getUserDataPath
		/// <summary>
		/// This per-user roaming folder is used only as the source for migration in
		/// GetCommonApplicationData.
		/// </summary>
		private static string getUserDataPath(){
			string strDataPath	= System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);			
			strDataPath			= Path.Combine(strDataPath, "UserEnd");
			return strDataPath;
		}
		#endregion

		#region GetCommonApplicationData
		/// <summary>
		/// Returns the machine-wide UserEnd folder and makes sure that it exists.
		/// </summary>
		public static string GetCommonApplicationData()
		{
			string strDataPath	= System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			strDataPath			= Path.Combine(strDataPath, "UserEnd");
			// An existing per-user folder is moved to the shared location only when the shared
			// folder does not exist yet; once the shared folder exists, the per-user one is left
			// untouched.
			if(Directory.Exists(getUserDataPath()) && !Directory.Exists(strDataPath))
			{
				Directory.Move(getUserDataPath(), strDataPath);
			}
			else if(!Directory.Exists(strDataPath))
				Directory.CreateDirectory(strDataPath);
			return strDataPath;
		}
		#endregion
	}
}
