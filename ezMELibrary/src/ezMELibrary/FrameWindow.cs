/*
 * Shows one frame as a canvas scaled by Zoom and lets the user select, drag, resize and nudge its
 * sprites. Mouse-down works in frame coordinates: it writes an undo entry and sets dragging or
 * resizing. Mouse-move then recomputes the sprite from dragStart and dragRect, which were captured
 * at mouse-down, and mouse-up clears both flags. Each visible change goes through UpdateImage,
 * which renders and zooms the frame and outlines the focused sprite with a grip. Each undo entry
 * sets FrameChanged and raises undoEvent.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// The frame editor's canvas: shows the frame zoomed (pixelated per PixelConfig), selects
    /// sprites by click, moves them by drag and resizes them by the corner grip, both snapped to
    /// the grid, nudges them by arrow keys, and writes an undo entry before each change.
    /// </summary>
    public partial class FrameWindow : UserControl
    {
        public delegate void UndoEventHandler(object sender, EventArgs e);
        public event UndoEventHandler undoEvent;
        public event EventHandler OnFocusSpriteChanged;
        public event EventHandler OnFocusSpriteMove;
        public event EventHandler OnFocusSpriteSize;
        public event EventHandler OnFrameClick;
        public event EventHandler OnFrameDoubleClick;

        /// <summary>
        /// Must be set before UpdateImage, mouse input or a centered resize; its Owner supplies the
        /// frame index for undo entries.
        /// </summary>
        public FrameObject frame = null;
        public bool SnapToGridOnMove = false;
        public bool SnapToGridOnResize = false;
        /// <summary>
        /// This class only ever sets this flag to true; clearing it is left to the host.
        /// </summary>
        public bool FrameChanged = false;
        public bool Pixelated = false;
        /// <summary>
        /// Grid spacing in frame pixels; a value of 1 or less turns snapping off in Snap.
        /// </summary>
        public int GridX = 1;
        public int GridY = 1;
        public UndoManager undoMgr = null;
        public PixelConfig pixelConfig = PixelConfig.RGB;

        private SpriteObject focusSprite = null;
        private int zoom = 1;
        private int frameWidth = 1;
        private int frameHeight = 1;
        private bool dragging = false;
        private bool resizing = false;
        /// <summary>
        /// Moves are computed from these mouse-down values rather than from the previous mouse
        /// position, so rounding does not build up over a drag.
        /// </summary>
        private PointF dragStart;
        private RectangleF dragRect;

        public FrameWindow()
        {
            InitializeComponent();
        }

        public SpriteObject FocusSprite
        {
            get { return focusSprite; }
            // Unlike SetFocusSprite, this setter neither redraws nor raises OnFocusSpriteChanged.
            set { focusSprite = value; }
        }

        public int Zoom
        {
            get { return zoom; }
            set { zoom = value; SetWidthHeight(frameWidth, frameHeight); }
        }

        /// <summary>
        /// A zoom of zero or less counts as 1 for sizing, drawing and hit-testing.
        /// </summary>
        private int Scale1 { get { return Math.Max(1, zoom); } }

        public void SetWidthHeight(int w, int h)
        {
            frameWidth = Math.Max(1, w);
            frameHeight = Math.Max(1, h);
            // The control matches the zoomed frame: a 128x32 frame at zoom 4 becomes 512x128.
            this.Width = frameWidth * Scale1;
            this.Height = frameHeight * Scale1;
        }

        public void SetFocusSprite(SpriteObject sprite)
        {
            focusSprite = sprite;
            UpdateImage(false);
            if (OnFocusSpriteChanged != null) OnFocusSpriteChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Renders the frame (rebuild re-renders text bitmaps) and marks the focused sprite.
        /// </summary>
        public void UpdateImage(bool rebuild)
        {
            if (frame == null)
            {
                pictureBox1.Image = null;
                return;
            }
            // Resizes the display bitmap when the frame's size no longer matches it.
            if (frame.DisplayBitmap.Width != frame.GetWidth() || frame.DisplayBitmap.Height != frame.GetHeight())
                frame.SetWidthHeight(frame.GetWidth(), frame.GetHeight());
            frame.RenderStaticFrame(rebuild);
            Bitmap bm = frame.DisplayBitmap.ZoomedBitmap(Scale1, Pixelated, pixelConfig);
            // Copies the bitmap if ZoomedBitmap handed back the frame's own one, so the outline is
            // not drawn onto it and it is not disposed as the old image later.
            if (bm == frame.DisplayBitmap.GetBitmap()) bm = new Bitmap(bm);
            // Draws only when the focused sprite belongs to this frame, so focus left over from
            // another frame shows nothing.
            if (focusSprite != null && frame.Sprites.Contains(focusSprite))
            {
                Graphics g = Graphics.FromImage(bm);
                RectangleF r = focusSprite.GetSpriteRect();
                Pen p = new Pen(Color.Yellow);
                p.DashStyle = DashStyle.Dash;
                // The -1 keeps the outline's right and bottom edges inside the scaled sprite area;
                // the 5x5 square below it is the grip that OnGrip tests.
                g.DrawRectangle(p, r.X * Scale1, r.Y * Scale1, r.Width * Scale1 - 1, r.Height * Scale1 - 1);
                g.FillRectangle(Brushes.Yellow, (r.Right * Scale1) - 5, (r.Bottom * Scale1) - 5, 5, 5);
                p.Dispose();
                g.Dispose();
            }
            Image old = pictureBox1.Image;
            pictureBox1.Image = bm;
            // Disposes the previous image only after the new one is in place.
            if (old != null && old != bm) old.Dispose();
        }

        private int FrameIndex()
        {
            return frame == null ? -1 : frame.Owner.FrameIndex(frame);
        }

        private int SpriteIndex()
        {
            return (frame == null || focusSprite == null) ? -1 : frame.GetSpriteIndex(focusSprite);
        }

        private void RaiseUndo()
        {
            FrameChanged = true;
            if (undoEvent != null) undoEvent(this, EventArgs.Empty);
        }

        public void addFrameUndo()
        {
            if (undoMgr == null || frame == null) return;
            // The frame-level entry; SpriteIndex is -1 when no sprite is focused.
            undoMgr.AddUndo(frame, FrameIndex(), SpriteIndex());
            RaiseUndo();
        }

        public void addSpriteUndo()
        {
            if (undoMgr == null || frame == null || focusSprite == null) return;
            // Also records the index of the sprite's draw object within the frame.
            undoMgr.AddUndo(focusSprite, FrameIndex(), SpriteIndex(), frame.GetDrawObjectIndex(focusSprite.DrawObj));
            RaiseUndo();
        }

        public void addObjectUndo()
        {
            if (undoMgr == null || frame == null || focusSprite == null) return;
            // Records the draw object together with the movie that owns the frame.
            undoMgr.AddUndo(frame.Owner, focusSprite.DrawObj, FrameIndex(), SpriteIndex());
            RaiseUndo();
        }

        private float Snap(float v, int grid, bool snap)
        {
            // Without snapping, values are only rounded to whole pixels; with a grid of 8, 13.7
            // gives round(1.7125)*8 = 16.
            if (!snap || grid <= 1) return (float)Math.Round(v);
            return (float)(Math.Round(v / grid) * grid);
        }

        /// <summary>
        /// Places the focused sprite at x, y and applies its extent to its object.
        /// </summary>
        public void ProcessSpriteResize(int x, int y, ResizeType type)
        {
            if (focusSprite == null) return;
            // exWidth and exHeight hold the requested extent; Width and Height receive it rounded,
            // with a floor of 1.
            float w = focusSprite.exWidth, h = focusSprite.exHeight;
            if (type == ResizeType.Proportional || type == ResizeType.ProportinalAndCenter)
            {
                float ow = focusSprite.DrawObj.GetRect().Width, oh = focusSprite.DrawObj.GetRect().Height;
                // Keeps the object's aspect ratio: width 60 for a 40x20 object gives height 30.
                // This is skipped when either side is zero.
                if (ow > 0 && oh > 0) h = w * oh / ow;
            }
            if (type == ResizeType.Center || type == ResizeType.ProportinalAndCenter)
            {
                // Ignores x and y and centers the extent in the frame: width 60 in a 128-wide
                // frame gives x = 34.
                x = (int)((frame.GetWidth() - w) / 2);
                y = (int)((frame.GetHeight() - h) / 2);
            }
            focusSprite.X = x;
            focusSprite.Y = y;
            focusSprite.Width = Math.Max(1, (int)Math.Round(w));
            focusSprite.Height = Math.Max(1, (int)Math.Round(h));
            // The draw object gets the unrounded extent, not the rounded Width and Height.
            focusSprite.DrawObj.SetSize(focusSprite.exWidth, focusSprite.exHeight);
            FrameChanged = true;
            UpdateImage(true);
            if (OnFocusSpriteSize != null) OnFocusSpriteSize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Nudges the focused sprite by dx, dy pixels.
        /// </summary>
        public void ArrowKeyMove(int dx, int dy)
        {
            if (focusSprite == null) return;
            // Each nudge writes its own undo entry, so a held, repeating arrow key writes one per
            // repeat.
            addSpriteUndo();
            focusSprite.X += dx;
            focusSprite.Y += dy;
            UpdateImage(false);
            if (OnFocusSpriteMove != null) OnFocusSpriteMove(this, EventArgs.Empty);
        }

        private PointF ToFrame(Point p)
        {
            // Float division maps screen pixels back to frame pixels: at zoom 4, point (10, 6)
            // becomes (2.5, 1.5).
            return new PointF((float)p.X / Scale1, (float)p.Y / Scale1);
        }

        private SpriteObject HitTest(PointF p)
        {
            // Searches from the end of the list, so where sprites overlap the last-listed one
            // wins.
            for (int i = frame.Sprites.Count - 1; i >= 0; i--)
            {
                SpriteObject s = (SpriteObject)frame.Sprites[i];
                if (s.GetSpriteRect().Contains(p)) return s;
            }
            return null;
        }

        private bool OnGrip(PointF p)
        {
            if (focusSprite == null) return false;
            RectangleF r = focusSprite.GetSpriteRect();
            // The tolerance is 6 screen pixels converted to frame pixels, never under 2: that is 6
            // at zoom 1 and 2 at zoom 4. It also reaches one pixel past the corner.
            float g = Math.Max(2f, 6f / Scale1);
            return p.X >= r.Right - g && p.X <= r.Right + 1 && p.Y >= r.Bottom - g && p.Y <= r.Bottom + 1;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Taking focus lets the arrow keys reach OnKeyDown.
            this.Focus();
            if (frame == null) return;
            PointF p = ToFrame(e.Location);
            // The grip is tested before hit-testing, so a grip lying over another sprite still
            // resizes the focused one.
            if (e.Button == MouseButtons.Left && OnGrip(p))
            {
                addSpriteUndo();
                resizing = true;
            }
            else
            {
                SpriteObject hit = HitTest(p);
                // A click on empty space clears the focus; a right click selects a sprite but
                // starts no drag.
                if (hit != focusSprite) SetFocusSprite(hit);
                if (e.Button == MouseButtons.Left && hit != null)
                {
                    addSpriteUndo();
                    dragging = true;
                }
            }
            dragStart = p;
            // With no focused sprite, dragRect keeps a stale value, but MouseMove returns early in
            // that case.
            if (focusSprite != null) dragRect = focusSprite.GetSpriteRect();
            // The host reads the mouse position and button from these arguments.
            if (OnFrameClick != null) OnFrameClick(this, e);
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (focusSprite == null || (!dragging && !resizing)) return;
            PointF p = ToFrame(e.Location);
            float dx = p.X - dragStart.X, dy = p.Y - dragStart.Y;
            if (dragging)
            {
                // New position = original corner + total mouse offset, snapped to GridX and GridY
                // only when SnapToGridOnMove is set.
                focusSprite.X = Snap(dragRect.X + dx, GridX, SnapToGridOnMove);
                focusSprite.Y = Snap(dragRect.Y + dy, GridY, SnapToGridOnMove);
                FrameChanged = true;
                UpdateImage(false);
                if (OnFocusSpriteMove != null) OnFocusSpriteMove(this, EventArgs.Empty);
            }
            else
            {
                // Snaps the right and bottom edges rather than the extent, with the top-left held
                // fixed: X 10, right edge 40 and dx 5.4 snap 45.4 to 48 on a grid of 8, giving
                // width 38.
                focusSprite.exWidth = Math.Max(1, Snap(dragRect.Right + dx, GridX, SnapToGridOnResize) - dragRect.X);
                focusSprite.exHeight = Math.Max(1, Snap(dragRect.Bottom + dy, GridY, SnapToGridOnResize) - dragRect.Y);
                // Normal passes the current position through, truncated to int, so only the extent
                // changes.
                ProcessSpriteResize((int)focusSprite.X, (int)focusSprite.Y, ResizeType.Normal);
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // The undo entry was written at mouse-down, so one gesture yields exactly one entry.
            dragging = false;
            resizing = false;
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if (OnFrameDoubleClick != null) OnFrameDoubleClick(this, e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys would otherwise move focus to the next control instead of reaching
            // OnKeyDown.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Holding Shift makes each step 10 pixels instead of 1.
            int step = e.Shift ? 10 : 1;
            switch (e.KeyCode)
            {
                case Keys.Left: ArrowKeyMove(-step, 0); e.Handled = true; break;
                case Keys.Right: ArrowKeyMove(step, 0); e.Handled = true; break;
                case Keys.Up: ArrowKeyMove(0, -step); e.Handled = true; break;
                case Keys.Down: ArrowKeyMove(0, step); e.Handled = true; break;
            }
            base.OnKeyDown(e);
        }
    }
}
