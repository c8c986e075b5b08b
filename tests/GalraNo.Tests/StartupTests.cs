/*
 * Checks the startup steps against the real data root. TokenLibrarySettings.InitSettings creates
 * the folder tree and sets static paths. PasswordManager reads logincfg.xml, and the login form
 * decides on its own as text is typed. EventLogManager writes errors to a per-process file in the
 * log folder. All tests share these static paths and files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GalraNo;
using GalraNo.EventLog;
using GalraNo.Password;
using TokenLibrary;
using Xunit;

// The parts share one data root, control.cmd in the working folder and libgdiplus, none of which takes
// two tests at once: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalraNo.Tests
{
    /// <summary>
    /// The steps of Program.Main before the main window: settings folders, the password decision
    /// and the error log.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void SettingsCreateTheDataFoldersUnderOneRoot()
        {
            TokenLibrarySettings.InitSettings();
            string root = GalraNo.Utilities.GalraNoUtilities.GetCommonApplicationData();

            Assert.True(Directory.Exists(TokenLibrarySettings.SettingsDirectory));
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), TokenLibrarySettings.TemplateDirectory);
            // GalraNoSettings paths end in a backslash whatever the platform, so the expected
            // value appends "\\" rather than the system separator.
            Assert.Equal(Path.Combine(root, "Settings") + "\\", GalraNoSettings.SettingsDirectory);
            Assert.Equal(GalraNoSettings.SettingsDirectory + "logincfg.xml", GalraNoSettings.PasswordXML);
            foreach (string folder in new[] { "Font", "QuickMedia", "Media", "Template", "Log", "Settings", "Updates" })
                Assert.True(Directory.Exists(Path.Combine(root, folder)), folder);
        }

        [Fact]
        public void PasswordIsAskedOnlyWhenLogincfgSaysSo()
        {
            // PasswordXML holds backslashes, so they are turned into the system separator before
            // the file is touched.
            string xml = GalraNoSettings.PasswordXML.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                // With no logincfg.xml, FromXML yields a manager that does not ask for a password.
                File.Delete(xml);
                Assert.False(PasswordManager.FromXML().UsePassword);

                File.WriteAllText(xml, "<PasswordManager><UsePassword>true</UsePassword><Password>Secret</Password></PasswordManager>");
                PasswordManager manager = PasswordManager.FromXML();
                Assert.True(manager.UsePassword);

                using (FormDummyPassword login = new FormDummyPassword())
                {
                    login.PasswordCode = manager.Password;
                    Control box = login.Controls["textBoxX1"];
                    box.Text = "wrong";
                    // The dialog sets DialogResult as the text changes, with no button press. The
                    // stored "Secret" is accepted when "secret" is typed.
                    Assert.Equal(DialogResult.Cancel, login.DialogResult);
                    box.Text = "secret";
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                }
            }
            finally
            {
                File.Delete(xml);
            }
        }

        [Fact]
        public void AnErrorIsWrittenToTheLogFile()
        {
            TokenLibrarySettings.InitSettings();
            EventLogManager.InitSettings();
            string marker = "startup test " + Guid.NewGuid();
            EventLogManager.AddNewLog(new EventLogItem(marker, EventLogItem.LogType.Error, "stack", "source"));

            // The file name is the process id, "_Log_", then month and day with no leading zeros.
            // Process 4321 gives 4321_Log_<month>_<day>.log.
            string log = Path.Combine(TokenLibrarySettings.LogDirectory,
                System.Diagnostics.Process.GetCurrentProcess().Id + "_Log_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            Assert.Contains("\"" + marker + "\", \"Error\"", File.ReadAllText(log));
        }
    }
}
