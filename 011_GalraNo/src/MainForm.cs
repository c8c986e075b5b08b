using System;
using System.Windows.Forms;

namespace GalraNo
{
    /// <summary>
    /// The main window: the sign list on the left, the schedule, timeline, quick media and media
    /// editor views on the right, and a menu to the dialogs.
    /// </summary>
    public partial class MainForm : DevComponents.DotNetBar.Office2007Form
    {
        private static GalraNo.VgaCommincation.ControllerInfo currControllerInfo;
        /// <summary>
        /// The sign every command and view works on, set by the sign list; setting it raises
        /// CurrentControllerChanged.
        /// </summary>
        public static GalraNo.VgaCommincation.ControllerInfo CurrControllerInfo
        {
            get { return currControllerInfo; }
            set
            {
                currControllerInfo = value;
                if (CurrentControllerChanged != null)
                    CurrentControllerChanged(null, EventArgs.Empty);
            }
        }
        public static event EventHandler CurrentControllerChanged;

        public MainForm()
        {
            InitializeComponent();
            // Schedules: the views follow the current sign; until the sign list picks one, the
            // first sign of Controllercfg.xml is the current one.
            CurrentControllerChanged += new EventHandler(MainForm_CurrentControllerChanged);
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            comboBoxTimeMode.SelectedIndex = 0;
            controllerListManager.LoadControllerListDetail();
            GalraNo.VgaCommincation.ControllerNode firstNode = controllerListManager.FindFirstController();
            if (firstNode != null)
                CurrControllerInfo = firstNode.Info;
            InitMediaEditorTab();
        }

        // The "Media Editor" tab hosts 004's editor; closing the window asks it to save.
        private ezMELibrary.UserControlME3 userControlME3;

        private void InitMediaEditorTab()
        {
            TabPage tabPageMediaEditor = new TabPage("Media Editor");
            tabPageMediaEditor.Name = "tabPageMediaEditor";
            this.userControlME3 = new ezMELibrary.UserControlME3();
            this.userControlME3.Dock = DockStyle.Fill;
            tabPageMediaEditor.Controls.Add(this.userControlME3);
            this.tabControlMain.TabPages.Add(tabPageMediaEditor);
            this.FormClosing += new FormClosingEventHandler(this.userControlME3.Form1_FormClosing);
            this.userControlME3.OnExportMovieLibrary += new ezMELibrary.UserControlME3.ExportMovieToLibraryHandler(userControlME3_OnExportMovieLibrary);
        }

        /// <summary>
        /// An exported movie joins the video library (the video lists read it when they open).
        /// </summary>
        private void userControlME3_OnExportMovieLibrary(string FileName)
        {
            GalraNo.Video.VideoContent video = GalraNo.Video.FFMpegVideoModule.GetBasicInfoFromVideo(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            if (video != null)
                new GalraNo.Video.DBVideoContentManager().AddVideo(video);
        }

        #region Schedules
        private GalraNo.VgaCommincation.ControllerListManager controllerListManager = new GalraNo.VgaCommincation.ControllerListManager();

        /// <summary>
        /// Both views are given the very collection of the current sign, which their saves write.
        /// </summary>
        private void MainForm_CurrentControllerChanged(object sender, EventArgs e)
        {
            if (CurrControllerInfo == null)
                return;
            scheManagerClassicView1.updateScheduleColleciton(CurrControllerInfo.Schedule);
            columnPanel1.updateScheduleList(CurrControllerInfo.Schedule);
            comboBoxTimeMode_SelectedIndexChanged(null, EventArgs.Empty);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            controllerListManager.SaveScheduleForAllControllers();
            GalraNo.EventLog.EventLogManager.Flush();
        }

        /// <summary>
        /// Zoom of the timeline: a day of 24 hours, a week, 40 days, or 12 months of 30 days.
        /// </summary>
        private void comboBoxTimeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int mode = Math.Max(0, comboBoxTimeMode.SelectedIndex);
            int[] cellWidths = { 40, 120, 24, 80 };
            int[] days = { 1, 7, 40, 360 };
            columnPanel1.setTimeMode(mode);
            columnPanel1.setCellWidth(cellWidths[mode]);
            columnPanel1.DrawTimeLine(DateTime.Today, DateTime.Today.AddDays(days[mode]));
        }

        private void columnPanel1_Resize(object sender, EventArgs e)
        {
            columnPanel1.setRowWidth(columnPanel1.Width);
        }

        private bool HaveCurrentSign()
        {
            if (CurrControllerInfo != null)
                return true;
            DevComponents.DotNetBar.MessageBoxEx.Show("No sign is selected.", "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void newScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HaveCurrentSign()) return;
            GalraNo.Scheduler.GroupEditForm ge = new GalraNo.Scheduler.GroupEditForm();
            if (ge.ShowDialog(this) == DialogResult.OK)
            {
                CurrControllerInfo.Schedule.ListSchedule.Add(ge.getSchedule());
                CurrControllerInfo.SaveSchedule();
                MainForm_CurrentControllerChanged(null, EventArgs.Empty);
            }
        }

        private void deleteScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HaveCurrentSign()) return;
            scheManagerClassicView1.DeleteSelectedItem();
            CurrControllerInfo.SaveSchedule();
            MainForm_CurrentControllerChanged(null, EventArgs.Empty);
        }

        private void sendScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HaveCurrentSign()) return;
            GalraNo.VgaCommincation.FormTransfer frmTransfer = new GalraNo.VgaCommincation.FormTransfer(CurrControllerInfo.IPAddr, CurrControllerInfo.Port);
            if (sender == sendAdditionalScheduleToolStripMenuItem)
                frmTransfer.SendAdditionalSchedule(CurrControllerInfo.Schedule);
            else
                frmTransfer.SendSchedule(CurrControllerInfo.Schedule);
            frmTransfer.ShowDialog(this);
            CurrControllerInfo.ScheduleSynced = frmTransfer.ScheduleStatus == GalraNo.VgaCommincation.VgaSignCommController.ScheduleSendStatus.Success;
        }

        private void sendToSeveralSignsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HaveCurrentSign()) return;
            GalraNo.VgaCommincation.FormSignPicker picker = new GalraNo.VgaCommincation.FormSignPicker();
            if (picker.ShowDialog(this) == DialogResult.OK && picker.SelectedControllers.Count > 0)
            {
                GalraNo.VgaCommincation.FormTransferForMultipleSign frmTransfer = new GalraNo.VgaCommincation.FormTransferForMultipleSign();
                frmTransfer.SendSchedule(picker.SelectedControllers, CurrControllerInfo.Schedule);
                frmTransfer.ShowDialog(this);
            }
        }

        private void receiveScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HaveCurrentSign()) return;
            string path = System.IO.Path.Combine(GalraNoSettings.TemplateDirectory, "CURRSCHE");
            GalraNo.VgaCommincation.FormReceiveFile frmReceive = new GalraNo.VgaCommincation.FormReceiveFile(CurrControllerInfo.IPAddr, CurrControllerInfo.Port);
            frmReceive.ReceiveScheduleFile(path);
            frmReceive.ShowDialog(this);
            // The sign's schedule replaces the current one only when the file came and reads.
            GalraNo.Scheduler.ScheduleCollection received = new GalraNo.Scheduler.ScheduleCollection("");
            if (received.fromSignEndScheduleFile(path))
            {
                CurrControllerInfo.Schedule.ListSchedule.Clear();
                CurrControllerInfo.Schedule.ListSchedule.AddRange(received.ListSchedule);
                CurrControllerInfo.SaveSchedule();
                MainForm_CurrentControllerChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Publishes the current sign's schedule to its FTP site: the content files and the control
        /// file first, then the file list, so the list names only files that are there.
        /// </summary>
        private void publishByFTPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!HaveCurrentSign()) return;
            GalraNo.FTP.FTPFileListGenerator generator = new GalraNo.FTP.FTPFileListGenerator(CurrControllerInfo.FTPServer,
                CurrControllerInfo.FTPUsername, CurrControllerInfo.FTPPassword, CurrControllerInfo.FTPSignName, CurrControllerInfo.FTPTargetDir);
            GalraNo.FTP.FileListGen.RemoteFileList fileList = generator.GenerateContentFiles(CurrControllerInfo.Schedule);
            bool published = true;
            foreach (GalraNo.FTP.FileListGen.FtpRemoteFile file in fileList.FileList)
                published = generator.SendFile(file) && published;
            published = published && generator.SendFileList(fileList);
            if (published)
                DevComponents.DotNetBar.MessageBoxEx.Show("The schedule is published to " + generator.FTPSite + ".", "Publish by FTP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                DevComponents.DotNetBar.MessageBoxEx.Show("Publishing to " + generator.FTPSite + " failed.", "Publish by FTP", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void gpcTemplatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (GalraNo.GPC.FormGPCLoad frmGPCLoad = new GalraNo.GPC.FormGPCLoad())
                frmGPCLoad.ShowDialog(this);
        }
        #endregion

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
