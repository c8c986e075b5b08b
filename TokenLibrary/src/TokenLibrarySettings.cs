using System;
using System.IO;

namespace TokenLibrary
{
    /// <summary>
    /// Folders of the token library under the program's common data root (the same root the
    /// program's own settings use). Each folder ends with a separator so callers can append file
    /// names directly.
    /// </summary>
    public static class TokenLibrarySettings
    {
        public static String SettingsDirectory = @".\Settings\";
        public static String TemplateDirectory = @".\Template\";
        public static String LogDirectory = @".\Log\";

        // The folders are the data root's from the first use, as GalraNoSettings' are, so a
        // library caller that never calls InitSettings logs there too.
        static TokenLibrarySettings()
        {
            InitSettings();
        }

        public static void InitSettings()
        {
            String RootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "UserEnd");
            SettingsDirectory = CreateDirectory(Path.Combine(RootPath, "Settings"));
            TemplateDirectory = CreateDirectory(Path.Combine(RootPath, "Template"));
            LogDirectory = CreateDirectory(Path.Combine(RootPath, "Log"));
        }

        private static String CreateDirectory(String path)
        {
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }
    }
}
