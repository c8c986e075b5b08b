/*
 * Shows a thumbnail image with a two-pixel frame: an outer line that is blue when unselected and
 * red when selected, and a white line just inside it. SetImage draws the unselected frame into the
 * given bitmap and shows it. The Selected setter copies the current image, draws the matching
 * frame on the copy, disposes the old image and swaps the copy in.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ezMELibrary
{
    /// <summary>
    /// A Class to manage individual thumbnail window settings and border color.
    /// </summary>
    public class ThumbnailWindow : PictureBox
    {
        public int Index = 0;

        private bool selected = false;
        private Color UnselectedBorderColor = Color.CornflowerBlue;
        private Color SelectedBorderColor = Color.Red;

        /// <summary>
        /// Get/Set Selected property.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                if (selected)
                    this.SelectedBorder();
                else
                    this.UnselectBorder();
            }
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public ThumbnailWindow()
        {
            // Lets the picture box take focus, which a plain PictureBox does not.
            SetStyle(ControlStyles.Selectable, true);
        }

        private void DrawThumbnailBorders(Bitmap bmp, Color color)
        {
            Graphics g = Graphics.FromImage(bmp);
            Pen p = new Pen(color);

            // For a 100x80 bitmap the outer line runs along x 0 and 99 and y 0 and 79, and the
            // white line sits one pixel inside it, along x 1 and 98 and y 1 and 78.
            g.DrawRectangle(p, 0, 0, bmp.Width - 1, bmp.Height - 1);
            g.DrawRectangle(Pens.White, 1, 1, bmp.Width - 2 - 1, bmp.Height - 2 - 1);

            g.Dispose();
            p.Dispose();
        }   //DrawThumbnailBorders.

        private void SelectedBorder()
        {
            // With no image the selection flag still changes, but no border is drawn.
            if (this.Image == null) return;
            Bitmap b = new Bitmap(this.Image);
            this.DrawThumbnailBorders(b, SelectedBorderColor);
            this.Image.Dispose();
            this.Image = (Image)b;
        }   //SelectedBorder.

        private void UnselectBorder()
        {
            if (this.Image == null) return;
            Bitmap b = new Bitmap(this.Image);
            this.DrawThumbnailBorders(b, UnselectedBorderColor);
            this.Image.Dispose();
            this.Image = (Image)b;
        }   //UnselectBorder.

        /// <summary>
        /// Set the window bitmap.
        /// </summary>
        /// <param name="bmp"></param>
        public bool SetImage(Bitmap bmp)
        {
            if (bmp == null) return false;
            // The border is drawn into the caller's bitmap itself, so that bitmap is changed
            // before it is shown.
            DrawThumbnailBorders(bmp, UnselectedBorderColor);
            this.Image = (Image)bmp;
            return true;
        }
    }
}
