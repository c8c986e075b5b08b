/*
 * Loads a still picture for cropping or, in video mode, turns a clip into frames as soon as the
 * form loads. In still mode, a mouse press sets an anchor, a left-button drag grows a crop
 * rectangle kept in picture pixels, and Paint maps it back onto the box; GetImage cuts the picture
 * once the dialog has closed with OK. In video mode, Load sets DialogResult itself, so a caller
 * reads mbm only after an OK result. FileName, and for video the frame size and both resize
 * options, must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// Import of a picture or a video for a frame. Still mode shows the picture and lets a
    /// rectangle be dragged to crop it (GetImage; null when cancelled). Video mode converts the
    /// clip into MyBitmaps frames through DirectShow (FilterGraphObject); mbm stays null when
    /// the clip cannot be read.
    /// </summary>
    public partial class ImportVideo : Form
    {
        public string FileName = "";
        public int FrameWidth = 0;
        public int FrameHeight = 0;
        public ResizeOption resizeIfBigger;
        public ResizeOption resizeIfSmaller;
        public bool DlgVideoMode = false;
        public MyBitmaps mbm = null;

        private Bitmap picture = null;
        private Point dragStart;
        private Rectangle crop = Rectangle.Empty;

        public ImportVideo()
        {
            InitializeComponent();
        }

        private void ImportVideo_Load(object sender, EventArgs e)
        {
            if (DlgVideoMode)
            {
                label1.Text = FileName;
                ImportClip();
                this.DialogResult = mbm != null ? DialogResult.OK : DialogResult.Cancel;
                return;
            }
            // Copying into a new Bitmap lets the file-loaded one be disposed at once, since GDI+
            // keeps a loaded image's file open while the image lives.
            using (Bitmap bm = new Bitmap(FileName))
                picture = new Bitmap(bm);
            pictureBox1.Image = picture;
        }

        /// <summary>
        /// Grabs every frame of the clip at the frame size the resize options give.
        /// </summary>
        private void ImportClip()
        {
            FilterGraphObject graph = new FilterGraphObject(FileName, 0);
            if (graph.SetupGraph())
            {
                int vw = graph.VideoWidth, vh = graph.VideoHeight;
                // Example: a 320x240 clip into a 128x48 frame exceeds it, so resizeIfBigger
                // applies; s = min(0.4, 0.2) = 0.2, and Zoom draws 64x48.
                ResizeOption opt = (vw > FrameWidth || vh > FrameHeight) ? resizeIfBigger : resizeIfSmaller;
                float s = Math.Min((float)FrameWidth / vw, (float)FrameHeight / vh);
                if (opt == ResizeOption.Stretch)
                    graph.SetDestinationRectangle(0, 0, FrameWidth, FrameHeight);
                else if (opt == ResizeOption.Zoom)
                    graph.SetDestinationRectangle(0, 0, (float)Math.Round(vw * s), (float)Math.Round(vh * s));
                graph.CaptureFrames = true;
                // mbm is set only when the import succeeds with at least one frame; otherwise it
                // stays null, and Load turns that into Cancel.
                if (graph.ImportFile() && graph.Bitmaps != null && graph.Bitmaps.FrameCount > 0)
                {
                    mbm = graph.Bitmaps;
                    mbm.Duration = graph.Duration;
                }
            }
            // Close and Dispose run whether or not SetupGraph succeeded.
            graph.Close();
            graph.Dispose();
        }

        /// <summary>
        /// The picture cut to the dragged rectangle (all of it without one); null when cancelled.
        /// </summary>
        public Image GetImage()
        {
            if (this.DialogResult != DialogResult.OK || picture == null) return null;
            // A crop of 1 pixel or less in either direction counts as no crop. Intersecting clips
            // a drag that ran past the picture, since ToPicture can return points outside it.
            Rectangle r = crop.Width > 1 && crop.Height > 1 ? Rectangle.Intersect(crop, new Rectangle(Point.Empty, picture.Size)) : new Rectangle(Point.Empty, picture.Size);
            return picture.Clone(r, picture.PixelFormat);
        }

        private Point ToPicture(Point p)
        {
            // Inverts the Zoom layout. Example: a 320x240 box showing a 640x240 picture gives s =
            // 0.5, ox = 0 and oy = 60, so a click at (100,100) maps to (200,80).
            float s = Math.Min((float)pictureBox1.Width / picture.Width, (float)pictureBox1.Height / picture.Height);
            float ox = (pictureBox1.Width - picture.Width * s) / 2, oy = (pictureBox1.Height - picture.Height * s) / 2;
            return new Point((int)((p.X - ox) / s), (int)((p.Y - oy) / s));
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (picture == null) return;
            dragStart = ToPicture(e.Location);
            // A press clears any earlier crop, so a click without a drag yields the whole picture.
            crop = Rectangle.Empty;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (picture == null || e.Button != MouseButtons.Left) return;
            Point p = ToPicture(e.Location);
            // Taking the min and max of both points gives a proper rectangle for drags in any
            // direction.
            crop = Rectangle.FromLTRB(Math.Min(p.X, dragStart.X), Math.Min(p.Y, dragStart.Y), Math.Max(p.X, dragStart.X), Math.Max(p.Y, dragStart.Y));
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (picture == null || crop.IsEmpty) return;
            float s = Math.Min((float)pictureBox1.Width / picture.Width, (float)pictureBox1.Height / picture.Height);
            float ox = (pictureBox1.Width - picture.Width * s) / 2, oy = (pictureBox1.Height - picture.Height * s) / 2;
            e.Graphics.DrawRectangle(Pens.Red, ox + crop.X * s, oy + crop.Y * s, crop.Width * s, crop.Height * s);
        }
    }
}
