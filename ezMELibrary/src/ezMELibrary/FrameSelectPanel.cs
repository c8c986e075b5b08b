/*
 * Keeps a vertical strip of FrameWindowPanel thumbnails in step with a MovieObject. Setting Movie
 * rebuilds the whole strip, and AddFrameAt and DeleteFrame insert or remove one thumbnail and then
 * renumber them all. A thumbnail's child index in the panel is its 0-based frame index, and its
 * FrameNumber is that index plus one. Clicks on a thumbnail are passed on with this control as the
 * sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// The strip of frame thumbnails beside the frame editor: one FrameWindowPanel per frame of
    /// the movie, in movie order. Clicks report the 1-based frame number.
    /// </summary>
    public partial class FrameSelectPanel : UserControl
    {
        public delegate void OnFrameClickedEventHandler(object sender, EventArgs e, int FrameNum);
        public delegate void OnFrameDoubleClickedEventHandler(object sender, EventArgs e, int FrameNum);
        public event OnFrameClickedEventHandler OnFrameClicked;
        public event OnFrameDoubleClickedEventHandler OnFrameDoubleClicked;

        public int TumbnailWidth = 100;
        public PixelConfig pixConfig = PixelConfig.RGB;

        private MovieObject movie = null;
        /// <summary>
        /// A 0-based child index; -1 matches no thumbnail, so none is highlighted.
        /// </summary>
        private int selectedFrame = -1;

        public FrameSelectPanel()
        {
            InitializeComponent();
        }

        public MovieObject Movie
        {
            get { return movie; }
            set { movie = value; InitializePanel(); }
        }

        public int SelectedFrame
        {
            get { return selectedFrame; }
            set
            {
                selectedFrame = value;
                // Also clears the highlight on every other thumbnail; a value past the last child
                // leaves all of them unselected.
                for (int i = 0; i < panel.Controls.Count; i++)
                    ((FrameWindowPanel)panel.Controls[i]).Selected = (i == selectedFrame);
            }
        }

        /// <summary>
        /// Rebuilds one thumbnail per frame of the movie.
        /// </summary>
        public void InitializePanel()
        {
            panel.Controls.Clear();
            if (movie == null) return;
            for (int i = 0; i < movie.FrameCount; i++)
                AddFrameAt(movie.GetFrame(i), i);
            // Reapplies the stored selection, because Clear dropped the old thumbnails along with
            // their highlight.
            SelectedFrame = selectedFrame;
        }

        public void AddFrameAt(FrameObject frm, int index)
        {
            if (frm == null) return;
            int w = TumbnailWidth;
            // Keeps the frame's aspect ratio at the fixed thumbnail width, using integer division:
            // a 128x32 frame gives 100*32/128 = 25. The two Max calls guard against a zero width
            // and a zero result.
            int h = Math.Max(1, TumbnailWidth * frm.GetHeight() / Math.Max(1, frm.GetWidth()));
            FrameWindowPanel fw = new FrameWindowPanel(w, h);
            fw.frame = frm;
            fw.pixConfig = pixConfig;
            fw.OnFrameClicked += new FrameWindowPanel.OnFrameClickedEventHandler(fw_OnFrameClicked);
            fw.OnFrameDoubleClicked += new FrameWindowPanel.OnFrameDoubleClickedEventHandler(fw_OnFrameDoubleClicked);
            panel.Controls.Add(fw);
            // An out-of-range index, -1 included, leaves the new thumbnail last, where Add put it.
            if (index < 0 || index > panel.Controls.Count - 1) index = panel.Controls.Count - 1;
            panel.Controls.SetChildIndex(fw, index);
            // Runs after every insert so that each FrameNumber matches the new order.
            Renumber();
            fw.UpdateImage(true);
        }

        public void DeleteFrame(int index)
        {
            if (index < 0 || index >= panel.Controls.Count) return;
            panel.Controls.RemoveAt(index);
            // Renumbers so the thumbnails after the removed one move down by one.
            Renumber();
        }

        public void UpdateImage(int index)
        {
            if (index < 0 || index >= panel.Controls.Count) return;
            ((FrameWindowPanel)panel.Controls[index]).UpdateImage(true);
        }

        public void UpdateAllImages()
        {
            for (int i = 0; i < panel.Controls.Count; i++)
                UpdateImage(i);
        }

        private void Renumber()
        {
            for (int i = 0; i < panel.Controls.Count; i++)
                ((FrameWindowPanel)panel.Controls[i]).FrameNumber = i + 1;
        }

        /// <summary>
        /// Passes this control as the sender, so handlers see the strip rather than the single
        /// thumbnail.
        /// </summary>
        private void fw_OnFrameClicked(object sender, EventArgs e, int FrameNum)
        {
            if (OnFrameClicked != null) OnFrameClicked(this, e, FrameNum);
        }

        private void fw_OnFrameDoubleClicked(object sender, EventArgs e, int FrameNum)
        {
            if (OnFrameDoubleClicked != null) OnFrameDoubleClicked(this, e, FrameNum);
        }
    }
}
