/*
 * Opens the real main window in-process against one sign whose schedules are saved in a temp
 * folder, and checks that the Schedule tab and the Timeline share edits with each other and with
 * the saved file. It also checks that Timeline rows draw and stack properly, and that an aborted
 * receive keeps the schedules. The constructor points the static GalraNoSettings.ControllerInfoXML
 * at a one-controller list whose port was free a moment earlier. Dispose undoes that. Each test
 * saves its schedules with SaveSchedules before it opens a window through Main.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GalraNo.Scheduler;
using GalraNo.VgaCommincation;
using Xunit;
using static GalraNo.Tests.FormDriver;

namespace GalraNo.Tests
{
    /// <summary>
    /// The schedule views of the main window as Program creates it: the Schedule tab and the
    /// Timeline kept in step, the Timeline's zooms, and Receive from Sign. One sign, whose
    /// controller is stopped; the sign list file is redirected to a temp folder.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        readonly string folder;
        readonly string savedXml;
        /// <summary>
        /// Goes into both the controller ID and its schedule file name, mainwindow-&lt;id&gt;.sav,
        /// which Dispose deletes through the reloaded list.
        /// </summary>
        readonly int id = new Random().Next(100000, 900000);
        /// <summary>
        /// Every window Main opens, so that Dispose can close them all.
        /// </summary>
        readonly List<Form> hosts = new List<Form>();

        public MainWindowTests()
        {
            TokenLibrary.TokenLibrarySettings.InitSettings();
            folder = Path.Combine(Path.GetTempPath(), "mainwindow-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A port nothing listens on: the sign's controller is stopped.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            // Port 0 lets the OS choose a free port, and reading it before Stop gives a port that
            // nothing holds afterwards.
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The setting is static, so Dispose puts it back for the tests that run later.
            savedXml = GalraNoSettings.ControllerInfoXML;
            GalraNoSettings.ControllerInfoXML = Path.Combine(folder, "Controllercfg.xml");
            // Writes exactly one Controller. Its SchedulePath is a bare file name and
            // ScheduleSynced is False.
            File.WriteAllText(GalraNoSettings.ControllerInfoXML,
                "<ControllerList><Controller ID=\"" + id + "\" Name=\"Main Street\" IP=\"127.0.0.1\" Port=\"" + port +
                "\" X=\"0\" Y=\"0\" W=\"96\" H=\"48\" Pass=\"\" FTPServer=\"\" FTPUsername=\"\" FTPPassword=\"\" FTPTargetDir=\"\" FTPSignName=\"\" PhoneNumber=\"\" Extension=\"\" Address=\"\" SchedulePath=\"" +
                "mainwindow-" + id + ".sav\" ScheduleSynced=\"False\"></Controller></ControllerList>");
        }

        public void Dispose()
        {
            foreach (Form host in hosts)
                host.Dispose();
            // Runs before the setting is restored, because SignSchedules reads the list through
            // ControllerInfoXML to find the schedule path.
            File.Delete(SignSchedules().SchedulePath);
            GalraNoSettings.ControllerInfoXML = savedXml;
            // Clears the static current sign so no later test sees this one.
            MainForm.CurrControllerInfo = null;
            Directory.Delete(folder, true);
        }

        static ControllerInfo SignSchedules()
        {
            // Loads a fresh manager from the list file, so the result shows what is saved rather
            // than what an open window holds.
            ControllerListManager manager = new ControllerListManager();
            manager.LoadControllerListDetail();
            return manager.FindFirstController().Info;
        }

        /// <summary>
        /// Saves the sign's schedules: continuous, each from start for the given hours.
        /// </summary>
        static void SaveSchedules(params (string name, DateTime start, int hours)[] schedules)
        {
            ControllerInfo sign = SignSchedules();
            foreach (var s in schedules)
            {
                Schedule sche = new Schedule(0);
                sche.scheName = s.name;
                sche.Continuous = true;
                sche.startDateTime = s.start;
                sche.endDateTime = s.start.AddHours(s.hours);
                // Appends to the schedules already loaded for the sign, so earlier saves are kept.
                sign.Schedule.ListSchedule.Add(sche);
            }
            // Writes the whole list back to the sign's SchedulePath.
            sign.SaveSchedule();
        }

        MainForm Main()
        {
            MainForm main = new MainForm();
            hosts.Add(main);
            main.Show();
            // Lets pending window messages run before a test reads or clicks controls.
            Application.DoEvents();
            return main;
        }

        static string[] ScheduleTabNames(MainForm main)
        {
            ListView list = (ListView)Field(Field(main, "scheManagerClassicView1"), "listViewExSche");
            // The second column holds the schedule name that the tests compare.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        static ItemControl Row(MainForm main, int row)
        {
            return (ItemControl)((ColumnPanel)Field(main, "columnPanel1")).getControlAtRow(row);
        }

        static void EditWith(Action<GroupEditForm> edit)
        {
            // Registers the handler before the click that opens the editor. It applies the edit,
            // then accepts, which saves it.
            WhenShown<GroupEditForm>(f => { edit(f); Click(f, "buttonXAccept_Click"); });
        }

        static void Rename(GroupEditForm f, string name)
        {
            ((Control)Field(f, "textBoxXSche")).Text = name;
        }

        [Fact]
        public void AnEditInEitherViewShowsInTheOtherAndAfterRestart()
        {
            SaveSchedules(("first", DateTime.Today, 1), ("second", DateTime.Today, 1));
            MainForm main = Main();
            TabControl tabs = (TabControl)Field(main, "tabControlMain");

            // Index 1 is the Timeline and index 0 is the Schedule tab.
            tabs.SelectedIndex = 1;
            EditWith(f => Rename(f, "Timeline edit"));
            // Double-clicking row 0's bar opens the editor for "first".
            Click(Row(main, 0), "pictureBox1_DoubleClick");
            tabs.SelectedIndex = 0;
            // The rename shows in the list, and the order stays the same.
            Assert.Equal(new[] { "Timeline edit", "second" }, ScheduleTabNames(main));

            ScheManagerClassicView schedules = (ScheManagerClassicView)Field(main, "scheManagerClassicView1");
            ListView list = (ListView)Field(schedules, "listViewExSche");
            list.Items[1].Selected = true;
            EditWith(f => Rename(f, "Schedule edit"));
            // Two presses within 200 ms are the list's double-click.
            System.Reflection.MethodInfo press = typeof(ScheManagerClassicView).GetMethod("listViewExSche_MouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            for (int i = 0; i < 2; i++)
                press.Invoke(schedules, new object[] { list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            tabs.SelectedIndex = 1;
            // The Timeline row picks up the rename made in the list.
            Assert.Equal("Schedule edit", Row(main, 1).m_scheData.scheName);
            // Accepting the Timeline's row unchanged keeps the other view's edit.
            EditWith(f => { });
            Click(Row(main, 1), "pictureBox1_DoubleClick");

            // A second, freshly created window shows both renames, so both were saved.
            Assert.Equal(new[] { "Timeline edit", "Schedule edit" }, ScheduleTabNames(Main()));
        }

        /// <summary>
        /// True when the row draws its schedule's bar inside its bar area.
        /// </summary>
        static bool BarShows(ItemControl row)
        {
            // The bitmap has the size of the row's bar area, and the row draws its own date range
            // into it.
            using (Bitmap b = new Bitmap(row.pictureBox1.Width, row.pictureBox1.Height))
            {
                using (Graphics g = Graphics.FromImage(b))
                    row.drawTimeLine(g, row.StartDate, row.EndDate);
                // Only the scanline at y = 5 is searched for a DarkRed pixel.
                return Enumerable.Range(0, b.Width).Any(x => b.GetPixel(x, 5).ToArgb() == Color.DarkRed.ToArgb());
            }
        }

        [Fact]
        public void EachZoomShowsItsWholeRangeAlsoAfterAResize()
        {
            // One schedule is at 18:00 today and one is six days ahead, so each falls under a
            // different zoom.
            SaveSchedules(("evening", DateTime.Today.AddHours(18), 1), ("day six", DateTime.Today.AddDays(6).AddHours(10), 2));
            MainForm main = Main();
            // The window's designed width, whatever the test screen cut it to.
            main.Width = 1575;
            ((TabControl)Field(main, "tabControlMain")).SelectedIndex = 1;
            // With the first zoom, the evening schedule's row draws its bar.
            Assert.True(BarShows(Row(main, 0)));

            ((ComboBox)Field(main, "comboBoxTimeMode")).SelectedIndex = 1;
            // Narrowing after the zoom change checks that the six-day row still reaches its bar
            // once the layout is redone.
            main.Width -= 200;
            Application.DoEvents();
            Assert.True(BarShows(Row(main, 1)));
        }

        [Fact]
        public void AfterATabChangeEachScheduleHasItsOwnLine()
        {
            SaveSchedules(("evening news", DateTime.Today, 1), ("day six", DateTime.Today, 1), ("morning news", DateTime.Today, 1));
            MainForm main = Main();
            ((TabControl)Field(main, "tabControlMain")).SelectedIndex = 1;
            Application.DoEvents();
            for (int i = 0; i < 3; i++)
            {
                // Every row starts at the left edge, and each row's top lies at or below the
                // previous row's bottom.
                Assert.Equal(0, Row(main, i).Left);
                if (i > 0)
                    Assert.True(Row(main, i).Top >= Row(main, i - 1).Bottom);
            }
        }

        [Fact]
        public void AnEditAfterARemovedRowIsSavedToItsOwnSchedule()
        {
            SaveSchedules(("first", DateTime.Today, 1), ("second", DateTime.Today, 1), ("third", DateTime.Today, 1));
            MainForm main = Main();
            ((TabControl)Field(main, "tabControlMain")).SelectedIndex = 1;
            ((ColumnPanel)Field(main, "columnPanel1")).removeRow(0);
            EditWith(f => Rename(f, "second edit"));
            Click(Row(main, 0), "pictureBox1_DoubleClick");
            // Reading back from disk shows that the edit landed on "second" and that "first" is
            // gone from the saved list.
            Assert.Equal(new[] { "second edit", "third" }, SignSchedules().Schedule.ListSchedule.Select(s => s.scheName).ToArray());
        }

        [Fact]
        public void AFailedReceiveLeavesTheSchedules()
        {
            SaveSchedules(("kept", DateTime.Today, 1));
            // What an earlier receive left: the sign's file with no schedules.
            string earlier = Path.Combine(GalraNoSettings.TemplateDirectory, "CURRSCHE");
            File.WriteAllBytes(earlier, new byte[20]);
            try
            {
                MainForm main = Main();
                // Set up before the menu click, so the receive dialog is aborted as soon as it
                // shows.
                WhenShown<FormReceiveFile>(f => Click(f, "buttonXAbort_Click"));
                Click(main, "receiveScheduleToolStripMenuItem_Click");
                // Both the window's copy and the saved file still hold the single "kept" schedule.
                Assert.Single(MainForm.CurrControllerInfo.Schedule.ListSchedule);
                Assert.Single(SignSchedules().Schedule.ListSchedule);
            }
            finally
            {
                // Removes the planted file even when an assertion fails, so it cannot affect later
                // tests.
                File.Delete(earlier);
            }
        }
    }
}
