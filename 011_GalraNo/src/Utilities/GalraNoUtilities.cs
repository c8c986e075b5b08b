using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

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
    }
}
