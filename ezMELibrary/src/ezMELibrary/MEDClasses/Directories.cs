using System;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// ME3 compatible directory information
    /// </summary>
    public class Directories
    {
        /// <summary>
        /// Returns Users directory
        /// </summary>
        /// <returns>Users directory</returns>
        public string GetDocumentsFolder()
        {
            // Stays empty if the key or value is missing or reading fails, since every exception
            // is swallowed.
            string userDir = "";
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\");
                if (key != null)
                {
                    // A missing "Personal" value makes ToString throw, which the catch turns into
                    // an empty result.
                    userDir = key.GetValue("Personal").ToString();
                    key.Close();
                }
            }
            catch { }
            return userDir;
        }

        /// <summary>
        /// Returns MyPictures directory
        /// </summary>
        /// <returns>MyPictures directory</returns>
        public string GetMyPicturesFolder()
        {
            string userDir = "";
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\");
                if (key != null)
                {
                    // Same lookup as the Documents folder, reading the "My Pictures" value; empty
                    // on any failure.
                    userDir = key.GetValue("My Pictures").ToString();
                    key.Close();
                }
            }
            catch { }
            return userDir;
        }

        /// <summary>
        /// Returns MyVideo directory
        /// </summary>
        /// <returns>MyVideo directory</returns>
        public string GetMyVideoFolder()
        {
            string userDir = "";
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\");
                if (key != null)
                {
                    // Same lookup again, reading the "My Video" value; empty on any failure.
                    userDir = key.GetValue("My Video").ToString();
                    key.Close();
                }
            }
            catch { }
            return userDir;
        }
        /// <summary>
        /// Directory for importing textures
        /// </summary>
        public string TexturesDir = "";
        /// <summary>
        /// Directory for exporting animated backgrounds
        /// </summary>
        public string AnimatedBackgroundsDir = "";
        /// <summary>
        /// Directory for templates
        /// </summary>
        public string TemplatesDir = "";
        /// <summary>
        /// Directory for importing/exporting ME3 files
        /// </summary>
        public string MedDir = "";
        /// <summary>
        /// Directory for importing AVI files
        /// </summary>
        public string AviInDir = "";
        /// <summary>
        /// Directory for exporting AVI files
        /// </summary>
        public string AviOutDir = "";
        /// <summary>
        /// Directory for importing MPEG files
        /// </summary>
        public string MpegInDir = "";
        /// <summary>
        /// Directory for exporting MPEG files
        /// </summary>
        public string MpegOutDir = "";
        /// <summary>
        /// Directory for importing image files
        /// </summary>
        public string PicInDir = "";
        /// <summary>
        /// Directory for exporting image files
        /// </summary>
        public string PicOutDir = "";
        /// <summary>
        /// Design Start Up directory, where application files are located
        /// </summary>
        public string StartupDir = "";
        /// <summary>
        /// User's Documents directory
        /// </summary>
        public string UserDocsDir = "";    

        /// <summary>
        /// Creates new instance of object and sets default display values
        /// </summary>
        public Directories()
        {
            StartupDir = System.Windows.Forms.Application.StartupPath;
            // Every folder below depends on this value. If the lookup fails it is empty and the
            // paths start with a bare backslash.
            UserDocsDir = GetDocumentsFolder();

            // Paths here end with a trailing backslash, so callers can append a file name
            // directly.
            TexturesDir = UserDocsDir + "\\MediaEditor3\\Textures\\";
            TemplatesDir = UserDocsDir + "\\MediaEditor3\\Templates\\";
            AnimatedBackgroundsDir = UserDocsDir + "\\MediaEditor3\\Backgounds\\Video\\";
            MedDir = UserDocsDir + "\\MediaEditor3\\ME3\\";
            System.OperatingSystem os = System.Environment.OSVersion;
            // Major version below 6 puts media folders under Documents; from 6 on, the shell's own
            // video and pictures folders are read.
            if (os.Version.Major < 6)
            {
                AviInDir = UserDocsDir + "\\My Videos\\";
                AviOutDir = UserDocsDir + "\\My Videos\\";
                MpegInDir = UserDocsDir + "\\My Videos\\";
                MpegOutDir = UserDocsDir + "\\My Videos\\";
                PicInDir = UserDocsDir + "\\My Pictures\\";
                PicOutDir = UserDocsDir + "\\My Pictures\\";
            }
            else
            {
                string valVideos = GetMyVideoFolder();
                string valPics = GetMyPicturesFolder();
                // An empty registry result leaves only "\\" here.
                AviInDir = valVideos + "\\";
                AviOutDir = valVideos + "\\";
                MpegInDir = valVideos + "\\";
                MpegOutDir = valVideos + "\\";

                PicInDir = valPics + "\\";
                PicOutDir = valPics + "\\";
            }
        }

        /// <summary>
        /// Copy values of fields between two objects of this class or derived from this one.
        /// </summary>
        /// <param name="val">Object, which values are to be copied</param>
        public void Assign(Directories val)
        {
            // StartupDir and UserDocsDir are not copied; the target keeps its own values.
            TexturesDir = val.TexturesDir;
            TemplatesDir = val.TemplatesDir;
            AnimatedBackgroundsDir = val.AnimatedBackgroundsDir;
            MedDir = val.MedDir;
            AviInDir = val.AviInDir;
            AviOutDir = val.AviOutDir;
            MpegInDir = val.MpegInDir;
            MpegOutDir = val.MpegOutDir;
            PicInDir = val.PicInDir;
            PicOutDir = val.PicOutDir;
        }
    }
}
