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
            GalraNo.VgaCommincation.ControllerListManager controllerListManager = new GalraNo.VgaCommincation.ControllerListManager();
            controllerListManager.LoadControllerListDetail();
            GalraNo.VgaCommincation.ControllerNode firstController = controllerListManager.FindFirstController();
            if (firstController != null)
                CurrControllerInfo = firstController.Info;
            GalraNo.VgaCommincation.CommunicationSettings commSettings = new GalraNo.VgaCommincation.CommunicationSettings();
            commSettings.ReadFromXML();
            GalraNo.VgaCommincation.ClientPackageMgr.MAX_PACKAGE_SIZE = commSettings.PackageSize;
            // The update flag is read at start.
            updateMgr.ReadFromXML();

            InitializeComponent();
            loadQuickMedia();
        }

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
