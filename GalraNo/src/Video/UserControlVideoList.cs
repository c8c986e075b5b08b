using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GalraNo.EventLog;
using GalraNo.Utilities;

namespace GalraNo.Video
{
    /// <summary>
    /// Grid of the video library (DBVideoContentManager): check box, thumbnail, name, duration and
    /// size, each row carrying its VideoContent in Row.Tag. Import probes a file with ffmpeg and
    /// stores it; Delete removes the checked rows from the library.
    /// </summary>
    public partial class UserControlVideoList : UserControl
    {
        private DBVideoContentManager videoMgr;

        public UserControlVideoList()
        {
            InitializeComponent();
            videoMgr = new DBVideoContentManager();
            RenewDataGrid();
        }

        public void RenewDataGrid()
        {
            dataGridViewXVideo.Rows.Clear();
            foreach (VideoContent video in videoMgr.getAllVideoContents())
            {
                int index = dataGridViewXVideo.Rows.Add();
                dataGridViewXVideo.Rows[index].Tag = video;
                // Cell order follows Columns.AddRange: check box, image, name, duration, size.
                dataGridViewXVideo.Rows[index].Cells[1].Value = video.Image;
                dataGridViewXVideo.Rows[index].Cells[2].Value = video.Name;
                dataGridViewXVideo.Rows[index].Cells[3].Value = TimeSpan.FromSeconds(video.Duration).ToString();
                dataGridViewXVideo.Rows[index].Cells[4].Value = (video.VideoSize / 1024) + " KB";
            }
        }

        /// <summary>
        /// Probes the file and adds it to the library. A file ffmpeg cannot read as a video is
        /// refused with a message and returns false.
        /// </summary>
        public bool ImportVideo(string file)
        {
            VideoContent video = FFMpegVideoModule.GetBasicInfoFromVideo(file);
            if (video == null)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Not a supported video file: " + Path.GetFileName(file),
                    "Import Video", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool result = videoMgr.AddVideo(video);
            RenewDataGrid();
            return result;
        }

        /// <summary>
        /// Removes the checked rows from the library (not the files themselves).
        /// </summary>
        public void DeleteCheckedVideos()
        {
            foreach (VideoContent video in GetCurrentSelectedVideos())
                videoMgr.deleteVideoContentByID(video.ID);
            RenewDataGrid();
        }

        /// <summary>
        /// Reading the selection also clears it, as in the token list.
        /// </summary>
        public List<VideoContent> GetCurrentSelectedVideos()
        {
            return GalraNoUtilities.TakeCheckedRows<VideoContent>(dataGridViewXVideo);
        }

        private void buttonXImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openVideoFileDlg = new OpenFileDialog();
            openVideoFileDlg.Filter = "Videos (*.avi)|*.avi|All files|*.*";
            if (openVideoFileDlg.ShowDialog() == DialogResult.OK)
                ImportVideo(openVideoFileDlg.FileName);
        }

        private void buttonXDelete_Click(object sender, EventArgs e)
        {
            DeleteCheckedVideos();
        }
    }
}
