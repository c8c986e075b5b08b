/*
 * Exercises the live-video layout control, the variable manager, the TClientControl display
 * client, and the patch, update and process helpers. The constructor starts a RemoteDisplayServer
 * on a free loopback port, saves five static settings and points them at a temp folder, at that
 * server's port and at a free UDP port. Dispose releases each layout control's socket, restores
 * the settings, clears MainForm.CurrControllerInfo and stops the server. Layout controls are made
 * only through Layout, which records them for that release.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GalraNo.Remote;
using GalraNo.VariableManager;
using GalraNo.VgaCommincation;
using GalraNo.VideoOutput;
using RemoteDisplay;
using SignController;
using Xunit;
using static GalraNo.Tests.FormDriver;

namespace GalraNo.Tests
{
    /// <summary>
    /// The Tools menu's variable manager against the controller stand-in, the live-video layout and
    /// its display server (Remote/TClientControl) against stubs/RemoteDisplay on free ports, and the
    /// update, patch-file and process helpers. Settings files go to a temp folder.
    /// </summary>
    [Collection("TokenLibrarySettings")]
    public class RemoteTests : IDisposable
    {
        readonly RemoteDisplayServer display;
        readonly string folder;
        readonly string savedSchedule, savedAddress, savedUpdater;
        readonly int savedPort, savedListenPort;
        readonly List<UserControlLiveVideoSchedule> controls = new List<UserControlLiveVideoSchedule>();

        public RemoteTests()
        {
            TokenLibrary.TokenLibrarySettings.InitSettings();
            // The trailing slash matters, because later paths are joined to it by concatenation.
            folder = Path.Combine(Path.GetTempPath(), "remote-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            display = new RemoteDisplayServer(IPAddress.Loopback, 0, folder + "display");
            display.Start();
            savedSchedule = GalraNoSettings.VideoSpliterScheduleXML;
            savedUpdater = GalraNoSettings.UpdaterXML;
            savedAddress = GalraNoSettings.RemoteDisplayAddress;
            savedPort = GalraNoSettings.RemoteDisplayPort;
            savedListenPort = GalraNoSettings.RemoteDisplayListenPort;
            GalraNoSettings.VideoSpliterScheduleXML = folder + "VideoSpliterSchedule.xml";
            GalraNoSettings.UpdaterXML = folder + "Updater.xml";
            GalraNoSettings.RemoteDisplayAddress = "127.0.0.1";
            GalraNoSettings.RemoteDisplayPort = display.Port;
            // A second free port, found by FreeUdpPort, is given as the listen port for the
            // display side of the code under test.
            GalraNoSettings.RemoteDisplayListenPort = FreeUdpPort();
        }

        public void Dispose()
        {
            // Each layout control's socket is released before the display server stops, even after
            // a failed test.
            foreach (UserControlLiveVideoSchedule c in controls)
                c.ReleaseSocket();
            GalraNoSettings.VideoSpliterScheduleXML = savedSchedule;
            GalraNoSettings.UpdaterXML = savedUpdater;
            GalraNoSettings.RemoteDisplayAddress = savedAddress;
            GalraNoSettings.RemoteDisplayPort = savedPort;
            GalraNoSettings.RemoteDisplayListenPort = savedListenPort;
            // Only VariablesAreSentAndReadBack sets the current controller, but it is cleared
            // after every test.
            MainForm.CurrControllerInfo = null;
            display.Stop();
            Directory.Delete(folder, true);
        }

        static int FreeUdpPort()
        {
            // Binding to port 0 makes the system pick a free port, and the probe is closed on
            // return, leaving that port unused.
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        UserControlLiveVideoSchedule Layout()
        {
            // Every layout control is made here so that Dispose can release its socket.
            UserControlLiveVideoSchedule c = new UserControlLiveVideoSchedule();
            controls.Add(c);
            return c;
        }

        static string Status(UserControlLiveVideoSchedule c)
        {
            return ((Label)Field(c, "labelXStatus")).Text;
        }

        [Fact]
        public void VariablesAreSentAndReadBack()
        {
            using (SignControllerServer sign = new SignControllerServer(IPAddress.Loopback, 0, folder + "sign"))
            {
                sign.Start();
                MainForm.CurrControllerInfo = new ControllerInfo(1, "Sign", "127.0.0.1", sign.Port, new Point(0, 0), new Point(96, 48), ControllerInfo.ControllerStatus.Off, "", 100);
                UserControlVariableManager manager = new UserControlVariableManager();
                DataGridView grid = (DataGridView)Field(manager, "dataGridViewXVariables");
                string[] texts = { "Regular 3.19", "Diesel 3.89", "Open 24h" };
                foreach (string text in texts)
                {
                    // Each Add appends a row, and column 1 of the new last row holds that row's
                    // text.
                    Click(manager, "buttonXAdd_Click");
                    grid.Rows[grid.Rows.Count - 1].Cells[1].Value = text;
                }
                Click(manager, "buttonXSend_Click");
                // The three texts must land in the sign's variables 1 to 3, in row order.
                Assert.Equal(texts, new[] { sign.State.Variables[1], sign.State.Variables[2], sign.State.Variables[3] });

                // The grid is emptied first, so whatever GetVariables returns after Receive can
                // only have come from the sign, with IDs 1, 2 and 3 in order.
                grid.Rows.Clear();
                Click(manager, "buttonXReceive_Click");
                Assert.Equal(texts, manager.GetVariables().Select(v => v.Text).ToArray());
                Assert.Equal(new ushort[] { 1, 2, 3 }, manager.GetVariables().Select(v => v.ID).ToArray());
            }
        }

        [Fact]
        public void LayoutWithTwoSlotsIsSavedAndReopened()
        {
            UserControlLiveVideoSchedule c = Layout();
            DateTimePicker start = (DateTimePicker)Field(c, "dateTimePickerStart");
            DateTimePicker end = (DateTimePicker)Field(c, "dateTimePickerEnd");
            // The slots are added later one first (14:00-16:00, then 08:00-09:30), so the reopened
            // list shows that they come back ordered by start time.
            start.Value = DateTime.Today.AddHours(14); end.Value = DateTime.Today.AddHours(16);
            Click(c, "buttonXAdd_Click");
            start.Value = DateTime.Today.AddHours(8); end.Value = DateTime.Today.AddHours(9.5);
            Click(c, "buttonXAdd_Click");
            ((NumericUpDown)Field(c, "integerInputW")).Value = 640;
            ((NumericUpDown)Field(c, "integerInputH")).Value = 360;
            // Save writes the temp VideoSpliterSchedule.xml, and a new control loads that file, so
            // the slots and the 640 width must survive the round trip.
            Click(c, "buttonXSave_Click");

            UserControlLiveVideoSchedule reopened = Layout();
            ListView slots = (ListView)Field(reopened, "listViewSlots");
            Assert.Equal(new[] { "08:00-09:30", "14:00-16:00" },
                slots.Items.Cast<ListViewItem>().Select(i => i.Text + "-" + i.SubItems[1].Text).ToArray());
            Assert.Equal(640, ((NumericUpDown)Field(reopened, "integerInputW")).Value);
        }

        [Fact]
        public void LayoutDviAndRectangleReachTheDisplay()
        {
            UserControlLiveVideoSchedule c = Layout();
            ((ComboBox)Field(c, "comboBoxLayout")).SelectedIndex = (int)VideoLayoutSchedule.BroadCastLayoutType.LiveVideoFeed;
            Click(c, "buttonXSwitchLayout_Click");
            Assert.Equal(1, display.State.Layout);
            Assert.Contains("Layout Switched!", Status(c));

            ((NumericUpDown)Field(c, "integerInputDVI")).Value = 2;
            Click(c, "buttonXSwitchDVI_Click");
            Assert.Equal(2, display.State.DviOutput);

            ((NumericUpDown)Field(c, "integerInputX")).Value = 16;
            ((NumericUpDown)Field(c, "integerInputW")).Value = 640;
            ((NumericUpDown)Field(c, "integerInputH")).Value = 360;
            // Y is never set and stays 0, so the rectangle expected is 16, 0, 640, 360.
            Click(c, "buttonXSendRect_Click");
            Assert.Equal(new[] { 16, 0, 640, 360 }, new[] { display.State.X, display.State.Y, display.State.Width, display.State.Height });
        }

        [Fact]
        public void FileIsSentWithProgressAndItsCrc()
        {
            byte[] data = new byte[2000];
            // The fixed seed 7 gives the same 2000 bytes on every run.
            new Random(7).NextBytes(data);
            File.WriteAllBytes(folder + "clip.bin", data);
            UserControlLiveVideoSchedule c = Layout();
            Assert.True(c.SendFile(folder + "clip.bin"));
            Assert.Equal(RemoteDisplayServer.Crc32(data), display.State.ReceivedFiles["clip.bin"]);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(display.Folder, "clip.bin")));
        }

        [Fact]
        public void DisplayThatDoesNotAnswerTimesOut()
        {
            display.Silent = true;
            UserControlLiveVideoSchedule c = Layout();
            Click(c, "buttonXRefreshLayout_Click");
            Assert.Contains("Time Out", Status(c));
            Assert.Equal(0, display.State.Refreshes);
        }

        [Fact]
        public void SignInfoAndScoreBoardOptionsAreAnswered()
        {
            TClientControl client = new TClientControl();
            // Init takes the display's address and port plus a free local UDP port of its own, and
            // the finally block releases the client whatever fails.
            Assert.True(client.Init("127.0.0.1", display.Port, FreeUdpPort()));
            try
            {
                display.State.Layout = 1;
                // GetSignInfo returns before the answer arrives, so the loop polls until Responded
                // or Failure is set.
                client.GetSignInfo();
                while (!client.Responded && !client.Failure) System.Threading.Thread.Sleep(20);
                Assert.True(client.Responded);
                Assert.Equal(1, client.GetRxData().ReadByte());

                // A stream already read to its end still sends all of its bytes.
                MemoryStream options = new MemoryStream(new byte[] { 5, 6, 7 });
                options.Seek(0, SeekOrigin.End);
                client.SendScoreBoardOption(options);
                while (!client.Responded && !client.Failure) System.Threading.Thread.Sleep(20);
                Assert.Equal(new byte[] { 5, 6, 7 }, display.State.ScoreBoardOptions);
            }
            finally
            {
                client.Release();
            }
        }

        [Fact]
        public void PatchSideFileDescribesThePatch()
        {
            File.WriteAllBytes(folder + "SignPatch.exe", Encoding.ASCII.GetBytes("patch body"));
            // The side file is read back from SignPatch.ver next to the patch; it carries the file
            // version given here and a second Version argument.
            Assert.True(SignPatcher.PatchAssistFileMgr.SetFileInfoToFile(folder + "SignPatch.exe", new Version(3, 2, 240, 1), new Version(3, 0)));
            SignPatcher.MEProFileInfo info = SignPatcher.PatchAssistFileMgr.GetFileInfoFromAssistFile(folder + "SignPatch.ver");
            Assert.Equal(new Version(3, 2, 240, 1), info.FileVersion);
            // The stored info matches the unchanged body. Turning one letter (y to Y) with the
            // same version must fail the check, so the info also covers the content.
            Assert.True(SignPatcher.PatchAssistFileMgr.CheckFileAssistInfo(folder + "SignPatch.exe", info));
            File.WriteAllBytes(folder + "SignPatch.exe", Encoding.ASCII.GetBytes("patch bodY"));
            Assert.False(SignPatcher.PatchAssistFileMgr.CheckFileAssistInfo(folder + "SignPatch.exe", info));
        }

        [Fact]
        public void UpdateFlagIsKept()
        {
            GalraNo.Update.UpdateMgr mgr = new GalraNo.Update.UpdateMgr();
            mgr.isUpdate = false;
            // The flag is written to the temp Updater.xml set in the constructor, and a fresh
            // instance reads it back.
            Assert.True(mgr.WriteToXML());
            GalraNo.Update.UpdateMgr read = new GalraNo.Update.UpdateMgr();
            Assert.True(read.ReadFromXML());
            Assert.False(read.isUpdate);
        }

        [Fact]
        public void ProcessKeepAliveCountsDownWhileTheProgramRuns()
        {
            string script = folder + "run.sh";
            // The script runs for three seconds, and chmod makes it executable, which needs a
            // Unix-like host.
            File.WriteAllText(script, "#!/bin/sh\nsleep 3\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            // The current directory is taken here and put back in finally, so whatever Open leaves
            // as the current directory does not reach other tests.
            string cwd = Directory.GetCurrentDirectory();
            try
            {
                GalraNo.ProcessMgr.ProcessManager mgr = new GalraNo.ProcessMgr.ProcessManager(script, "run");
                Assert.True(mgr.Open());
                Assert.False(mgr.Alive);
                // Right after Open, while the script still runs, Alive must be false and
                // TimeToLive at least 2 below LIVE_INTERVAL.
                Assert.InRange(mgr.TimeToLive, 0, GalraNo.ProcessMgr.ProcessManager.LIVE_INTERVAL - 2);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void OverlappingSlotsAddedOnDifferentDaysMerge()
        {
            UserControlLiveVideoSchedule c = Layout();
            DateTimePicker start = (DateTimePicker)Field(c, "dateTimePickerStart");
            DateTimePicker end = (DateTimePicker)Field(c, "dateTimePickerEnd");
            // 10:00-12:00 today and 09:00-11:00 tomorrow overlap only by time of day, yet they
            // show as one slot, 09:00-12:00, so the date plays no part in the merge.
            start.Value = DateTime.Today.AddHours(10); end.Value = DateTime.Today.AddHours(12);
            Click(c, "buttonXAdd_Click");
            start.Value = DateTime.Today.AddDays(1).AddHours(9); end.Value = DateTime.Today.AddDays(1).AddHours(11);
            Click(c, "buttonXAdd_Click");
            ListView slots = (ListView)Field(c, "listViewSlots");
            Assert.Equal(new[] { "09:00-12:00" },
                slots.Items.Cast<ListViewItem>().Select(i => i.Text + "-" + i.SubItems[1].Text).ToArray());
            // The merged slot is also what gets saved, as a fresh control that reads the file
            // shows.
            Click(c, "buttonXSave_Click");
            slots = (ListView)Field(Layout(), "listViewSlots");
            Assert.Equal(new[] { "09:00-12:00" },
                slots.Items.Cast<ListViewItem>().Select(i => i.Text + "-" + i.SubItems[1].Text).ToArray());
        }
    }
}
