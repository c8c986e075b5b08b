/*
 * Handles the editor control's toolbar, menu and link commands. These add appear, disappear and
 * other effects to the focused sprite, align and resize it within its frame, delete and cut
 * frames, import and export templates, media files and video, and step playback. Most handlers
 * read the focused sprite from frameWindow and the current frame index from selectedFrame, change
 * the movie in medFile.movie, then refresh the views that depend on it (spritesView, textEditor,
 * timeLine1, framesSelect, frameWindow). File choices go through two dialog helpers that return an
 * empty string on cancel, and most callers skip their work when the name is empty. Deleting
 * frames, importing media, adding text and exporting video call PlayStop first, so playback is
 * stopped while the movie changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ezMELibrary.Properties;
using System.IO;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    public partial class UserControlME3 : UserControl
    {
        #region Main_Interface_Methods
        /// <summary>
        /// Only pauses: it sets the renderer to Paused and puts the play image on the toolbar
        /// button.
        /// </summary>
        private void PlayPause()
        {
            renderer.State = PlayerObject.PlayerStates.Paused;
            playStripButton.Image = Resources.playH ;

        }
        #endregion

        protected void OnTimer(Object state)
        {
            if (bg != null)
            {
            }
        
        }
        /// <summary>
        /// Each tick hands Form1_OnRender the timer's configured Interval (milliseconds for a
        /// WinForms Timer), not a measured elapsed time.
        /// </summary>
        private void playtimer_Tick(object sender, EventArgs e)
        {
            Form1_OnRender(playtimer.Interval);
           
        }
        
        /// <summary>
        /// Builds every candidate appear effect for the focused sprite from the defaults in
        /// options.effects, then adds only the ones the clicked menu item names. Combined items
        /// such as MoveInAndRotate add two or three effects to the sprite's appear list, in the
        /// order written.
        /// </summary>
        private void AddAppearFX_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            bool ContextMenueAutoClose = true; //There is no Autoclose Property. Just to make it easier

            // The effects menu is closed before the sprite check, so it also closes when nothing
            // is focused and the handler returns early.
            contextMenuEffects.Close();
            SpriteObject sprite = frameWindow.FocusSprite;
            if (sprite == null) return;
            // Each effect is created for the sprite, loaded with the option defaults by Assign,
            // and given the sprite as Owner. A fresh set is built on each click, so effects added
            // by separate clicks are separate objects.
            MoveInFX fx = new MoveInFX(sprite);
            fx.Assign(options.effects.movein);
            fx.Owner = sprite;
            FXObject fxMOut = new MoveOutFX(sprite);
            fxMOut.Assign(options.effects.movein);
            fxMOut.Owner = sprite;

            ScaleFX scalef = new ScaleFX(sprite);
            scalef.Assign(options.effects.scalein);
            scalef.Owner = sprite;

            FadeFX fadef = new FadeFX(sprite);
            fadef.Assign(options.effects.fadein);
            fadef.Owner = sprite;
            FadeFX fadef2 = new FadeFX(sprite);
            fadef2.Assign(options.effects.fadein);
            fadef2.Owner = sprite;

            RotateFX rotf = new RotateFX(sprite);
            rotf.Assign(options.effects.rotate);
            rotf.Owner = sprite;

            // Items are matched by reference against the menu item fields, not by their text. The
            // same Rotate field is tested in all three effect handlers.
            if (item == MoveIn)
                frameWindow.FocusSprite.AddAppearFX(fx);
            else if (item == ScaleIn)
                frameWindow.FocusSprite.AddAppearFX(scalef);
            else if (item == FadeIn)
                frameWindow.FocusSprite.AddAppearFX(fadef);
            else if (item == Rotate)
                frameWindow.FocusSprite.AddAppearFX(rotf);
            else if (item == MoveInAndRotate)
            {
                frameWindow.FocusSprite.AddAppearFX(fx);
                frameWindow.FocusSprite.AddAppearFX(rotf);
            }
            else if (item == ScaleInAndRotate)
            {
                frameWindow.FocusSprite.AddAppearFX(scalef);
                frameWindow.FocusSprite.AddAppearFX(rotf);
            }
            else if (item == FadeInAndRotate)
            {
                frameWindow.FocusSprite.AddAppearFX(fadef);
                frameWindow.FocusSprite.AddAppearFX(rotf);
            }
            else if (item == MoveAndFadeIn)
            {
                frameWindow.FocusSprite.AddAppearFX(fx);
                frameWindow.FocusSprite.AddAppearFX(fadef);
            }
            else if (item == MoveAndScaleInAndRotate)
            {
                frameWindow.FocusSprite.AddAppearFX(fx);
                frameWindow.FocusSprite.AddAppearFX(scalef);
                frameWindow.FocusSprite.AddAppearFX(rotf);
            }
            else
            {
                // A clicked item that matches none of the effects adds nothing and leaves the
                // menu's AutoClose as it was.
                ContextMenueAutoClose = false;
            }
            if (ContextMenueAutoClose) contextMenuEffects.AutoClose = true; //Close menue after an effect has been addes
            // Setting the focus sprite to null and then back makes the second assignment a change
            // of value, even when the same sprite was already shown. The text editor and timeline
            // are then reloaded so they include the new effect.
            spritesView.FocusSprite = null;
            spritesView.FocusSprite = frameWindow.FocusSprite;
            textEditor.SetSpriteObject(frameWindow.FocusSprite);
            timeLine1.InitializeView();
        }

        /// <summary>
        /// Builds disappear effects timed to end with the sprite's owning frame, which is why a
        /// sprite without one is rejected. Each timed effect starts at the frame length minus its
        /// own length, clamped at zero. The clicked item then picks which effects go onto the
        /// sprite's disappear list.
        /// </summary>
        private void AddDisappearFX_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            bool ContextMenueAutoClose = true; //There is no Autoclose Property. Just to make it easier
            FrameObject frame = null;

            contextMenuEffects.Close();
            SpriteObject sprite = frameWindow.FocusSprite;
            if (sprite == null) return;
            frame = sprite.OwnerFrame();
            if (frame == null) return;  // Can't add disappear effect to a sprite with no Owning Frame.

            MoveOutFX fx = new MoveOutFX(sprite);
            fx.Assign(options.effects.moveout);
            fx.Owner = sprite;
            // Example: frame.Length 100 and effLength 30 give effStart 70, so the move ends with
            // the frame. An effLength of 120 gives -20, which is clamped to 0, and the effect then
            // starts with the frame.
            fx.effStart = (int)(frame.Length - fx.effLength);
            if (fx.effStart < 0) fx.effStart = 0;

            ScaleFX scalef = new ScaleFX(sprite);
            scalef.Assign(options.effects.scaleout);
            scalef.Owner = sprite;
            // Scale-out runs from factor 100 to 0, replacing whatever StartFactor and EndFactor
            // Assign copied from the scaleout options.
            scalef.StartFactor = 100;
            scalef.EndFactor = 0;
            scalef.effStart = (int)(frame.Length - scalef.effLength);
            if (scalef.effStart < 0) scalef.effStart = 0;

            FadeFX fadef = new FadeFX(sprite);
            fadef.Assign(options.effects.fadeout);
            fadef.Owner = sprite;
            // The opacity range is set here to run from 0xFF down to 0, replacing the values
            // Assign copied from the fadeout options.
            fadef.startOpacity = 0xFF;
            fadef.endOpacity = 0;
            fadef.effStart = (int)(frame.Length - fadef.effLength);
            if (fadef.effStart < 0) fadef.effStart = 0;

            RotateFX rotf = new RotateFX(sprite);
            // Rotation keeps the start time from options.effects.rotate. It is not moved toward
            // the frame end like the three effects above.
            rotf.Assign(options.effects.rotate);
            rotf.Owner = sprite;

            if (item == MoveOut)
                frameWindow.FocusSprite.AddDisappearFX(fx);
            else if (item == ScaleOut)
                frameWindow.FocusSprite.AddDisappearFX(scalef);
            else if (item == FadeOut)
                frameWindow.FocusSprite.AddDisappearFX(fadef);
            else if (item == Rotate)
                frameWindow.FocusSprite.AddDisappearFX(rotf);
            else if (item == MoveInAndRotate)
            {
                frameWindow.FocusSprite.AddDisappearFX(fx);
                frameWindow.FocusSprite.AddDisappearFX(rotf);
            }
            else if (item == ScaleOutAndRotate)
            {
                frameWindow.FocusSprite.AddDisappearFX(scalef);
                frameWindow.FocusSprite.AddDisappearFX(rotf);
            }
            else if (item == FadeOutAndRotate)
            {
                frameWindow.FocusSprite.AddDisappearFX(fadef);
                frameWindow.FocusSprite.AddDisappearFX(rotf);
            }
            else if (item == MoveAndFadeOut)
            {
                frameWindow.FocusSprite.AddDisappearFX(fx);
                frameWindow.FocusSprite.AddDisappearFX(fadef);
            }
            else if (item == MoveAndScaleOutAndRotate)
            {
                frameWindow.FocusSprite.AddDisappearFX(fx);
                frameWindow.FocusSprite.AddDisappearFX(scalef);
                frameWindow.FocusSprite.AddDisappearFX(rotf);
            }
            else
            {
                ContextMenueAutoClose = false;
            }
            if (ContextMenueAutoClose) contextMenuEffects.AutoClose = true; //Close menue after an effect has been addes
            spritesView.FocusSprite = null;
            spritesView.FocusSprite = frameWindow.FocusSprite;

            // The timeline is given the editor's current frame before InitializeView, so it
            // rebuilds its rows from that frame.
            timeLine1.Frame = frameWindow.frame;
            timeLine1.InitializeView();
            textEditor.SetSpriteObject(frameWindow.FocusSprite);
        }

        /// <summary>
        /// Handles the menu for effects that are neither appear nor disappear effects. MoveTo and
        /// Rotate both go into the sprite's appear list through AddAppearFX, with the option
        /// defaults unchanged.
        /// </summary>
        private void AddOtherFX_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            bool ContextMenueAutoClose = true; //There is no Autoclose Property. Just to make it easier

            contextMenuEffects.Close();
            SpriteObject sprite = frameWindow.FocusSprite;
            if (sprite == null) return;

            RotateFX rotf = new RotateFX(sprite);
            rotf.Assign(options.effects.rotate);
            rotf.Owner = sprite;

            MoveToFX movet = new MoveToFX(sprite);
            movet.Assign(options.effects.moveto);
            movet.Owner = sprite;

            if (item == MoveTo)
                frameWindow.FocusSprite.AddAppearFX(movet);
            else if (item == Rotate)
                frameWindow.FocusSprite.AddAppearFX(rotf);
            else
            {
                // An unmatched item adds nothing and leaves AutoClose unchanged.
                ContextMenueAutoClose = false;
            }
            if (ContextMenueAutoClose) contextMenuEffects.AutoClose = true; //Close menue after an effect has been addes
            // The views are refreshed the same way as in the appear handler, so the new effect
            // shows in the sprite list, the text editor and the timeline.
            spritesView.FocusSprite = null;
            spritesView.FocusSprite = frameWindow.FocusSprite;
            textEditor.SetSpriteObject(frameWindow.FocusSprite);
            timeLine1.InitializeView();
        }
        /// <summary>
        /// Aligns the focused sprite within the frame according to the clicked item's Text, so the
        /// case strings must match the menu labels exactly. An unmatched label moves nothing but
        /// still rounds the position.
        /// </summary>
        private void tsiFrameObjectPosition_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SpriteObject sprite = frameWindow.FocusSprite;

            if (sprite == null) return;

            // The undo snapshot is taken before any coordinate changes, so undo restores the
            // previous position.
            this.frameWindow.addSpriteUndo();
            int wd = frameWindow.frame.GetWidth();
            int ht = frameWindow.frame.GetHeight();

            switch ((e.ClickedItem).Text)
            {
                case "Center on Frame":
                    // Centering uses the sprite's exWidth and exHeight. A 640-wide frame and a
                    // 200-wide sprite give X = (640 - 200) / 2 = 220.
                    sprite.X = (wd - sprite.exWidth) / 2f;
                    sprite.Y = (ht - sprite.exHeight) / 2f;
                    break;
                case "Center Horizontally":
                    sprite.X = (wd - sprite.exWidth) / 2f;
                    break;
                case "Center Vertically":
                    sprite.Y = (ht - sprite.exHeight) / 2f;
                    break;
                case "Left":
                    sprite.X = 0;
                    break;
                case "Right":
                    // Right and bottom alignment put the sprite's far edge on the frame edge. A
                    // sprite wider than the frame therefore gets a negative X.
                    sprite.X = wd - sprite.exWidth;
                    break;
                case "Top":
                    sprite.Y = 0;
                    break;
                case "Bottom":
                    sprite.Y = ht - sprite.exHeight;
                    break;
                case "Top Left":
                    sprite.X = 0;
                    sprite.Y = 0;
                    break;
                case "Top Right":
                    sprite.X = wd - sprite.exWidth;
                    sprite.Y = 0;
                    break;
                case "Bottom Left":
                    sprite.X = 0;
                    sprite.Y = ht - sprite.exHeight;
                    break;
                case "Bottom Right":
                    sprite.X = wd - sprite.exWidth;
                    sprite.Y = ht - sprite.exHeight;
                    break;
            }
            // Positions are snapped to whole pixels. Math.Round uses banker's rounding by default,
            // so a 641-wide frame and a 200-wide sprite give 220.5, which rounds to 220.
            sprite.X = (int)Math.Round(sprite.X);
            sprite.Y = (int)Math.Round(sprite.Y);
            frameWindow.UpdateImage(false);
        }

        /// <summary>
        /// Resizes the focused sprite relative to the frame according to the clicked item's Text.
        /// The position is reset on each axis the sprite is made to fill.
        /// </summary>
        private void tsiFrameObjectSize_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SpriteObject sprite = frameWindow.FocusSprite;
            if (sprite == null) return;

            this.frameWindow.addSpriteUndo();
            int wd = frameWindow.frame.GetWidth();
            int ht = frameWindow.frame.GetHeight();

            switch ((e.ClickedItem).Text)
            {
                case "Fit Frame":
                    sprite.exWidth = wd;
                    sprite.exHeight = ht;
                    sprite.X = 0; sprite.Y = 0;
                    break;
                case "Half Frame":
                    // Half Frame uses integer division, so a 641 by 481 frame gives a 320 by 240
                    // sprite. The position is kept, so the sprite is not recentred.
                    sprite.exWidth = wd / 2; sprite.exHeight = ht / 2;
                    break;
                case "Fit Width":
                    sprite.exWidth = wd; sprite.X = 0;
                    break;
                case "Fit Height":
                    sprite.exHeight = ht; sprite.Y = 0;
                    break;
            }
            // ProcessSpriteResize receives the sprite's position truncated to int after the size
            // fields change. It runs even when no case matched.
            frameWindow.ProcessSpriteResize((int)sprite.X, (int)sprite.Y, ResizeType.Normal);
            frameWindow.UpdateImage(true);
        }

        /// <summary>
        /// Asks for a file name, starting from the current one. An empty result saves nothing,
        /// returns false and leaves movFileName unchanged. Otherwise the new name is stored before
        /// saving, so it stays even if SaveMovieFile fails.
        /// </summary>
        private Boolean SaveMovieAs()
        {
            string fn = AskForMovieFileName(movFileName);
            if (fn != "")
            {
                movFileName = fn;                
                return SaveMovieFile(movFileName);
            }
            else
                return false;
        }

        /// <summary>
        /// The change flags on the frame window and the movie are cleared only when the save
        /// reports success.
        /// </summary>
        private void saveAsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (SaveMovieAs())
            {
                frameWindow.FrameChanged = false;
                movieChanged = false;
            }
        }

        #region The new TIMELINE

        /// <summary>
        /// The menu item, the link and the picture box are three entry points to the same new-movie
        /// command. The open and save handlers below repeat this pattern.
        /// </summary>
        private void tsmiNew_Click(object sender, EventArgs e)
        {
            CreateNewMovie();
        }

        private void linkNewMovie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CreateNewMovie();
        }

        private void pbNewMovie_Click(object sender, EventArgs e)
        {
            CreateNewMovie();
        }

        private void linkOpenMovie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenMovieFile();
        }

        private void pbOpenMovie_Click(object sender, EventArgs e)
        {
            OpenMovieFile();
        }

        private void linkSaveMovie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveMovieFile();
        }

        private void pbSaveMovie_Click(object sender, EventArgs e)
        {
            SaveMovieFile();
        }

        private void linkSaveMovie2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveMovieFile();
        }

        private void tabTimeline_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Starts a new text object. Playback stops and the sprite focus is cleared before the
            // Text tab is selected and the text box is filled.
            PlayStop();
            frameWindow.SetFocusSprite(null);  //So that new text is not associated with anything
            // The Text tab shows first: a hidden rich text box takes no colours.
            tabFrameProps.SelectTab(2);
            // The box gets the default object font and a placeholder string, and NewText receives
            // its Lines array.
            textEditor.textBox.Font = options.Object.Font.font;
            textEditor.textBox.Text = "NEW TEXT";
            NewText(textEditor.textBox.Lines);
            // The text box is enabled only after NewText has run.
            textEditor.textBox.Enabled = true;
        }
        #endregion

        private void frameWindow_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Delete acts on whichever editor has focus. In either text box it removes the selection,
        /// or one character after the caret when nothing is selected. Otherwise the timeline's
        /// selected row decides between removing an effect and removing the selected objects.
        /// Frames are never deleted from here.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (textEditor.textBox.Focused)
            {
                // Widening an empty selection to one character makes assigning an empty
                // SelectedText behave like the Delete key.
                if (textEditor.textBox.SelectionLength == 0) textEditor.textBox.SelectionLength = 1;
                textEditor.textBox.SelectedText = "";
            }
            else if (bmpTextEditor.textBoxText.Focused)
            {
                if (bmpTextEditor.textBoxText.SelectionLength == 0) bmpTextEditor.textBoxText.SelectionLength = 1;
                bmpTextEditor.textBoxText.SelectedText = "";
            }
            else
            {
                switch (timeLine1.SelectedItem)
                {
                    case TimeLine.Rows.Frames:
                        return;
                    case TimeLine.Rows.Effects:
                        RemoveSelectedSpriteEffect();
                        break;
                    case TimeLine.Rows.Objects:
                        DeleteSelectedObjects();
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Maps a shape menu label to a shape type; labels not in the list create nothing. Round
        /// Rectangle and Oval pass two extra float arguments to NewShapeObject.
        /// </summary>
        private void CreateNewShape(string text)
        {
            switch (text)
            {
                case "Rectangle":
                    NewShapeObject(SimpleShape.ShapeType.Rectangle);
                    break;
                case "Round Rectangle":
                    NewShapeObject(SimpleShape.ShapeType.RoundRectangle, 4.0f, 0.0f);
                    break;
                case "Oval":
                    NewShapeObject(SimpleShape.ShapeType.Oval, 4.0f, 0.0f);
                    break;
                case "Parallelogram":
                    NewShapeObject(SimpleShape.ShapeType.Parallelogram);
                    break;
                case "Diamond":
                    NewShapeObject(SimpleShape.ShapeType.Diamond);
                    break;
                case "Triangle":
                    NewShapeObject(SimpleShape.ShapeType.Triangle);
                    break;
                case "Right Triangle":
                    NewShapeObject(SimpleShape.ShapeType.RightTriangle);
                    break;
                case "Pentagon":
                    NewShapeObject(SimpleShape.ShapeType.Pentagon);
                    break;
                case "Hexagon":
                    NewShapeObject(SimpleShape.ShapeType.Hexagon);
                    break;
                case "Octagon":
                    NewShapeObject(SimpleShape.ShapeType.Octagon);
                    break;
                case "Trapezoid":
                    NewShapeObject(SimpleShape.ShapeType.Trapezoid);
                    break;
                case "Arc":
                    NewShapeObject(SimpleShape.ShapeType.Arc);
                    break;
                case "Arch":
                    NewShapeObject(SimpleShape.ShapeType.Arch);
                    break;
                case "Arc Upper":
                    NewShapeObject(SimpleShape.ShapeType.ArcUpper);
                    break;
                case "Arc Lower":
                    NewShapeObject(SimpleShape.ShapeType.ArcLower);
                    break;
                case "Bulge":
                    NewShapeObject(SimpleShape.ShapeType.Bulge);
                    break;
            }

        }

        /// <summary>
        /// Creates the chosen shape, then makes toolStripButton2 mirror that choice. The button
        /// gets the item's label as its tooltip, and shows the item's image or, when there is none,
        /// its text.
        /// </summary>
        private void basicToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            CreateNewShape((e.ClickedItem).Text);
            toolStripButton2.ToolTipText = ((e.ClickedItem).Text);
            if ((e.ClickedItem).Image == null)
            {
                toolStripButton2.Image = null;
                toolStripButton2.Text = (e.ClickedItem).Text;
            }
            else
            {
                toolStripButton2.Text = "";
                // new Bitmap(Image) copies the menu image, so the toolbar button holds its own
                // bitmap instead of sharing the menu item's.
                Bitmap img = new Bitmap((e.ClickedItem).Image);
                toolStripButton2.Image = img;
            }
        }

        /// <summary>
        /// Cut is copy then delete: the frame is removed only if CopySelectedFrame reports success.
        /// The frames tab is rebuilt and the Movie row selected in both cases.
        /// </summary>
        private void CutFrame()
        {
            if (CopySelectedFrame())
            {
                PlayStop();
                DeleteFrame(medFile.movie, selectedFrame);
            }

            InitFramesTab();
            timeLine1.SelectedItem = TimeLine.Rows.Movie;
        }

        private void linkCutFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CutFrame();
        }

        /// <summary>
        /// Deletes the selected frame and chooses the next selection by clamping the index to the
        /// last frame. Deleting index 2 of three frames leaves two frames and selects index 1.
        /// FrameClicked is called with the index plus one, as in the other handlers here.
        /// </summary>
        private void DeleteSelectedFrame()
        {
            PlayStop();
            DeleteFrame(medFile.movie, selectedFrame);
            // If the delete emptied the movie, AddFrame is called and the frame editors are
            // rebuilt so there is a frame to show.
            if (medFile.movie.FrameCount == 0)
            {
                AddFrame(medFile.movie);
                RepaintMovieFrame(0);
                InitalizeFrameEditPanel(options.Editor.Zoom);
                InitFramesTab();
            }
            if (selectedFrame >= medFile.movie.FrameCount) selectedFrame = medFile.movie.FrameCount - 1;
            // A negative index means the movie still has no frames. The timeline, sprite list,
            // current frame and frame window are then cleared instead.
            if (selectedFrame >= 0)
                FrameClicked(selectedFrame + 1);
            else
            {
                timeLine1.SelectedItem = TimeLine.Rows.Movie;
                SelectedFrame = null;
                spritesView.SetFrame(null);
                frameWindow.frame = null;
                frameWindow.SetFocusSprite(null);
                frameWindow.UpdateImage(true);
            }
            // The thumbnail selector is synced last, with the final index, which is -1 in the
            // empty case.
            framesSelect.SelectedFrame = selectedFrame;
        }

        private void linkDeleteEditFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DeleteSelectedFrame();
        }

        private void linkDeleteSprite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DeleteSelectedObjects();
        }

        /// <summary>
        /// Returns false without calling the movie when no sprite is focused; otherwise it passes
        /// on ExportSprite's result.
        /// </summary>
        private Boolean ExportFocusSprite(String fileName)
        {
            if (frameWindow.FocusSprite == null)
                return false;
            else
            {
                Boolean rc=medFile.movie.ExportSprite(frameWindow.FocusSprite, fileName);
                return rc;
            }        
        }

        //Use this to select file name for exporting -------- this is a real nice method to use
        private string SelectSaveFileName(string dir, string filename, string title)
        {
            // Shows a save dialog for template files and returns the chosen path, or an empty
            // string on cancel. dir is made absolute with Path.GetFullPath. If that throws, for
            // example on an empty or malformed path, the dialog opens with no initial directory.
            string fn = "";
            SaveFileDialog sa = new SaveFileDialog();
            sa.FileName = filename;
            try
            {
                sa.InitialDirectory = Path.GetFullPath(dir);
            }
            catch
            {
                sa.InitialDirectory = "";
            }
            sa.Title = title;
            // The filter is always the .met template filter, whatever the caller exports.
            // AddExtension adds the extension when the user types a name without one.
            sa.Filter = "Media Editor Template|*.met";
            sa.DefaultExt = "*.met";
            sa.AddExtension = true;

            DialogResult ret = sa.ShowDialog(this);
            if (ret == DialogResult.OK) fn = sa.FileName;
            return fn;
        }

        /// <summary>
        /// Open-file counterpart of the save helper: single selection, the caller's filter, and the
        /// same fallback when dir cannot be resolved.
        /// </summary>
        private string SelectOpenFileName(string dir, string filename, string title, string filter)
        {
            string fn = "";
            OpenFileDialog sa = new OpenFileDialog();
            sa.FileName = filename;
            try
            {
                sa.InitialDirectory = Path.GetFullPath(dir);
            }
            catch
            {
                sa.InitialDirectory = "";
            }
            sa.Title = title;
            sa.Multiselect = false;
            sa.Filter = filter;
            // The default extension is the filter's last four characters, so "Media Editor
            // Template|*.met" gives ".met". The filter must be at least four characters long, or
            // Substring throws.
            sa.DefaultExt = filter.Substring(filter.Length - 4);
            sa.AddExtension = true;

            DialogResult ret = sa.ShowDialog(this);
            if (ret == DialogResult.OK) fn = sa.FileName;
            return fn;
        }

        /// <summary>
        /// Exports the focused sprite to the chosen template file. Success rebuilds the templates
        /// view; failure shows a warning.
        /// </summary>
        private void linkExportFocusSprite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string fn = SelectSaveFileName(options.dirs.TemplatesDir, "", "Export Sprite As:");
            if (fn != "")
            {
                if (!ExportFocusSprite(fn))
                {
                    MessageBox.Show("Export Failed!", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    InitTemplatesView();
            }
        }

        /// <summary>
        /// Imports a template according to the type GetTemplateType reports. Effects go onto the
        /// focused sprite, a sprite goes into the selected frame, and a frame is added to the
        /// movie. messageBoxText starts as a default and each failing branch overwrites it. One
        /// warning is shown at the end on failure.
        /// </summary>
        private Boolean ImportTemplate(String fileName)
        {
            Boolean _result = true;
            String messageBoxText = "Not Implemented";
            switch (medFile.movie.GetTemplateType(fileName))
            {
                case MovieObject.TemplateTypes.Effects:
                    if (frameWindow.FocusSprite == null)
                    {
                        messageBoxText = "Please Select a Sprite First!";
                        _result = false;
                    }
                    else
                    {
                        _result = medFile.movie.ImportEffects(fileName, frameWindow.FocusSprite);
                        if (!_result)
                            messageBoxText = "Effects Import Failed!";
                        else
                        {
                            frameWindow.UpdateImage(true);
                            framesSelect.UpdateImage(selectedFrame);
                            timeLine1.InitializeView();
                        }

                    }
                    break;
                case MovieObject.TemplateTypes.Sprite:
                    // ImportSprite gets selectedFrame, which the link handler has already checked
                    // against 0..FrameCount-1. The returned sprite is then added to the frame open
                    // in the editor.
                    SpriteObject addSprite = medFile.movie.ImportSprite(fileName, selectedFrame);
                    if (addSprite == null)
                    {
                        messageBoxText = "Sprite Import Failed!";
                        _result = false;
                    }
                    else
                    {
                        frameWindow.frame.AddSprite(addSprite);
                        frameWindow.UpdateImage(true);
                        framesSelect.UpdateImage(selectedFrame);
                    }
                    break;
                case MovieObject.TemplateTypes.Frame:
                    FrameObject newFrame = medFile.movie.ImportFrame(fileName);
                    if (newFrame == null)
                    {
                        messageBoxText = "Frame Import Failed!";
                        _result = false;
                    }
                    else
                    {
                        // AddFrame returns the index where the frame was placed, and that index
                        // becomes selectedFrame. The thumbnail and the frames-tab entry are
                        // inserted at that index before the editor loads the frame from the movie.
                        selectedFrame = medFile.movie.AddFrame(newFrame);
                        framesSelect.AddFrameAt(newFrame, selectedFrame);
                        FrTabAddMovieFrameAt(newFrame, selectedFrame);
                        frameWindow.frame = medFile.movie.GetFrame(selectedFrame);
                        frameWindow.UpdateImage(true);
                        SelectFrame(selectedFrame);
                        frameWindow.SetFocusSprite(null);
                        RepaintMovieFrame(selectedFrame);
                    }
                    break;
                default:
                    messageBoxText = "Not a Media Editor Template!";
                    _result = false;
                    break;
            }

            // Failure shows the single message chosen above. Success rebuilds the timeline, shows
            // its selection and repaints the selected frame.
            if (!_result)
                MessageBox.Show(messageBoxText, "Template Import Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                timeLine1.InitializeView();
                timeLine1.ShowSelection();
                RepaintMovieFrame(selectedFrame);
            }
            return _result;
        }

        private void linkImportTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The guards run before any dialog opens: no file, no movie or an out-of-range
            // selectedFrame ends the handler, so ImportTemplate starts with a valid frame index.
            if (medFile == null) return;
            if (medFile.movie == null) return;
            if ((selectedFrame < 0) || (selectedFrame >= medFile.movie.FrameCount)) return;

            string fn = SelectOpenFileName(options.dirs.TemplatesDir, "", "Import Template:", "Media Editor Template|*.met");

            if (fn != "") ImportTemplate(fn);
        }

        private Boolean ExportSelectedFrame(String fileName)
        {
            // With no frame open, it warns and returns false. Otherwise it writes the frame with
            // ExportFrame and warns when that reports failure.
            if (frameWindow.frame == null)
            {
                MessageBox.Show("Nothing to export!", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                Boolean rc = medFile.movie.ExportFrame(frameWindow.frame, fileName);
                if (!rc)
                {
                    MessageBox.Show("Export Failed!", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);        
                }
                return true;
            }  
        }


        private void linkExportEditFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Exports the open frame as a template after a name is chosen, then rebuilds the
            // templates view whatever the export result.
            string fn = SelectSaveFileName(options.dirs.TemplatesDir, "", "Export Frame As:");
            if (fn != "")
            {
                ExportSelectedFrame(fn);
                InitTemplatesView();
            }
        }

        /// <summary>
        /// Configures and shows the video export dialog. It picks AVI output when the settings flag
        /// says so, builds a default output path and stops playback. Afterwards it remembers the
        /// output folder and may pass the file to the movie library event.
        /// </summary>
        private void ExportVideo()  
        {
            ExportVideoForm exVid ;
            if (GalraNo.GalraNoSettings.AVIOutput) 
                exVid = new ExportVideoForm(ExportVideoForm.VideoOutput.AVI); 
            else 
                exVid = new ExportVideoForm();

            exVid.medFile = medFile;
            // Inside GalraNo the movie goes to the media folder; on its own to the last export
            // folder, or the startup folder when that does not exist.
            if (!GalraNo.GalraNoSettings.LaunchWithoutGalraNo)
                exVid.FileName = GalraNo.GalraNoSettings.MediaDirectory;
            else if (Directory.Exists(options.dirs.AviOutDir))
                exVid.FileName = options.dirs.AviOutDir;
            else
                exVid.FileName = options.dirs.StartupDir + "\\";

            // The name is the movie file's name with its extension replaced, so Show.abc becomes
            // Show.avi appended to the folder. This is why the folder strings carry a trailing
            // backslash.
            exVid.FileName = exVid.FileName + Path.ChangeExtension(Path.GetFileName(movFileName), ".avi");
            exVid.pixConfig = options.Sign.SignType;
            exVid.MovieSizeLimit = ExportMoiveSizeLimit;
            
            PlayStop();

            // The watermark is switched off unless demomode is set; in demo mode the dialog's own
            // setting stays.
            if (!demomode) exVid.watermark = false;
            exVid.ShowDialog(this);
            // The folder is stored with a trailing backslash, so the next export can append a file
            // name to it directly.
            options.dirs.AviOutDir = Path.GetDirectoryName(exVid.FileName) + "\\";

            frameWindow.UpdateImage(true);
            // The library event fires only when the dialog reports an export, the library option
            // was chosen and the file exists on disk.
            if (exVid.VideoExported && exVid.ExportToLibrary && File.Exists(exVid.FileName))
                FireExportToMovieLibraryEvent(exVid.FileName);
        }

        private void linkExportMovie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ExportVideo();
        }

        private void exportMovieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportVideo();
        }

        private void linkDeleteFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DeleteSelectedFrame();
        }

        /// <summary>
        /// Imports a video into the open frame. A supported file is recorded by MEUtils, then
        /// playback stops. On a successful import the frame is marked changed, the timeline and
        /// image are refreshed, and the file's folder is remembered.
        /// </summary>
        private void toolStripAddVideo_Click(object sender, EventArgs e)
        {
            string FilesToAdd = "All Supported Files|*.avi;*.mpg;*.mpeg;*.m1v;*.mov;*.qt;*.opv"
+ "|Microsoft AVI|*.avi|MPEG|*.mpg;*.mpeg|Jalrobex Movie Files|*.opv";
            string FileName = SelectOpenFileName(options.dirs.AviInDir, "", "Import Video", FilesToAdd) ;
            System.GC.Collect();
            if (utils.IsFileSupported(FileName))
            {
                MEUtils.writeMoviePathToRegistry(FileName);
                PlayStop();
                // The last argument is false here and true in the image handler; that is the only
                // difference between the two import calls.
                if (ImportFileToFrame(medFile.movie, frameWindow.frame, FileName, false))
                {
                    frameWindow.FrameChanged = true;
                    timeLine1.InitializeView();
                    frameWindow.UpdateImage(true);
                    // Path.GetDirectoryName can throw on a malformed path. The catch keeps the old
                    // folder and leaves the finished import in place.
                    try
                    {
                        options.dirs.AviInDir = Path.GetDirectoryName(FileName) + "\\";
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Same flow as the video import, but for still images, with its own remembered folder and
        /// no registry step.
        /// </summary>
        private void toolStripAddImage_Click(object sender, EventArgs e)
        {
            string FilesToAdd = "All Supported Files|*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.tif;*.tiff;"
 + "|JPEG image|*.jpg;*.jpeg|BMP file|*.bmp|PNG image|*.png|GIF image|*.gif|TIFF image|*.tif;*.tiff";
            string FileName = SelectOpenFileName(options.dirs.PicInDir, "", "Import Image", FilesToAdd);
            if (utils.IsFileSupported(FileName))
            {
                PlayStop();
                if (ImportFileToFrame(medFile.movie, frameWindow.frame, FileName, true))
                {
                    frameWindow.FrameChanged = true;
                    timeLine1.InitializeView();
                    frameWindow.UpdateImage(true);
                    try
                    {
                        options.dirs.PicInDir = Path.GetDirectoryName(FileName) + "\\";
                    }
                    catch
                    { }
                }
            }
        }

        #region Export-Import Sprites/Frames
        private Boolean ExportSelectedSpriteEffects(String fileName)
        {
            if (frameWindow.frame == null)
            {
                MessageBox.Show("Nothing to export!", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                // Writes the focused sprite's effects to the template file and warns when
                // ExportEffects reports failure.
                Boolean rc = medFile.movie.ExportEffects(frameWindow.FocusSprite, fileName);
                if (!rc)
                {
                    MessageBox.Show("Export Failed!", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return true;
            }
        }

        private void linkExporEffects_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A focused sprite is required before the save dialog opens. After a named export the
            // templates view is rebuilt.
            if (frameWindow.FocusSprite == null)
            {
                MessageBox.Show("Please select a speite first!", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string fn = SelectSaveFileName(options.dirs.TemplatesDir, "", "Export Sprite Effects:");
                if (fn != "")
                {
                    ExportSelectedSpriteEffects(fn);
                    InitTemplatesView();
                }
            }
        }

        private void linkAddEditFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Adds a frame to the movie and moves the timeline selection to the Frames row.
            AddFrame(medFile.movie);
            timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }

        #endregion

        private void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void linkLabel26_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CopyObject();
        }

        private void linkLabel27_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Cut for objects: the copy is made before the selected objects are deleted.
            CopyObject();
            DeleteSelectedObjects();
        }

        private void linkPasteSprite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PasteCopiedObject();
        }

        private void toolStripPalette_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void toolStripPalette_MouseUp(object sender, MouseEventArgs e)
        {

        }

        private void cbPalettes_DropDownClosed(object sender, EventArgs e)
        {
            // Stores the chosen palette index in options, then rebuilds the swatch images from
            // that palette's colours. This relies on an entry being selected, since SelectedIndex
            // is -1 when none is.
            options.palette.selected = cbPalettes.SelectedIndex;
            CreatePaletteImages(options.palette.items[options.palette.selected].Colors);
        }

        private void thicknessToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Maps the labels "1 pixel" through "9 pixels" to widths 1 to 9. Any other label
            // leaves w at 0, and no change is made.
            int w = 0;
            switch ((e.ClickedItem).Text)
            {
                case "1 pixel":
                    w = 1;
                    break;
                case "2 pixels":
                    w = 2;
                    break;
                case "3 pixels":
                    w = 3;
                    break;
                case "4 pixels":
                    w = 4;
                    break;
                case "5 pixels":
                    w = 5;
                    break;
                case "6 pixels":
                    w = 6;
                    break;
                case "7 pixels":
                    w = 7;
                    break;
                case "8 pixels":
                    w = 8;
                    break;
                case "9 pixels":
                    w = 9;
                    break;
            }
            if (w > 0) LineThicknessChange(w);
        }

        private void offsetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the shadow offset panel for the focused sprite, loaded with its current
            // offset. Nothing happens if the panel is already showing or no sprite is focused.
            if (shadowSettings.Visible) return;
            if (frameWindow.FocusSprite == null) return;
            Point p = GetObjectShadowOffset();
            shadowSettings.X = p.X;
            shadowSettings.Y = p.Y;
            shadowSettings.Visible = true;
        }

        private void rewindStripButton_Click(object sender, EventArgs e)
        {
            // While playing, it restarts from the first frame: stop, FrameClicked(1) selects index
            // 0, then play. When stopped, it only reselects the current frame.
            if (renderer.State == PlayerObject.PlayerStates.Playing)
            {
                PlayStop();
                FrameClicked(1);
                PlayStart();
            }
            else
                FrameClicked(selectedFrame + 1);
        }

        private void backStripButton_Click(object sender, EventArgs e)
        {
            // Steps back one frame. Because FrameClicked takes the index plus one, passing
            // renderer.CurrFrame selects the frame before it, so CurrFrame 3 selects index 2.
            // Playback then resumes. When stopped, the same rule applies to selectedFrame, and
            // frame 0 stays where it is.
            if (renderer.State == PlayerObject.PlayerStates.Playing)
            {
                PlayStop();
                if (renderer.CurrFrame > 0)
                    FrameClicked(renderer.CurrFrame);
                PlayStart();
            }
            else
            {
                if (selectedFrame > 0)
                    FrameClicked(selectedFrame);
            }
        }
    }
}
