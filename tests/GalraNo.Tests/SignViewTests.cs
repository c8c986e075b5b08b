/*
 * Tests the sign list control from the main window and its dialogs against a SignControllerServer
 * listening on loopback, driving private handlers and fields by name through FormDriver's Click,
 * Field and WhenShown. The constructor starts the server, points the static
 * GalraNoSettings.ControllerInfoXML at a temp list file holding an empty group and one sign, and
 * clears MainForm.CurrControllerInfo. Dispose undoes all of that. Each test builds its view
 * through View(), which loads that file, sets the current sign and shows the view in a Form. The
 * static settings, the package size and the files beside the executable are shared, so each test
 * runs between the constructor and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using GalraNo.VgaCommincation;
using SignController;
using Xunit;
using static GalraNo.Tests.FormDriver;

namespace GalraNo.Tests
{
    /// <summary>
    /// Runs alone: file commands go through control.cmd in the current folder, which the sign
    /// communication tests also write.
    /// </summary>
    [CollectionDefinition("SignViews", DisableParallelization = true)]
    public class SignViewsCollection
    {
    }

    /// <summary>
    /// The sign list on the main window (UserControlSignCommView) and its dialogs, through their own
    /// handlers, against the controller stand-in on a free port. The sign list file is redirected to
    /// a temp folder.
    /// </summary>
    [Collection("SignViews")]
    public class SignViewTests : IDisposable
    {
        /// <summary>
        /// The controller server the view talks to; its State is read and set directly by the
        /// tests, and its Folder holds the files it has received.
        /// </summary>
        readonly SignControllerServer sign;
        readonly string folder;
        readonly string savedXml;
        /// <summary>
        /// Random.Next excludes its upper bound, so the id lies in 100000–899999; it also names the
        /// schedule file "signviews-&lt;id&gt;.sav", a relative path that lands in the current
        /// folder.
        /// </summary>
        readonly int id = new Random().Next(100000, 900000);

        public SignViewTests()
        {
            // Token library settings are initialised before any form or list in this class is
            // built.
            TokenLibrary.TokenLibrarySettings.InitSettings();
            folder = Path.Combine(Path.GetTempPath(), "signviews-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Port 0 lets the system pick a free port; the server keeps its received files under
            // the temp folder's "sign" subfolder.
            sign = new SignControllerServer(IPAddress.Loopback, 0, Path.Combine(folder, "sign"));
            // Started before the list file is written, since that file embeds sign.Port.
            sign.Start();
            // The previous list path is kept so that Dispose can put the static setting back for
            // other tests.
            savedXml = GalraNoSettings.ControllerInfoXML;
            GalraNoSettings.ControllerInfoXML = Path.Combine(folder, "Controllercfg.xml");
            // An empty group first, then one sign: the first sign is found past the empty group.
            File.WriteAllText(GalraNoSettings.ControllerInfoXML,
                "<ControllerList><Group GroupName=\"North\" /><Controller ID=\"" + id + "\" Name=\"Main Street\" IP=\"127.0.0.1\" Port=\"" + sign.Port +
                "\" X=\"0\" Y=\"0\" W=\"96\" H=\"48\" Pass=\"\" FTPServer=\"\" FTPUsername=\"\" FTPPassword=\"\" FTPTargetDir=\"\" FTPSignName=\"\" PhoneNumber=\"\" Extension=\"\" Address=\"\" SchedulePath=\"" +
                "signviews-" + id + ".sav\" ScheduleSynced=\"False\"></Controller></ControllerList>");
            // Cleared so that nothing left by an earlier test is taken as the current sign; View()
            // sets it again.
            MainForm.CurrControllerInfo = null;
        }

        public void Dispose()
        {
            // Host forms are disposed first, so no view is still open when the server stops and
            // its folder is deleted.
            foreach (Form host in hosts)
                host.Dispose();
            GalraNoSettings.ControllerInfoXML = savedXml;
            MainForm.CurrControllerInfo = null;
            sign.Stop();
            // A recursive delete removes the list file and the server's received files together.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The sign list as MainForm hosts it, with the first sign selected.
        /// </summary>
        UserControlSignCommView View()
        {
            // Each call reloads the list file, so a second View() shows what the first one saved.
            ControllerListManager manager = new ControllerListManager();
            manager.LoadControllerListDetail();
            // The current sign is set on MainForm before the view is built, because the view reads
            // it; FindFirstController skips the empty "North" group.
            MainForm.CurrControllerInfo = manager.FindFirstController().Info;
            UserControlSignCommView view = new UserControlSignCommView();
            // As on MainForm: the list selects the current sign once its window exists.
            Form host = new Form();
            host.Controls.Add(view);
            // Showing the host creates the view's window, which is when it selects the current
            // sign.
            host.Show();
            // Kept so that Dispose can close every host made during the test.
            hosts.Add(host);
            return view;
        }

        readonly List<Form> hosts = new List<Form>();

        static string Cell(UserControlSignCommView view, string name)
        {
            DataGridView grid = (DataGridView)Field(view, "dataGridView1");
            // Finds the first info row whose first cell equals the name and returns its second
            // cell as text; First throws when no row matches, which fails the test.
            return grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[1].Value.ToString();
        }

        [Fact]
        public void FirstSignIsSelectedPastAnEmptyGroup()
        {
            UserControlSignCommView view = View();
            Assert.Equal(id, MainForm.CurrControllerInfo.ID);
            // The node highlighted in the tree must be the same object the view tracks as its
            // current node.
            Assert.Same(((AdvTree)Field(view, "advTreeCtrlList")).SelectedNode, Field(view, "CurrSelectedNode"));
            Assert.Equal(sign.Port, MainForm.CurrControllerInfo.Port);
        }

        [Fact]
        public void GroupAndSignAreSavedAndComeBack()
        {
            UserControlSignCommView view = View();
            // Registered before AddGroup opens the dialog modally; filling in the name and
            // clicking OK lets AddGroup return.
            WhenShown<FormAddControllerGroup>(f =>
            {
                ((TextBox)Field(f, "textBoxXGroupName")).Text = "South";
                Click(f, "buttonXOk_Click");
            });
            view.AddGroup();
            view.AddNewSign();

            // A second view loads the saved file, so the top-level node order proves that both
            // additions were written in the order they were made.
            UserControlSignCommView restarted = View();
            AdvTree tree = (AdvTree)Field(restarted, "advTreeCtrlList");
            Assert.Equal(new[] { "North", "Main Street", "South", "New Controller" },
                tree.Nodes.Cast<Node>().Select(n => n.Text).ToArray());
        }

        [Fact]
        public void DeletedSignLosesItsScheduleFile()
        {
            UserControlSignCommView view = View();
            // The schedule path from the list file is relative, so the file is created in the
            // current folder.
            string schedule = MainForm.CurrControllerInfo.SchedulePath;
            File.WriteAllText(schedule, "x");
            // Deleting the sign must remove its schedule file and also rewrite the list file
            // without it.
            view.DeleteSign();
            Assert.False(File.Exists(schedule));
            Assert.DoesNotContain("Main Street", File.ReadAllText(GalraNoSettings.ControllerInfoXML));
        }

        [Fact]
        public void SignInfoShowsTheSignsValues()
        {
            UserControlSignCommView view = View();
            // The refresh handler asks the server for its info and fills dataGridView1 with
            // label/value rows.
            Click(view, "buttonXSignInfoRefresh_Click");
            Assert.Equal("3.2.240.1", Cell(view, "Version"));
            Assert.Equal("10231", Cell(view, "Serial Number:"));
            // ver_hi.ver_lo of the firmware, 1 and 5.
            Assert.Equal("1.5", Cell(view, "Firmware Version:"));
            Assert.Equal("Auto", Cell(view, "Brightness Mode:"));
        }

        [Fact]
        public void PlayInfoShowsThePlayingFile()
        {
            // A schedule holding clip.avi is queued on the server before the view is built, so the
            // play-info refresh has a file to report.
            sign.State.Schedules.Add(new List<string> { "clip.avi" });
            UserControlSignCommView view = View();
            Click(view, "buttonXPlayInfoRefresh_Click");
            Assert.Equal("clip.avi", ((Label)Field(view, "labelX1")).Text);
        }

        [Fact]
        public void ReceivedPositionAndSizeAreSaved()
        {
            // The server reports a position and size that differ from the list file's 0, 0, 96,
            // 48.
            sign.State.X = 8; sign.State.Y = 4; sign.State.Width = 256; sign.State.Height = 128;
            UserControlSignCommView view = View();
            Click(view, "buttonXRefresh_Click");
            Assert.Equal(new Point(8, 4), MainForm.CurrControllerInfo.Position);
            // The refresh must both update the current sign and save the list file.
            Assert.Contains("X=\"8\" Y=\"4\" W=\"256\" H=\"128\"", File.ReadAllText(GalraNoSettings.ControllerInfoXML));
        }

        [Fact]
        public void SizeDialogSendsPositionAndSizeAndTheListKeepsItsGroups()
        {
            UserControlSignCommView view = View();
            // A group added since the last save stays in the file the size dialog saves.
            ((AdvTree)Field(view, "advTreeCtrlList")).Nodes.Add(new GroupNode("West"));
            // Only X and W are changed; Y stays 0 and H stays 48 from the list file, giving the
            // expected 16, 0, 192, 48. Closing the dialog lets the modal Click return.
            WhenShown<FormSignSize>(f =>
            {
                ((NumericUpDown)Field(f, "integerInputX")).Value = 16;
                ((NumericUpDown)Field(f, "integerInputW")).Value = 192;
                Click(f, "buttonXSend_Click");
                f.Close();
            });
            Click(view, "buttonXSetSize_Click");
            Assert.Equal(new[] { 16, 0, 192, 48 }, new[] { sign.State.X, sign.State.Y, sign.State.Width, sign.State.Height });
            string xml = File.ReadAllText(GalraNoSettings.ControllerInfoXML);
            Assert.Contains("X=\"16\" Y=\"0\" W=\"192\"", xml);
            Assert.Contains("West", xml);
        }

        [Fact]
        public void SentPositionTakesLeftAsXAndTopAsY()
        {
            UserControlSignCommView view = View();
            ((NumericUpDown)Field(view, "numericUpDownLeft")).Value = 16;
            ((NumericUpDown)Field(view, "numericUpDownTop")).Value = 8;
            // Left must arrive as X and Top as Y; a swap would give 8, 16.
            Click(view, "buttonXSendPosSize_Click");
            Assert.Equal(new[] { 16, 8 }, new[] { sign.State.X, sign.State.Y });
            Assert.Contains("X=\"16\" Y=\"8\"", File.ReadAllText(GalraNoSettings.ControllerInfoXML));
        }

        [Fact]
        public void WithNoSignTheSignTabsAreDisabledAndPositionIsNotSent()
        {
            // With an empty list, MainForm.CurrControllerInfo stays null from the constructor and
            // the view has no sign.
            File.WriteAllText(GalraNoSettings.ControllerInfoXML, "<ControllerList />");
            using (UserControlSignCommView view = new UserControlSignCommView())
            {
                Assert.False(((Control)Field(view, "tabControl1")).Enabled);
                // The test passes if this handler returns without throwing.
                Click(view, "buttonXSendPosSize_Click");
            }
        }

        [Fact]
        public void DateTimeRebootAndCleanUpReachTheSign()
        {
            // The server clock starts five hours off, so only the set-time handler can bring it
            // within ±5 seconds of UTC.
            sign.State.ClockOffset = TimeSpan.FromHours(-5);
            Directory.CreateDirectory(sign.Folder);
            // old.avi is in no schedule, so the clean-up handler is expected to delete it.
            File.WriteAllText(Path.Combine(sign.Folder, "old.avi"), "x");
            UserControlSignCommView view = View();
            Click(view, "buttonXSetSignDateTime_Click");
            Click(view, "buttonXRebootSign_Click");
            Click(view, "buttonXDeleteFilesNotInSche_Click");
            Assert.InRange((sign.State.Now - DateTime.UtcNow).TotalSeconds, -5, 5);
            Assert.Equal(1, sign.State.Reboots);
            Assert.False(File.Exists(Path.Combine(sign.Folder, "old.avi")));
        }

        [Fact]
        public void TemperatureProtectionIsReadAndSet()
        {
            // The dialog is built straight from an address and port, without the sign list.
            FormSignTempProtection form = new FormSignTempProtection("127.0.0.1", sign.Port);
            Assert.True(form.GetProtection());
            // 70 is the server's starting protection temperature, read by GetProtection.
            Assert.Equal(70, ((NumericUpDown)Field(form, "integerInputTemp")).Value);
            ((CheckBox)Field(form, "checkBoxOnOff")).Checked = true;
            ((NumericUpDown)Field(form, "integerInputTemp")).Value = 65;
            Assert.True(form.SetProtection());
            Assert.True(sign.State.ProtectionOn);
            Assert.Equal(65, sign.State.ProtectionTemperature);
            // The minimum brightness is not edited here, so 30 must survive the read and write
            // unchanged.
            Assert.Equal(30, sign.State.ProtectionMinBrightness);
        }

        [Fact]
        public void TemperatureProtectionStaysBehindThePasswordBox()
        {
            UserControlSignCommView view = View();
            bool opened = false;
            // The password box is closed without an entry, which must keep the protection dialog
            // from opening.
            WhenShown<GalraNo.Password.FormDummyPassword>(f => f.Close());
            // WhenShown returns the timer that watches for the form, so it can be stopped once the
            // check is over.
            Timer watch = WhenShown<FormSignTempProtection>(f => { opened = true; f.Close(); });
            Click(view, "buttonXSignTempProtection_Click");
            // Lets any dialog still queued appear before the watch stops.
            Application.DoEvents();
            watch.Stop();
            Assert.False(opened);
        }

        [Fact]
        public void BrightnessLevelAndModeAreSet()
        {
            UserControlSignCommView view = View();
            ((ComboBox)Field(view, "comboBoxExBr")).SelectedIndex = 5;
            // The mode switch moves the sign to software brightness control before the level is
            // set.
            Click(view, "buttonXBrModeSw_Click");
            Click(view, "buttonXBRSet_Click");
            Click(view, "buttonXSignInfoRefresh_Click");
            DataGridView info = (DataGridView)Field(view, "dataGridView1");
            Func<string, object> row = name => info.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[1].Value;
            Assert.Equal("Software", row("Brightness Control:"));
            Assert.Equal("50%", row("Brightness:"));
        }

        [Fact]
        public void AutoTableIsReadAndSet()
        {
            UserControlSignCommView view = View();
            // Copied because the server's array changes when the table is set, and the comparison
            // needs the old values.
            byte[] levels = (byte[])sign.State.Levels.Clone();
            Click(view, "buttonXBrTableGet_Click");
            Assert.Equal(sign.State.Thresholds, (ushort[])Field(view, "brThreshold"));
            ((ushort[])Field(view, "brThreshold"))[9] = 1000;
            Click(view, "buttonXBrTableSet_Click");
            Assert.Equal(1000, sign.State.Thresholds[9]);
            // Levels shown but not edited go back as they came; an edited percent changes its level.
            Assert.Equal(levels, sign.State.Levels);
            ((DataGridView)Field(view, "dataGridViewXBrTable")).Rows[1].Cells[0].Value = "50";
            Click(view, "buttonXBrTableSet_Click");
            Assert.Equal(new byte[] { 127 }.Concat(levels.Skip(1)), sign.State.Levels);
        }

        [Fact]
        public void SettingsDialogTestsAndKeepsTheAccessCode()
        {
            // The sign is built with access code "1234" to check that OK leaves it in place.
            ControllerInfo info = new ControllerInfo(id, "Main Street", "127.0.0.1", sign.Port, new Point(0, 0), new Point(96, 48), ControllerInfo.ControllerStatus.Off, "1234", 100);
            FormSignCommSettings form = new FormSignCommSettings(info);
            Click(form, "buttonXTest_Click");
            Assert.Equal("Success", ((Label)Field(form, "labelXSignComm")).Text);
            Click(form, "buttonXOk_Click");
            Assert.Equal("1234", info.AccessCode);
        }

        [Fact]
        public void SettingsDialogKeepsANumberTypedOverTheOneShown()
        {
            ControllerInfo info = new ControllerInfo(id, "Main Street", "127.0.0.1", sign.Port, new Point(0, 0), new Point(96, 48), ControllerInfo.ControllerStatus.Off, "", 100);
            FormSignCommSettings form = new FormSignCommSettings(info);
            ((NumericUpDown)Field(form, "integerInputX")).Controls.OfType<TextBox>().Single().Text = "8";
            Click(form, "buttonXOk_Click");
            Assert.Equal(new Point(8, 0), info.Position);
        }

        [Fact]
        public void PackageSizeIsSavedAndUsed()
        {
            string comm = GalraNoSettings.CommunicationSettingXML;
            // The communication settings file is saved and restored in finally, since this test
            // overwrites it.
            string saved = File.Exists(comm) ? File.ReadAllText(comm) : null;
            try
            {
                FormPkgSize form = new FormPkgSize();
                ((NumericUpDown)Field(form, "integerInputPkgSize")).Value = 1024;
                Click(form, "buttonXSet_Click");
                CommunicationSettings read = new CommunicationSettings();
                read.ReadFromXML();
                Assert.Equal(1024, read.PackageSize);
                // Setting the package size also updates the static MAX_PACKAGE_SIZE used by every
                // connection.
                Assert.Equal(1024, ClientPackageMgr.MAX_PACKAGE_SIZE);
                // Replies longer than the package size still arrive.
                UserControlSignCommView view = View();
                Click(view, "buttonXSignInfoRefresh_Click");
                Assert.Equal("10231", Cell(view, "Serial Number:"));
            }
            finally
            {
                // Put back to 32768 so that later tests use that package size again.
                ClientPackageMgr.MAX_PACKAGE_SIZE = 32768;
                if (saved == null) File.Delete(comm); else File.WriteAllText(comm, saved);
            }
        }

        [Fact]
        public void SignThatDoesNotAnswerShowsFailure()
        {
            UserControlSignCommView view = View();
            // Stopped after View(), so selecting the sign succeeds but the refresh gets no answer.
            sign.Stop();
            string status = null;
            // While the command dialog is open, a timer reads its result label every 100 ms and
            // keeps the last text; it is stopped when the dialog closes.
            WhenShown<FormCommand>(f =>
            {
                Timer t = new Timer();
                t.Interval = 100;
                t.Tick += delegate { status = ((Label)Field(f, "labelXResult")).Text; };
                t.Start();
                f.FormClosed += delegate { t.Stop(); };
            });
            Click(view, "buttonXSignInfoRefresh_Click");
            // Nothing answered: no reply is shown and the status never reads successful.
            Assert.Empty(((DataGridView)Field(view, "dataGridView1")).Rows);
            Assert.DoesNotContain("Successful", status);
        }

        /// <summary>
        /// Advanced Configs ▸ Remote Update SignEnd with patch files beside the program (made by
        /// PatchAssistFileMgr; with corrupted, SignPatch.exe no longer matches SignPatch.ver):
        /// message boxes are answered, the activation dialog is backed out of, and the wizard is
        /// closed once its upload thread is done and its button reads failed (or after 20 s).
        /// Returns the wizard and its button's last text.
        /// </summary>
        Tuple<FormSignUpdate, string> RunUpdateWizard(bool corrupted)
        {
            // The update looks for its files in the program's own folder.
            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            string[] files = { "SignLoad.exe", "SignPatch.exe", "SignPatch.ver" };
            File.WriteAllText(Path.Combine(dir, files[0]), "loader");
            File.WriteAllText(Path.Combine(dir, files[1]), "patch");
            // Records version information for SignPatch.exe in SignPatch.ver; the corrupted case
            // then changes one byte so the file no longer matches.
            SignPatcher.PatchAssistFileMgr.SetFileInfoToFile(Path.Combine(dir, files[1]), new Version(3, 2, 240, 1), new Version(3, 0));
            if (corrupted)
                File.WriteAllText(Path.Combine(dir, files[1]), "patcH");
            UserControlSignCommView view = View();
            FormSignUpdate wizard = null;
            string text = null;
            // A fixed deadline keeps a stuck wizard from hanging the test.
            DateTime until = DateTime.Now.AddSeconds(20);
            Timer answer = new Timer();
            answer.Interval = 100;
            answer.Tick += delegate
            {
                // The open forms are copied to a list first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is FormSignActivate || f.Text == "Error")
                        f.Close();
                    else if (f is FormSignUpdate && f.Visible)
                    {
                        wizard = (FormSignUpdate)f;
                        text = ((Control)Field(f, "buttonXCancel")).Text;
                        System.Threading.Thread upload = (System.Threading.Thread)Field(f, "CommThread");
                        // Cancel is clicked only once the failed text shows and the upload thread
                        // has ended, or once the deadline has passed.
                        if ((text == "Update Process failed, Close." && !upload.IsAlive) || DateTime.Now > until)
                            Click(f, "buttonXCancel_Click");
                    }
                }
            };
            answer.Start();
            try
            {
                // The update handler returns when the wizard closes, which the timer brings about.
                Click(view, "buttonXUpdate_Click");
            }
            finally
            {
                // The timer is stopped and the three files deleted even if the update handler
                // throws.
                answer.Stop();
                foreach (string file in files)
                    File.Delete(Path.Combine(dir, file));
            }
            return Tuple.Create(wizard, text);
        }

        [Fact]
        public void BackingOutOfActivationSendsNothing()
        {
            RunUpdateWizard(false);
            // Nothing reached the sign: its folder is absent or empty.
            Assert.False(Directory.Exists(sign.Folder) && Directory.EnumerateFiles(sign.Folder).Any());
        }

        [Fact]
        public void CorruptedPatchShowsTheFailedStateAndTheClosedWizardStops()
        {
            Tuple<FormSignUpdate, string> run = RunUpdateWizard(true);
            Assert.Equal("Update Process failed, Close.", run.Item2);
            // Cancelling the failed wizard must dispose it.
            Assert.True(run.Item1.IsDisposed);
        }
    }
}
