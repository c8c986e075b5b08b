/*
 * Fills a flow panel with one thumbnail per .met file in a folder. Each thumbnail is built in a
 * temporary movie of FrameWidth by FrameHeight and shown at ThumbnailWidth by ThumbnailHeight. A
 * file that fails to load still gets a thumbnail, but with no frame. Clicking a thumbnail reports
 * its position in the panel, which follows the order Directory.GetFiles returned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// Thumbnails of the .met templates of a folder; clicking one reports its index.
    /// </summary>
    public partial class TemplatesView : UserControl
    {
        public delegate void OnFileNameClickedEventHandler(object sender, EventArgs e, int index);
        public event OnFileNameClickedEventHandler OnFileNameClicked;

        public int ThumbnailWidth = 128;
        public int ThumbnailHeight = 48;
        public int FrameWidth = 128;
        public int FrameHeight = 48;

        public TemplatesView()
        {
            InitializeComponent();
        }

        public void InitializeView(string dir)
        {
            pnlThumbnails.Controls.Clear();
            // A missing folder leaves the view empty, since the old thumbnails were already
            // removed.
            if (!Directory.Exists(dir)) return;
            foreach (string file in Directory.GetFiles(dir, "*.met"))
            {
                FrameWindowPanel fw = new FrameWindowPanel(ThumbnailWidth, ThumbnailHeight);
                fw.FileName = file;
                // The panel count before this thumbnail is added, giving 0-based numbers in file
                // order.
                fw.FrameNumber = pnlThumbnails.Controls.Count;
                try
                {
                    // Each template is read as the kind it was saved as: a frame template shows its
                    // frame, an object template its object on an empty frame, an effects template none.
                    MovieObject movie = new MovieObject(FrameWidth, FrameHeight);
                    switch (movie.GetTemplateType(file))
                    {
                        case MovieObject.TemplateTypes.Frame:
                            fw.frame = movie.ImportFrame(file);
                            break;
                        case MovieObject.TemplateTypes.Sprite:
                            // A fresh empty frame is added to the temporary movie to hold the
                            // imported sprite.
                            fw.frame = movie.GetFrame(movie.AddFrame(new FrameObject(movie)));
                            fw.frame.AddSprite(movie.ImportSprite(file, 0));
                            break;
                    }
                    fw.UpdateImage(true);
                }
                catch
                {
                    // Any failure while reading or drawing the file leaves the thumbnail in place
                    // without a frame.
                    fw.frame = null;
                }
                fw.BorderStyle = BorderStyle.FixedSingle;
                // The tooltip shows the file name without its folder.
                new ToolTip().SetToolTip(fw, Path.GetFileName(file));
                fw.OnFrameClicked += new FrameWindowPanel.OnFrameClickedEventHandler(fw_OnFrameClicked);
                pnlThumbnails.Controls.Add(fw);
            }
        }

        private void fw_OnFrameClicked(object sender, EventArgs e, int FrameNum)
        {
            if (OnFileNameClicked != null)
                OnFileNameClicked(this, e, pnlThumbnails.Controls.IndexOf((Control)sender));
        }
    }
}
