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
            // The first sign is current before the sign list is built, and the saved package
            // size is in use before any command runs.
            GalraNo.VgaCommincation.ControllerListManager firstControllerList = new GalraNo.VgaCommincation.ControllerListManager();
            firstControllerList.LoadControllerListDetail();
            GalraNo.VgaCommincation.ControllerNode firstController = firstControllerList.FindFirstController();
            if (firstController != null)
                CurrControllerInfo = firstController.Info;
            GalraNo.VgaCommincation.CommunicationSettings commSettings = new GalraNo.VgaCommincation.CommunicationSettings();
            commSettings.ReadFromXML();
            GalraNo.VgaCommincation.ClientPackageMgr.MAX_PACKAGE_SIZE = commSettings.PackageSize;
            // The update flag is read at start.
            updateMgr.ReadFromXML();

            InitializeComponent();
            loadQuickMedia();
            // Schedules: the views follow the current sign, which the sign list picked while it
            // was built; the schedules are saved through the sign list's own controllers.
            CurrentControllerChanged += new EventHandler(MainForm_CurrentControllerChanged);
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            comboBoxTimeMode.SelectedIndex = 0;
            controllerListManager = userControlSignCommView.ControllerManager;
            MainForm_CurrentControllerChanged(null, EventArgs.Empty);
            InitMediaEditorTab();
        }

        /// <summary>
        /// Centred on a screen narrower than the window, the window is cut to the screen, so its
        /// menus and the sign view on the left stay on it.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Bounds = System.Drawing.Rectangle.Intersect(Bounds, Screen.FromControl(this).WorkingArea);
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
        private GalraNo.VgaCommincation.ControllerListManager controllerListManager;

        /// <summary>
        /// Both views are given the very collection of the current sign, which their saves write.
        /// They are filled again whenever the user turns to another tab, so an edit made in one
        /// view shows in the other and no stale row is edited.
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
        /// Zoom of the timeline: a day of 24 hours, a week, 40 days, or 12 months of 30 days, its
        /// cells sized so the whole range fits into a row's bar.
        /// </summary>
        private void comboBoxTimeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int mode = Math.Max(0, comboBoxTimeMode.SelectedIndex);
            int[] cells = { 24, 7, 40, 12 };
            int[] days = { 1, 7, 40, 360 };
            columnPanel1.setTimeMode(mode);
            if (columnPanel1.Controls.Count > 0)
                columnPanel1.setCellWidth(((GalraNo.Scheduler.ItemControl)columnPanel1.getControlAtRow(0)).pictureBox1.Width / cells[mode]);
            columnPanel1.DrawTimeLine(DateTime.Today, DateTime.Today.AddDays(days[mode]));
        }

        private void columnPanel1_Resize(object sender, EventArgs e)
        {
            columnPanel1.setRowWidth(columnPanel1.Width);
            comboBoxTimeMode_SelectedIndexChanged(null, EventArgs.Empty);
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
            // The sign's schedule replaces the current one only when this receive brought the file
            // (the dialog closes with OK once all is downloaded) and it reads.
            GalraNo.Scheduler.ScheduleCollection received = new GalraNo.Scheduler.ScheduleCollection("");
            if (frmReceive.ShowDialog(this) == DialogResult.OK && received.fromSignEndScheduleFile(path))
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

        #region Quick Media

        /// <summary>
        /// The tiles of the Quick Media tab, each kept in QuickMedia\item<n>.qmi by its place.
        /// </summary>
        private const int QuickMediaCount = 12;

        private string quickMediaFile(int index)
        {
            return GalraNoSettings.QuickMediaDirectory + "item" + index + ".qmi";
        }

        private void loadQuickMedia()
        {
            for (int i = 0; i < QuickMediaCount; i++)
            {
                GalraNo.HotKeySender.UserControlQuickMediaItem item = new GalraNo.HotKeySender.UserControlQuickMediaItem();
                if (System.IO.File.Exists(quickMediaFile(i)))
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(quickMediaFile(i), System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        item.fromStream(fs);
                }
                item.AllowDrop = true;
                item.itemModified += new GalraNo.HotKeySender.MediaItemModifiedEventHandler(quickMediaItem_itemModified);
                item.DragEnter += new DragEventHandler(quickMediaItem_DragEnter);
                item.DragDrop += new DragEventHandler(quickMediaItem_DragDrop);
                flowLayoutPanelQuickMedia.Controls.Add(item);
            }
        }

        private void saveQuickMedia(GalraNo.HotKeySender.UserControlQuickMediaItem item)
        {
            int index = flowLayoutPanelQuickMedia.Controls.GetChildIndex(item);
            using (System.IO.FileStream fs = new System.IO.FileStream(quickMediaFile(index), System.IO.FileMode.Create, System.IO.FileAccess.Write))
                item.toStream(fs);
        }

        private void quickMediaItem_itemModified(object sender, EventArgs e)
        {
            saveQuickMedia((GalraNo.HotKeySender.UserControlQuickMediaItem)sender);
        }

        private void quickMediaItem_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.Serializable) is GalraNo.HotKeySender.UserControlQuickMediaItem)
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// A tile dropped on another takes its place; every tile is saved at its new place.
        /// </summary>
        private void quickMediaItem_DragDrop(object sender, DragEventArgs e)
        {
            GalraNo.HotKeySender.UserControlQuickMediaItem item = e.Data.GetData(DataFormats.Serializable) as GalraNo.HotKeySender.UserControlQuickMediaItem;
            if (item == null || item == sender)
                return;
            flowLayoutPanelQuickMedia.Controls.SetChildIndex(item, flowLayoutPanelQuickMedia.Controls.GetChildIndex((Control)sender));
            foreach (GalraNo.HotKeySender.UserControlQuickMediaItem tile in flowLayoutPanelQuickMedia.Controls)
                saveQuickMedia(tile);
        }

        #endregion

        #region Tools menu

        private GalraNo.Update.UpdateMgr updateMgr = new GalraNo.Update.UpdateMgr();

        private void variableManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new GalraNo.VariableManager.FormVariableManager().ShowDialog();
        }

        private void liveVideoScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new GalraNo.VideoOutput.FormLiveVideoSchedule().ShowDialog();
        }

        #endregion

        #region Sign menu

        private void newSignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userControlSignCommView.AddNewSign();
        }

        private void deleteSignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userControlSignCommView.DeleteSign();
        }

        private void newGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userControlSignCommView.AddGroup();
        }

        private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userControlSignCommView.DeleteGroup();
        }

        private void loadSignListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userControlSignCommView.ReloadControllerList();
        }

        private void saveSignListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userControlSignCommView.saveControllerList();
        }

        private void signSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrControllerInfo == null)
                return;
            // The dialog edits the current sign in place; OK saves the list and shows the edits.
            GalraNo.VgaCommincation.FormSignCommSettings formSignCommSettings = new GalraNo.VgaCommincation.FormSignCommSettings(CurrControllerInfo);
            if (formSignCommSettings.ShowDialog() == DialogResult.OK)
            {
                userControlSignCommView.saveControllerList();
                userControlSignCommView.ReloadControllerList();
            }
        }

        private void packageSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new GalraNo.VgaCommincation.FormPkgSize().ShowDialog();
        }

        #endregion
    }
}
