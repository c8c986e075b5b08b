/*
 * Keeps the Frames tab strip, the frame editor, the frame selector, the sprite view and the
 * timeline in step with the movie in medFile, and applies style edits to the sprite focused in
 * frameWindow. The Frames tab holds one panel per movie frame, in movie order, and each panel
 * holds a TransitionWindow at child index 0 and a FrameWindowPanel at index 1; the add, remove,
 * select and key-handling code all depend on that layout. SelectFrame is the hub: frame key
 * commands and the frame-list events route back through it to resync every view. New shapes take
 * their style from options.Object, and outline-thickness changes also write the new value back
 * there. Edits follow one order: take an undo snapshot, change properties, call PrepareBitmap,
 * rebuild the frame image, then refresh the controls.
 */
using System;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;
using System.Drawing;

namespace ezMELibrary

{
    public partial class UserControlME3 : UserControl
    {
		#region Frame TabPage

        /// <summary>
        /// Builds the panel for the frame at index and slots it into pnlFrames at that position.
        /// Frame numbers shown to the user are 1-based (index + 1). The child order is transition
        /// window first, thumbnail second, because every loop here reads Controls[0] and
        /// Controls[1] by that order.
        /// </summary>
        void FrTabAddMovieFrameAt(ezMELibrary.MEDClasses.FrameObject frame, int index)
        {
                // on Frame Tabpage
                Panel pnl = new Panel();
                TransitionWindow tw = new TransitionWindow();
                tw.FrameNumber = index + 1;
                FrameWindowPanel fw;
                // The thumbnail fits inside 128x128 and keeps the aspect ratio, and movies no
                // larger than that are shown at their own size. For 320x240, w >= h gives 128 x
                // (240*128)/320 = 128 x 96. For 100x300, the height exceeds 128, so the else
                // branch gives (128*100)/300 = 42 (integer division truncates) x 128.
                if (frame.Owner.GetWidth() <= 128 && frame.Owner.GetHeight() <= 128)
                    fw = new FrameWindowPanel(frame.Owner.GetWidth(), frame.Owner.GetHeight());
                else
                {
                    int w = 0, h = 0;
                    w = frame.Owner.GetWidth(); h = frame.Owner.GetHeight();

                    if (w >= h)
                        fw = new FrameWindowPanel(128, (h * 128) / w);
                    else
                        fw = new FrameWindowPanel((128 * w) / h, 128);
                } 
                fw.frame = frame;
                fw.FrameNumber = index + 1;
                fw.pixConfig = options.Sign.SignType;
                // The transition style is read from medFile.movie at index, not from the frame
                // argument, so the frame must already sit at that index in the movie.
                tw.TransitionStyle = medFile.movie.GetFrame(index).transition;
                tw.Animated = false;
                // The panel is as wide as the transition window plus the thumbnail plus two
                // 5-pixel gaps.
                pnl.Width = tw.Width + fw.Width + 5 + 5;
                pnl.Height = fw.Height;

                tw.Location = new System.Drawing.Point(0, 0);
                tw.Height = fw.Height + 10;
                pnl.Controls.Add(tw);
                fw.Location = new System.Drawing.Point(tw.Width + 5, 0);
                pnl.Controls.Add(fw);
                // Each handler is removed before it is added so the control ends up with a single
                // subscription. Removing with a new delegate instance works because delegates
                // compare by target and method, and on a fresh control the removal does nothing.
                fw.OnFrameClicked -= new FrameWindowPanel.OnFrameClickedEventHandler(FrameWindow_OnFrameClicked);
                fw.OnFrameClicked += new FrameWindowPanel.OnFrameClickedEventHandler(FrameWindow_OnFrameClicked);
                fw.OnFrameDoubleClicked -= new FrameWindowPanel.OnFrameDoubleClickedEventHandler(FrameWindow_OnFrameDoubleClicked);
                fw.OnFrameDoubleClicked += new FrameWindowPanel.OnFrameDoubleClickedEventHandler(FrameWindow_OnFrameDoubleClicked);
                fw.KeyUp -= new KeyEventHandler(FrameWindow_OnKeyUp);
                fw.KeyUp += new KeyEventHandler(FrameWindow_OnKeyUp);
                tw.OnTransitionClicked -= new TransitionWindow.OnTransitionClickedEventHandler(FrameWindow_OnTransitionClicked);
                tw.OnTransitionClicked += new TransitionWindow.OnTransitionClickedEventHandler(FrameWindow_OnTransitionClicked);
                tw.OnTransitionChanged -= new TransitionWindow.OnTransitionChangedEventHandler(TransitionWindow_OnTransitionChanged);
                tw.OnTransitionChanged += new TransitionWindow.OnTransitionChangedEventHandler(TransitionWindow_OnTransitionChanged);
                tw.Animated = false;

                // Add appends at the end, and SetChildIndex then moves the panel to index so the
                // strip order matches the movie order. The loop renumbers every panel from index
                // onward to i + 1. Example: inserting at 1 into three panels gives four, and
                // panels 1 to 3 become numbers 2 to 4.
                pnlFrames.Controls.Add(pnl);
                pnlFrames.Controls.SetChildIndex(pnl, index);
                for (int i = pnlFrames.Controls.Count - 1; i >= index; i--)
                {  // update frame numbers
                    Panel pnle = (Panel)pnlFrames.Controls[i];
                    TransitionWindow twx = (TransitionWindow)pnle.Controls[0];
                    FrameWindowPanel fwx = (FrameWindowPanel)pnle.Controls[1];
                    twx.FrameNumber = i + 1;
                    fwx.FrameNumber = i + 1;
                }
        }

        /// <summary>
        /// An index outside the strip is ignored. Otherwise the panel is removed and the later
        /// panels shift down one place, so they are renumbered the same way as after an insert.
        /// </summary>
        void FrTabRemoveMovieFrameAt(int index)
        {
            if (index >= 0 && index < pnlFrames.Controls.Count)
            {
                pnlFrames.Controls.RemoveAt(index);
                for (int i = pnlFrames.Controls.Count - 1; i >= index; i--)
                {  // update frame numbers
                    Panel pnle = (Panel)pnlFrames.Controls[i];
                    TransitionWindow twx = (TransitionWindow)pnle.Controls[0];
                    FrameWindowPanel fwx = (FrameWindowPanel)pnle.Controls[1];
                    twx.FrameNumber = i + 1;
                    fwx.FrameNumber = i + 1;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole strip from the movie. Disposing a child also takes it out of its
        /// parent's collection, so the loop runs from the end to keep the remaining indices valid;
        /// Clear then empties anything left. On a null medFile the strip stays empty.
        /// </summary>
        void ShowMovieFrames()
        {
            for (int i = pnlFrames.Controls.Count - 1; i >= 0; i--)
                pnlFrames.Controls[i].Dispose();
            pnlFrames.Controls.Clear();
            if (medFile == null)
                return;
            // Each call passes an index equal to the current panel count, so SetChildIndex leaves
            // the panel where it is and the renumber loop touches only the new panel.
            for (int i = 0; i < medFile.movie.FrameCount; i++)
            {
                FrTabAddMovieFrameAt(medFile.movie.GetFrame(i), i);
            }
        }

        #endregion Frame TabPage



        #region Frame window, Sprite view and Frames window
        /// <summary>
        /// Makes frame idx current in every view. A request at or past FrameCount is ignored.
        /// framesSelect.panel and pnlFrames are indexed by idx, so both must already hold a child
        /// for each movie frame.
        /// </summary>
        void SelectFrame(int idx)
        {
            if (idx < medFile.movie.FrameCount)
            {
                SelectedFrame = medFile.movie.GetFrame(idx);
                this.selectedFrame = idx;
                // This is a reference comparison. The focused sprite is cleared only when the
                // frame really changes, so reselecting the current frame keeps the sprite in
                // focus.
                if (this.SelectedFrame != frameWindow.frame)
                {
                    frameWindow.frame = this.SelectedFrame;
                    frameWindow.FocusSprite = null;
                }

                // The movie is handed to the selector before SelectedFrame so the index is
                // resolved against the current movie.
                framesSelect.Movie = medFile.movie;
                framesSelect.SelectedFrame = idx;
                // frameWindow.frame is set above before the sprite view reads it, so both views
                // show the same frame.
                frameWindow.UpdateImage(false);
                spritesView.SetFrame(frameWindow.frame);
                framesSelect.panel.Controls[idx].Select();

                // The timeline is moved to the new frame and switched to frame-level selection
                // before it rebuilds its view and highlight.
                timeLine1.Frame = SelectedFrame;
                timeLine1.SelectedItem = (int)TimeLine.SelectedObject.otFrame;
                timeLine1.InitializeView();
                timeLine1.ShowSelection();
                pnlFrames.Controls[idx].Select();
                // Marks exactly one panel, the one at idx, as selected and clears the mark on all
                // others. Focus is moved only when tab index 2 is showing.
                for (int i = 0; i < pnlFrames.Controls.Count; i++)
                {  // Select frames from existing frames on Frames tab page
                    Panel pnle = (Panel)pnlFrames.Controls[i];
                    FrameWindowPanel fwx = (FrameWindowPanel)pnle.Controls[1];
                    TransitionWindow twx = (TransitionWindow)pnle.Controls[0];
                    fwx.Selected = (idx == i);
                    twx.Selected = (idx == i);
                    if (fwx.Selected && tabControl1.SelectedIndex == 2)
                    {// If this frame should be selected and we are on Frames Tab page,
                        // Focus on this frame event will be generated
                        fwx.Focus();
                    }

                }
            }

        }
        #endregion Frame window, Sprite view and Frames window

        #region Frame window events
        /// <summary>
        /// Frame commands from the keyboard run only while tab index 2 is showing, and e.Handled is
        /// set only in that case. All of them act on the frame at selectedFrame.
        /// </summary>
        private void FrameWindow_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (tabControl1.SelectedIndex == 2)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // Playback is stopped before the frame it may be showing is deleted.
                    PlayStop();
                    DeleteFrame(medFile.movie, selectedFrame);
                    // The movie is never left empty: after the last frame is deleted, a new one is
                    // added and the edit panel and Frames tab are rebuilt for it.
                    if (medFile.movie.FrameCount == 0)
                    {
                        AddFrame(medFile.movie);
                        InitalizeFrameEditPanel(options.Editor.Zoom);
                        InitFramesTab();
                    }
                    // Clamps the selection into range. Example: deleting the last of 5 frames, at
                    // index 4, leaves a count of 4, so selectedFrame becomes 3.
                    if (selectedFrame >= medFile.movie.FrameCount) selectedFrame = medFile.movie.FrameCount - 1;
                    SelectFrame(selectedFrame);
                }
                else if (e.KeyCode == Keys.Insert)
                {
                    // Inserts at the current index, repaints the frame now at that index, and
                    // reselects that same index so every view shows it.
                    InsertFrame(medFile.movie, selectedFrame);

                    RepaintMovieFrame(selectedFrame);
                    timeLine1.SelectedItem = (int)TimeLine.SelectedObject.otFrame;
                    SelectFrame(selectedFrame);
                }
                else if (e.Control)
                {
                    // Ctrl combinations map to cut, copy and paste of whole frames.
                    if (e.KeyCode == Keys.X)
                    {
                        CutFrame();

                    }
                    else if (e.KeyCode == Keys.C)
                    {
                        CopyFrameToClipboard(medFile.movie, selectedFrame);
                    }
                    else if (e.KeyCode == Keys.V)
                    {
                        // The timeline is switched to frame-level selection only when
                        // PasteCopiedFrame reports success.
                        if (PasteCopiedFrame())
                            timeLine1.SelectedItem = (int)TimeLine.SelectedObject.otFrame;
                    }
                    else if (e.KeyCode == Keys.W)
                    {
                    }
                }
                e.Handled = true;
            }
        }
		#endregion

        private void tabControl1_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void Form1_Resize(object sender, EventArgs e)
        {
        }

        #region Zoom In, Zoom None, Zoom Out

        /// <summary>
        /// Zoom is stored in options.Editor and copied to the frame window. The edit panel is then
        /// rebuilt at the new size before repainting.
        /// </summary>
        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            options.Editor.Zoom += 1;
            frameWindow.Zoom = options.Editor.Zoom;
            InitalizeFrameEditPanel(options.Editor.Zoom);
            RepaintFrameEdit();
        }

        private void zoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            // Zoom never drops below 1, and at 1 the click does nothing.
            if (options.Editor.Zoom > 1)
            {
                options.Editor.Zoom -= 1;
                frameWindow.Zoom = options.Editor.Zoom;
                InitalizeFrameEditPanel(options.Editor.Zoom);
                RepaintFrameEdit();
            }
        }

        private void pixelatedToolStripButton_Click(object sender, EventArgs e)
        {
            // Flips the pixelated setting, stores it in options.Editor and pushes it to the frame
            // window, then rebuilds and repaints the edit panel the same way zoom does.
            options.Editor.Pixelated = !options.Editor.Pixelated;
            frameWindow.Pixelated = options.Editor.Pixelated;
            InitalizeFrameEditPanel(options.Editor.Zoom);
            RepaintFrameEdit();
        }
        #endregion Zoom In, Zoom None, Zoom Out

        /// <summary>
        /// Creates a shape with caller-supplied shape parameters, gives it a free name from
        /// DrawObjManager and the default style from options.Object, and places it as the focused
        /// sprite of the current frame. Unlike the one-argument overload, it does not stop playback
        /// and does not switch the timeline's SelectedItem.
        /// </summary>
        private void NewShapeObject(ezMELibrary.MEDClasses.SimpleShape.ShapeType type, float param1, float param2)
        {
            ShapeObject shape;
            String name = medFile.movie.DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtShape);
            shape = new ShapeObject(type);
            shape.Name = name;
            shape.Color = options.Object.Color;
            // With shadows disabled, a zero offset marks the shape as having no shadow.
            // OpacityChange relies on this and fills in the default offset the first time a shadow
            // opacity is set.
            if (options.Object.shadowEnabled)
                shape.shadow.Assign(options.Object.shadow);
            else
                shape.shadow.Offset = new Point(0, 0);
            shape.Opacity = options.Object.Opacity;
            shape.outline.Assign(options.Object.outline);
            shape.Fill.Assign(options.Object.fill);
            shape.Antialias = DrawObject.TMyAntialias.Smooth;
            shape.Shape.Parameter1 = param1;
            shape.Shape.Parameter2 = param2;
            // The size is set before PrepareBitmap so the bitmap is rendered at the default object
            // size.
            shape.SetSize(options.Object.Width, options.Object.Height);
            shape.PrepareBitmap();
            // The undo snapshot is taken before the object and sprite are added, so undo restores
            // the frame without the new shape.
            frameWindow.addFrameUndo();
            medFile.movie.DrawObjManager.AddObject(shape);
            SpriteObject so = new SpriteObject(shape);
            // The sprite starts at the frame origin, and its extent is copied from the shape after
            // sizing so the two match.
            so.X = 0;
            so.Y = 0;
            so.exWidth = shape.Width;
            so.exHeight = shape.Height;
            frameWindow.frame.AddSprite(so);
            // The new sprite becomes the focus in the frame window, the sprite view and the
            // timeline. Clearing focusFX makes the timeline highlight the sprite rather than an
            // effect.
            frameWindow.SetFocusSprite(so);
            spritesView.FocusSprite = so;
            timeLine1.focusSprite = so;
            timeLine1.focusFX = null;
            timeLine1.InitializeView();
            timeLine1.ShowSelection();
            frameWindow.FrameChanged = true;
        }

        /// <summary>
        /// Same steps as the overload above, except that playback is stopped first, both shape
        /// parameters are fixed at 25, and the timeline is switched to object-level selection at
        /// the end.
        /// </summary>
        private void NewShapeObject(ezMELibrary.MEDClasses.SimpleShape.ShapeType type)
        {
            ShapeObject shape;
            String name = medFile.movie.DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtShape);
            shape = new ShapeObject(type);
            shape.Name = name;

            PlayStop();
            shape.Color = options.Object.Color;
            if (options.Object.shadowEnabled)
                shape.shadow.Assign(options.Object.shadow);
            else
                shape.shadow.Offset = new Point(0, 0);
            shape.Opacity = options.Object.Opacity;
            shape.outline.Assign(options.Object.outline);
            shape.Fill.Assign(options.Object.fill);
            shape.Antialias = DrawObject.TMyAntialias.Smooth;
            shape.Shape.Parameter1 = 25;
            shape.Shape.Parameter2 = 25;
            shape.SetSize(options.Object.Width, options.Object.Height);
            shape.PrepareBitmap();
            frameWindow.addFrameUndo();
            medFile.movie.DrawObjManager.AddObject(shape);
            SpriteObject so = new SpriteObject(shape);
            so.X = 0;
            so.Y = 0;
            so.exWidth = shape.Width;
            so.exHeight = shape.Height;
            frameWindow.frame.AddSprite(so);
            frameWindow.SetFocusSprite(so);
            spritesView.FocusSprite = so;
            timeLine1.focusSprite = so;
            timeLine1.focusFX = null;
            timeLine1.InitializeView();
            timeLine1.ShowSelection();
            frameWindow.FrameChanged = true;
            timeLine1.SelectedItem = (int)TimeLine.SelectedObject.otObject;
        }
         #region Object Change functions
        /// <summary>
        /// Sets the outline thickness of the focused sprite's object. Rectangles, artistic text and
        /// shapes are left alone, with no undo entry, when the thickness already matches, and they
        /// also store the value in options.Object so later new shapes use it. Other types skip the
        /// image rebuild, but the controls are still refreshed.
        /// </summary>
        private void LineThicknessChange(int Thickness)
        {

            if (frameWindow.FocusSprite == null) return;

            if (frameWindow.FocusSprite.DrawObj == null) return;
            bool update = true;
            PlayStop();
            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject ro = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                    if (ro.outline.Thickness != Thickness)
                    {

                        frameWindow.addObjectUndo();
                        ro.outline.Thickness = Thickness;
                        options.Object.outline.Thickness = Thickness;
                        // The rectangle is sized to the sprite extent minus the absolute shadow
                        // offset, so the body plus its shadow fits the extent. Example: exWidth
                        // 100 with a shadow X of -6 gives a width of 94.
                        ro.SetSize(frameWindow.FocusSprite.exWidth - Math.Abs(ro.shadow.Offset.X), frameWindow.FocusSprite.exHeight - Math.Abs(ro.shadow.Offset.Y));
                        ro.PrepareBitmap();

                    }
                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    if (ato.outline.Thickness != Thickness)
                    {
                        frameWindow.addObjectUndo();
                        ato.outline.Thickness = Thickness;
                        options.Object.outline.Thickness = Thickness;
                        ato.PrepareBitmap();
                    }
                    break;
                // Text applies the thickness only to the range selected in textEditor. It always
                // records undo and does not update options.Object. After the redraw, the sprite
                // extent follows the regenerated bitmap's size when a bitmap exists.
                case DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    int selStart, selEnd;
                    textEditor.GetSelection(out selStart, out selEnd);
                    frameWindow.addObjectUndo();
                    to.SetSelectionOutlineThickness(selStart, selEnd, Thickness);
                    to.redraw = true;
                    to.PrepareBitmap();
                    if (to.GetBitmap() != null)
                    {
                        frameWindow.FocusSprite.exWidth = to.Width;
                        frameWindow.FocusSprite.exHeight = to.Height;
                    }
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                    if (so.outline.Thickness != Thickness)
                    {
                        frameWindow.addObjectUndo();
                        so.outline.Thickness = Thickness;
                        options.Object.outline.Thickness = Thickness;
                        so.PrepareBitmap();
                    }
                    break;
                default:
                    update = false;
                    break;
            }
            if (update)
            {
                frameWindow.UpdateImage(true); //rebuild image
            }

            UpdateControls();
        }
        /// <summary>
        /// Reports one opacity of the focused object and returns 255 (fully opaque) when nothing is
        /// focused, for line and oval objects, and for unlisted types. The flags are tested in the
        /// order line, fill, shadow, and only the first match is reported; OP_FILL | OP_SHADOW
        /// returns the fill opacity.
        /// </summary>
        private byte GetObjectOpacity(OpacityFlags ofl)
        {
            byte result = 255;
            if (frameWindow.FocusSprite == null) return 255;
            if (frameWindow.FocusSprite.DrawObj == null) return 255;

            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject ro = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                    if ((ofl & OpacityFlags.OP_LINE) != 0) result = ro.outline.Opacity;
                    else if ((ofl & OpacityFlags.OP_FILL) != 0) result = ro.Opacity;
                    else if ((ofl & OpacityFlags.OP_SHADOW) != 0) result = ro.shadow.Opacity;
                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    if ((ofl & OpacityFlags.OP_LINE) != 0) result = ato.outline.Opacity;
                    else if ((ofl & OpacityFlags.OP_FILL) != 0) result = ato.Opacity;
                    else if ((ofl & OpacityFlags.OP_SHADOW) != 0) result = ato.shadow.Opacity;
                    break;
                case DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    if ((ofl & OpacityFlags.OP_LINE) != 0) result = to.outline.Opacity;
                    else if ((ofl & OpacityFlags.OP_FILL) != 0) result = to.Opacity;
                    else if ((ofl & OpacityFlags.OP_SHADOW) != 0) result = to.shadow.Opacity;
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                    if ((ofl & OpacityFlags.OP_LINE) != 0) result = so.outline.Opacity;
                    else if ((ofl & OpacityFlags.OP_FILL) != 0) result = so.Opacity;
                    else if ((ofl & OpacityFlags.OP_SHADOW) != 0) result = so.shadow.Opacity;
                    break;
                case DrawObject.DrawObjectType.dtLine:
                    break;
                case DrawObject.DrawObjectType.dtOval:
                    break;
            }
            return result;           
        }

        /// <summary>
        /// Returns the shadow offset of the focused object, or (0,0) when nothing is focused or the
        /// type has no branch. For text, the shadow belongs to a single line, so the line at
        /// textEditor's cursor is used.
        /// </summary>
        private Point GetObjectShadowOffset()
        {
            Point result = new Point(0, 0);
            if (frameWindow.FocusSprite == null) return result;
            if (frameWindow.FocusSprite.DrawObj == null) return result;

            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject ro = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                    result = ro.shadow.Offset;
                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    result = ato.shadow.Offset;
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                    result = so.shadow.Offset;
                    break;
                case DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    result = to.GetLineShadow(textEditor.GetCurrentLineIndex()).Offset;
                    break;
                case DrawObject.DrawObjectType.dtLine:
                    break;
                case DrawObject.DrawObjectType.dtOval:
                    break;
            }
            return result;
        }

        /// <summary>
        /// The default new Color() is the empty color, with all ARGB channels 0, and it is returned
        /// when no object or no supported type is focused. Text again reads the shadow of the line
        /// at the cursor.
        /// </summary>
        private Color GetObjectShadowColor()
        {
            Color result;
            result = new Color();
            if (frameWindow.FocusSprite == null) return result;
            if (frameWindow.FocusSprite.DrawObj == null) return result;

            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject ro = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                    result = ro.shadow.Color;
                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    result = ato.shadow.Color;
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                    result = so.shadow.Color;
                    break;
                case DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    result = to.GetLineShadow(textEditor.GetCurrentLineIndex()).Color;
                    break;
                case DrawObject.DrawObjectType.dtLine:
                    break;
                case DrawObject.DrawObjectType.dtOval:
                    break;
            }           
            return result;
        }

        /// <summary>
        /// Unlike GetObjectOpacity, every flagged part is changed, so OP_LINE | OP_FILL sets both.
        /// Each supported type records undo without checking whether the value differs, and this
        /// method does not stop playback.
        /// </summary>
        private void OpacityChange(byte opacity, OpacityFlags ofl)
        {
            if (frameWindow.FocusSprite == null) return;
            if (frameWindow.FocusSprite.DrawObj == null) return;
            bool update = true;

            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject ro = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                    frameWindow.addObjectUndo();
                    if ((ofl & OpacityFlags.OP_LINE) != 0)
                        ro.outline.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_FILL) != 0)
                        ro.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_SHADOW) != 0)
                    {
                        // A zero offset means no shadow yet, so raising shadow opacity first gives
                        // it the default offset from options.Object; without this, the shadow
                        // would sit exactly behind the object.
                        if (ro.shadow.Offset.X == 0 && ro.shadow.Offset.Y == 0)
                        {
                            ro.shadow.Offset.X = options.Object.shadow.Offset.X;
                            ro.shadow.Offset.Y = options.Object.shadow.Offset.Y;
                        }
                        ro.shadow.Opacity = opacity;
                    }
                    // The size is recomputed after the offset may have changed, so a newly added
                    // shadow offset shrinks the body to keep it within the sprite extent.
                    ro.SetSize(frameWindow.FocusSprite.exWidth - Math.Abs(ro.shadow.Offset.X), frameWindow.FocusSprite.exHeight - Math.Abs(ro.shadow.Offset.Y));
                    ro.PrepareBitmap();

                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    frameWindow.addObjectUndo();
                    if ((ofl & OpacityFlags.OP_LINE) != 0)
                        ato.outline.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_FILL) != 0)
                        ato.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_SHADOW) != 0)
                    {
                        if (ato.shadow.Offset.X == 0 && ato.shadow.Offset.Y == 0)
                        {
                            ato.shadow.Offset.X = options.Object.shadow.Offset.X;
                            ato.shadow.Offset.Y = options.Object.shadow.Offset.Y;
                        }
                        ato.shadow.Opacity = opacity;
                    }
                    ato.PrepareBitmap();
                    break;
                case DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    frameWindow.addObjectUndo();
                    if ((ofl & OpacityFlags.OP_LINE) != 0)
                        to.outline.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_FILL) != 0)
                        to.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_SHADOW) != 0)
                    {
                        if (to.shadow.Offset.X == 0 && to.shadow.Offset.Y == 0)
                        {
                            to.shadow.Offset.X = options.Object.shadow.Offset.X;
                            to.shadow.Offset.Y = options.Object.shadow.Offset.Y;
                        }
                        to.shadow.Opacity = opacity;
                    }
                    // Text needs its redraw flag set, as in the other text branches here, before
                    // PrepareBitmap regenerates it.
                    to.redraw = true;
                    to.PrepareBitmap();
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                    frameWindow.addObjectUndo();
                    if ((ofl & OpacityFlags.OP_LINE) != 0)
                        so.outline.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_FILL) != 0)
                        so.Opacity = opacity;
                    if ((ofl & OpacityFlags.OP_SHADOW) != 0)
                    {
                        if (so.shadow.Offset.X == 0 && so.shadow.Offset.Y == 0)
                        {
                            so.shadow.Offset.X = options.Object.shadow.Offset.X;
                            so.shadow.Offset.Y = options.Object.shadow.Offset.Y;
                        }
                        so.shadow.Opacity = opacity;
                    }
                    // Shapes are sized to the full sprite extent, without subtracting the shadow
                    // offset as rectangles do.
                    so.SetSize(frameWindow.FocusSprite.exWidth, frameWindow.FocusSprite.exHeight);
                    so.PrepareBitmap();
                    break;
                default:
                    update = false;
                    break;
            }
            if (update)
            {
                frameWindow.UpdateImage(true); //rebuild image
            }
           
            UpdateControls();
        }

        /// <summary>
        /// Sets a solid fill color on the focused object. Playback is stopped before the focus
        /// checks, so it stops even when nothing is focused. Color.FromArgb(r, g, b) gives alpha
        /// 255, so the incoming alpha is dropped and Fill.Color1 ends up opaque.
        /// </summary>
        private void FillColorChange(Color color)
        {
            PlayStop();
            if (frameWindow.FocusSprite == null) return;
            if (frameWindow.FocusSprite.DrawObj == null) return;
            bool update = true;
            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    RectangleObject ro = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                    if (ro.Color != color || ro.Fill.EffectType != FillEffect.FillEffectType.SolidColor)
                    {

                        frameWindow.addObjectUndo();
                        // For rectangles, opacity is carried in ro.Color's alpha, taken from
                        // ro.Opacity, while the fill color itself stays opaque.
                        ro.Color = Color.FromArgb(ro.Opacity, color.R, color.G, color.B);
                        ro.Fill.EffectType = FillEffect.FillEffectType.SolidColor;
                        ro.Fill.Color1 = Color.FromArgb(color.R, color.G, color.B);

                        ro.SetSize(frameWindow.FocusSprite.exWidth - Math.Abs(ro.shadow.Offset.X), frameWindow.FocusSprite.exHeight - Math.Abs(ro.shadow.Offset.Y));
                        ro.PrepareBitmap();
                    }
                    break;
                case DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    // The branch runs when the color differs or when the fill was a gradient or
                    // other non-solid effect, so choosing the same color still converts the fill
                    // to solid.
                    if (ato.Fill.Color1 != color || ato.Fill.EffectType != FillEffect.FillEffectType.SolidColor)
                    {
                        frameWindow.addObjectUndo();
                        ato.Fill.Color1 = Color.FromArgb(ato.Opacity, color.R, color.G, color.B);
                        ato.Fill.EffectType = FillEffect.FillEffectType.SolidColor;
                        ato.Fill.Color1 = Color.FromArgb(color.R, color.G, color.B);
                        ato.PrepareBitmap();
                        // The rich text in the editor is refreshed from the object so the editor
                        // shows the new color.
                        textEditor.SetRichTextFromAto(ato);
                    }
                    break;
                case DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    // Text is recolored only while textEditor is editing this same sprite. The
                    // color is applied to the editor selection and to the same character range in
                    // the TextObject, which keeps the two in step.
                    if (textEditor.GetSpriteObject() == frameWindow.FocusSprite)
                    {
                        frameWindow.addObjectUndo();
                        to.Fill.Color1 = Color.FromArgb(to.Opacity, color.R, color.G, color.B);
                        to.Fill.EffectType = FillEffect.FillEffectType.SolidColor;
                        to.Fill.Color1 = Color.FromArgb(color.R, color.G, color.B);
                        // we need to repaint Selection
                        int selStart, selEnd;
                        textEditor.GetSelection(out selStart, out selEnd);
                        textEditor.SetSelectionColor(to.Fill.Color1);
                        to.SetSelectionTextColor(selStart, selEnd, to.Fill.Color1);
                        to.redraw = true;
                        to.PrepareBitmap();
                        if (to.GetBitmap() != null)
                        {
                        }
                    }
                    break;
                case DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                    // Shapes are not resized here because their size does not depend on the fill.
                    if (so.Fill.Color1 != color || so.Fill.EffectType != FillEffect.FillEffectType.SolidColor)
                    {
                        frameWindow.addObjectUndo();
                        so.Fill.EffectType = FillEffect.FillEffectType.SolidColor;
                        so.Fill.Color1 = Color.FromArgb(color.R, color.G, color.B);
                        so.PrepareBitmap();
                    }
                    break;
                default:
                    update = false;
                    break;

            }
            if (update)
            {

                frameWindow.UpdateImage(true); //rebuild image
            }

            UpdateControls();
        }
		#endregion Object Change functions
    }
}
