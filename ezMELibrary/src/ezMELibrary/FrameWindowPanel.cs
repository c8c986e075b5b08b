/*
 * Shows one frame as a stretched thumbnail and reports mouse-down and double-click with its
 * FrameNumber, which the owning list assigns. UpdateImage renders the frame and scales it into a
 * new bitmap the size of the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// One frame thumbnail of the frames list and the templates view: the frame's static picture
    /// at the thumbnail size, bordered by ThumbnailWindow. Clicks report the 1-based frame number.
    /// </summary>
    public class FrameWindowPanel : ThumbnailWindow
    {
        public delegate void OnFrameClickedEventHandler(object sender, EventArgs e, int FrameNum);
        public delegate void OnFrameDoubleClickedEventHandler(object sender, EventArgs e, int FrameNum);
        public event OnFrameClickedEventHandler OnFrameClicked;
        public event OnFrameDoubleClickedEventHandler OnFrameDoubleClicked;

        public FrameObject frame = null;
        public int FrameNumber = 0;
        public PixelConfig pixConfig = PixelConfig.RGB;
        public string FileName = "";

        public FrameWindowPanel(int w, int h)
        {
            this.Width = Math.Max(1, w);
            this.Height = Math.Max(1, h);
            this.SizeMode = PictureBoxSizeMode.StretchImage;
            this.MouseDown += new MouseEventHandler(FrameWindowPanel_MouseDown);
            this.DoubleClick += new EventHandler(FrameWindowPanel_DoubleClick);
        }

        /// <summary>
        /// Renders the frame again (rebuilding text bitmaps when redraw is set) into the thumbnail.
        /// </summary>
        public void UpdateImage(bool redraw)
        {
            if (frame == null) return;
            // Resets the display bitmap to the frame's current size before each render.
            frame.SetWidthHeight(frame.GetWidth(), frame.GetHeight());
            frame.RenderStaticFrame(redraw);
            Bitmap src = frame.DisplayBitmap.GetBitmap();
            Bitmap bm = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bm);
            // Nearest-neighbor scaling copies whole source pixels instead of blending neighbouring
            // ones.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.DrawImage(src, 0, 0, this.Width, this.Height);
            g.Dispose();
            Image old = this.Image;
            this.SetImage(bm);
            // Reassigned only when already true, after the new image is set, so the selected state
            // is applied again.
            if (Selected) Selected = true;
            // The old image is disposed after the swap, and only if the control now holds a
            // different one.
            if (old != null && old != this.Image) old.Dispose();
        }

        private void FrameWindowPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // FrameNumber is sent as stored, so it is 0 until the owner numbers this thumbnail.
            this.Focus();
            if (OnFrameClicked != null)
                OnFrameClicked(this, e, FrameNumber);
        }

        private void FrameWindowPanel_DoubleClick(object sender, EventArgs e)
        {
            if (OnFrameDoubleClicked != null)
                OnFrameDoubleClicked(this, e, FrameNumber);
        }
    }
}
