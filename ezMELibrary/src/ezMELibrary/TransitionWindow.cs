/*
 * A picture box that draws a preview of one transition style: a JPicShow effect between a navy and
 * an orange bitmap at some progress, the style's name below it, and a border that is red when
 * Selected. Each change of style, selection, size or progress redraws the whole image and disposes
 * the previous one. A window whose AllowDrop is turned off is a drag source for its style as an
 * int. A window that keeps AllowDrop true accepts such an int and reports it through
 * OnTransitionChanged with its FrameNumber.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// A small preview of one transition style. Gallery windows are drag sources of their style;
    /// a frame's window takes a dropped style and reports it through OnTransitionChanged.
    /// </summary>
    public class TransitionWindow : PictureBox
    {
        public delegate void OnTransitionClickedEventHandler(object sender, EventArgs e, int Index, int Style);
        public delegate void OnTransitionChangedEventHandler(object sender, EventArgs e, int Index, int Style);
        public delegate void OnTransitionDoubleClickedEventHandler(object sender, EventArgs e, int Style);
        public event OnTransitionClickedEventHandler OnTransitionClicked;
        public event OnTransitionChangedEventHandler OnTransitionChanged;
        public event OnTransitionDoubleClickedEventHandler OnTransitionDoubleClicked;

        /// <summary>
        /// Passed with the click and change events so the host can tell which window fired.
        /// </summary>
        public int FrameNumber = 0;

        private int transitionStyle = 0;
        private bool selected = false;
        private float progress = 0;
        /// <summary>
        /// Preview size, matching the two 64 by 48 bitmaps set in the constructor.
        /// </summary>
        private JPicShow picShow = new JPicShow(64, 48);
        private Transitions transitions = new Transitions();
        private Timer animTimer = new Timer();

        public TransitionWindow()
        {
            this.Width = 72;
            this.Height = 72;
            // Windows start as drop targets; turning this off makes one a drag source instead.
            this.AllowDrop = true;
            JBitmap a = new JBitmap(); a.SetWidthHeight(64, 48); a.Clear(Color.Navy);
            JBitmap b = new JBitmap(); b.SetWidthHeight(64, 48); b.Clear(Color.Orange);
            picShow.SetBgBitmap(a);
            picShow.SetFgBitmap(b);
            animTimer.Interval = 100;
            animTimer.Tick += new EventHandler(animTimer_Tick);
            this.MouseDown += new MouseEventHandler(TransitionWindow_MouseDown);
            this.DoubleClick += new EventHandler(TransitionWindow_DoubleClick);
            this.DragEnter += new DragEventHandler(TransitionWindow_DragEnter);
            this.DragDrop += new DragEventHandler(TransitionWindow_DragDrop);
            // The still preview is drawn at progress 60.
            ShowProgress(60);
        }

        public int TransitionStyle
        {
            get { return transitionStyle; }
            // Redraws at the current progress so the new style shows at once.
            set { transitionStyle = value; ShowProgress(progress); }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; ShowProgress(progress); }
        }

        public bool Animated
        {
            get { return animTimer.Enabled; }
            set
            {
                // While running, progress advances by 10 every 100 ms. Stopping returns to the
                // still frame at 60.
                animTimer.Enabled = value;
                if (!value) ShowProgress(60);
            }
        }

        private void animTimer_Tick(object sender, EventArgs e)
        {
            float p = progress + 10;
            // 100 is still drawn; the next tick wraps to 0. From 60 the sequence runs 70, 80, 90,
            // 100, 0, 10.
            if (p > 100) p = 0;
            ShowProgress(p);
        }

        /// <summary>
        /// Draws the style's effect at the given progress, its name and the selection border.
        /// </summary>
        private void ShowProgress(float p)
        {
            progress = p;
            // Before layout the size can be zero, and a zero-sized Bitmap would throw.
            if (this.Width <= 0 || this.Height <= 0) return;
            picShow.Transition = transitionStyle;
            picShow.SetProgress(p);
            Bitmap bm = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bm);
            g.Clear(SystemColors.Control);
            // The preview is inset 4 pixels, leaving a band at the bottom for the name. For the
            // default 72 by 72 window, the preview is 64 by 50 at (4, 4) and the name starts at y
            // 55.
            g.DrawImage(picShow.GetBitmap().GetBitmap(), 4, 4, this.Width - 8, Math.Max(1, this.Height - 22));
            // Style 0 is shown as "None" without asking Transitions for a name.
            string name = transitionStyle == 0 ? "None" : transitions.GetTransitionName(transitionStyle);
            g.DrawString(name, SystemFonts.DefaultFont, Brushes.Black, new RectangleF(2, this.Height - 17, this.Width - 4, 16));
            g.DrawRectangle(selected ? Pens.Red : Pens.CornflowerBlue, 0, 0, this.Width - 1, this.Height - 1);
            g.Dispose();
            // The old image is disposed only after the new one is assigned, so the box never shows
            // a disposed image.
            Image old = this.Image;
            this.Image = bm;
            if (old != null) old.Dispose();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Redraws the bitmap to fit the new size.
            ShowProgress(progress);
        }

        private void TransitionWindow_MouseDown(object sender, MouseEventArgs e)
        {
            // Raised on every mouse down, before any drag starts, by both gallery and frame
            // windows.
            if (OnTransitionClicked != null)
                OnTransitionClicked(this, e, FrameNumber, transitionStyle);
            // A gallery window (no drop target) hands its style on by drag and drop.
            if (e.Button == MouseButtons.Left && !this.AllowDrop && e.Clicks == 1)
                this.DoDragDrop(transitionStyle, DragDropEffects.Copy);
        }

        private void TransitionWindow_DoubleClick(object sender, EventArgs e)
        {
            if (OnTransitionDoubleClicked != null)
                OnTransitionDoubleClicked(this, e, transitionStyle);
        }

        private void TransitionWindow_DragEnter(object sender, DragEventArgs e)
        {
            // Only int data is accepted, which is what DoDragDrop sends from a gallery window.
            if (e.Data.GetDataPresent(typeof(int)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void TransitionWindow_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(int))) return;
            DropTransition((int)e.Data.GetData(typeof(int)));
        }

        /// <summary>
        /// Takes a style dropped from the gallery.
        /// </summary>
        public void DropTransition(int style)
        {
            // Set through the property so the preview is redrawn before the host is told.
            TransitionStyle = style;
            if (OnTransitionChanged != null)
                OnTransitionChanged(this, EventArgs.Empty, FrameNumber, style);
        }
    }
}
