/*
 * Handles a group of editor events: stepping to the next frame, closing with a save prompt,
 * inserting date, time and temperature tokens as text, undo, applying settings dialogs, and
 * importing images and bitmap fonts. Token insertion starts at a menu click. GetFormatString turns
 * the visible menu text into a placeholder. AddTokenObject then either appends it to the focused
 * text sprite when Ctrl is held, or builds a new text object in the editor's default token format.
 * Many handlers call PlayStop first, so playback is halted while the movie or selection changes.
 * The handlers share medFile.movie, renderer, frameWindow, options and undoMgr.
 */
namespace ezMELibrary
{
    using DShowNET;
    using ezMELibrary.Properties;
    using ezMELibrary.MEDClasses;
    using EventLog;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public partial class UserControlME3 : System.Windows.Forms.UserControl
    {
        public static bool isRendering = false;
        private static long mmcounter = 0L;
        /// <summary>
        /// The values are distinct powers of two, so they can be combined as bit flags; for example
        /// OP_FILL | OP_SHADOW is 5 and OP_LINE | OP_SHADOW is 6.
        /// </summary>
        private enum OpacityFlags
        {
            OP_FILL = 1,
            OP_LINE = 2,
            OP_SHADOW = 4
        }

        private enum ToolStrips
        {
            /// <summary>
            /// None is -1 so it cannot collide with the other members, whose values start at 6.
            /// </summary>
            None = -1,
            Fill = 6,
            Line = 7,
            Shadow = 8,
            Opactity = 9,
            Font = 10
        }

        #region Movie and Frame Management

        /// <summary>
        /// Moves the selection forward by one frame. During playback it reads renderer.CurrFrame;
        /// otherwise it reads selectedFrame. On the last frame the selection stays put, although
        /// playback is still restarted.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing)
            {
                PlayStop();
                // FrameClicked takes a one-based frame number, so adding 2 to the current
                // zero-based index selects the next frame. The bound check stops on the last frame.
                if (renderer.CurrFrame < medFile.movie.FrameCount - 1)
                    FrameClicked(renderer.CurrFrame + 2);
                PlayStart();
            }
            else
               if (selectedFrame < medFile.movie.FrameCount - 1)
                FrameClicked(selectedFrame + 2);
        }
        #endregion
        #region ShadowColor
        private void shadowColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Seeding the dialog with the current shadow color means that pressing OK without
            // changes reapplies the same color.
            this.colorDialog1.Color = GetObjectShadowColor();
            this.colorDialog1.AllowFullOpen = true;
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            DialogResult result = this.colorDialog1.ShowDialog(this);

            // Only OK applies the color. It goes to the focused object through ShadowColorChange
            // and is also stored in options.Object.shadow. UpdateControls then refreshes the
            // toolbar state. Cancel leaves everything unchanged.
            if(result == DialogResult.OK)
            {
                ShadowColorChange(this.colorDialog1.Color);
                options.Object.shadow.Color = this.colorDialog1.Color;
                UpdateControls();
            }
        }
        #endregion

        #region Shutdown
        public void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
                // Options are saved first, so they persist even if the close is cancelled below.
                options.SaveConfiguration();
                if (medFile != null)
                {
                    if (medFile.movie != null)
                    {
                        if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing)
                            PlayStop();
                        // The prompt appears only when a movie is loaded and either the current
                        // frame or the movie has been marked changed. Undo of a single object sets
                        // FrameChanged, so it counts here too.
                        if (frameWindow.FrameChanged | movieChanged)
                        {
                            AskToSave frmAskToSave = new AskToSave();
                            DialogResult result = frmAskToSave.ShowDialog(this);

                            // For Yes, closing continues only if SaveMovieAs returns true. A false
                            // result cancels the close, so unsaved work stays open.
                            if (result == DialogResult.Yes)
                                if (!SaveMovieAs())
                                {
                                    e.Cancel = true;
                                    return;
                                }

                            // Cancel keeps the control open. Any other answer, such as No, falls
                            // through to e.Cancel = false and closes without saving.
                            if (result == DialogResult.Cancel)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
                e.Cancel = false;
        }

        #endregion

        #region Menu commands
		
		
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Exceptions from closing, including a null form when the control is not hosted on
			// one, are caught and dropped here.
			try
			{
				// The host form's closing asks to save (Form1_FormClosing).
				this.FindForm().Close();
			}
			catch (Exception ex)
			{
			}
		}
        #endregion





        #region SetDates

        private void linkInsertEditFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The frame is inserted before repainting, so RepaintMovieFrame draws the new frame at
            // that index. The timeline is then switched to the Frames row and the same index is
            // reselected, which leaves the inserted frame in focus.
            InsertFrame(medFile.movie, selectedFrame);
            RepaintMovieFrame(selectedFrame);
            timeLine1.SelectedItem = TimeLine.Rows.Frames;
            SelectFrame(selectedFrame);

        }

        /// <summary>
        /// Maps menu text to a placeholder through a case-insensitive match made by lowercasing the
        /// input. Dates give {d0} to {d14}, times give {t0} to {t7}, Celsius gives {c0} or {c1},
        /// and Fahrenheit gives {f0} or {f1}. For example, "Long Date" becomes "long date" and
        /// returns "{d1}", and "25°C" becomes "25°c" and returns "{c0}". Unmatched text returns "",
        /// which CreateNewTokenObject and AddTokenObject treat as nothing to insert. A null
        /// argument throws on ToLower.
        /// </summary>
        public string GetFormatString(string formatText)
        {
            string returnString = "";
            switch (formatText.ToLower())
            {
                case "short date":
                    returnString = "{d0}";
                    break;
                case "long date":
                    returnString = "{d1}";
                    break;
                case "year and month":
                    returnString = "{d2}";
                    break;
                case "month and day":
                    returnString = "{d3}";
                    break;
                case "month":
                    returnString = "{d4}";
                    break;
                case "day of week":
                    returnString = "{d5}";
                    break;
                case "m/d/yyyy":
                    returnString = "{d6}";
                    break;
                case "mm/dd/yy":
                    returnString = "{d7}";
                    break;
                case "m/d":
                    returnString = "{d8}";
                    break;
                case "mm/dd":
                    returnString = "{d9}";
                    break;
                case "d.m.yyyy":
                    returnString = "{d10}";
                    break;
                case "dd.m.yyyy":
                    returnString = "{d11}";
                    break;
                case "dd.mm.yy":
                    returnString = "{d12}";
                    break;
                case "d.m":
                    returnString = "{d13}";
                    break;
                case "dd.mm":
                    returnString = "{d14}";
                    break;
                case "h:mm am/pm":
                    returnString = "{t0}";
                    break;
                case "hh:mm am/pm":
                    returnString = "{t1}";
                    break;
                case "h:mm:ss am/pm":
                    returnString = "{t2}";
                    break;
                case "hh:mm:ss am/pm":
                    returnString = "{t3}";
                    break;
                case "h:mm (24 hour)":
                    returnString = "{t4}";
                    break;
                case "hh:mm (24 hour)":
                    returnString = "{t5}";
                    break;
                case "h:mm:ss (24 hour)":
                    returnString = "{t6}";
                    break;
                case "hh:mm:ss (24 hour)":
                    returnString = "{t7}";
                    break;
                case "25°c":
                    returnString = "{c0}";
                    break;
                case "25.0°c":
                    returnString = "{c1}";
                    break;
                case "77°f":
                    returnString = "{f0}";
                    break;
                case "77.0°f":
                    returnString = "{f1}";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Clears the check on every sibling in the clicked item's drop-down except the clicked
        /// item, whose state is left as it is. Entries that are not ToolStripMenuItem, such as
        /// separators, fail the cast and are skipped by the catch, so the loop still reaches every
        /// item. The owner must be a ToolStripDropDownMenu, or the first cast throws to the caller.
        /// </summary>
        private void UncheckMenuItems(ToolStripItemClickedEventArgs e)
        {
            ToolStripDropDownMenu toolStripDropDownMenu = (ToolStripDropDownMenu)e.ClickedItem.Owner;
            for (int i = 0; i < toolStripDropDownMenu.Items.Count; i++)
            {
                try
                {
                    ToolStripMenuItem tsmi = (ToolStripMenuItem)toolStripDropDownMenu.Items[i];
                    if (tsmi != e.ClickedItem)
                        tsmi.Checked = false;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns false for an empty placeholder before touching any state. Otherwise it clears
        /// the focus so a new sprite is created rather than an existing one edited. It loads the
        /// editor text box with the options font and the placeholder, then builds a text or
        /// artistic-text object from the box's lines. Any other DefaultTokenFormat returns false
        /// without creating anything.
        /// </summary>
        private bool CreateNewTokenObject(string typestr)
        {
            if (typestr == "")
                return false;
            frameWindow.SetFocusSprite(null);
            textEditor.textBox.Font = options.Object.Font.font;
            textEditor.textBox.Text = typestr;
            bool success = true;
            switch (options.Editor.DefaultTokenFormat)
            {
                case TokenFormat.Text:
                    NewText(textEditor.textBox.Lines);
                    break;
                case TokenFormat.Wordart:
                    NewArtisticText(textEditor.textBox.Lines);
                    break;
                default:
                    success = false;
                    break;
            }
            return success;
        }

        /// <summary>
        /// Works only when the focused sprite is text or artistic text, and returns false otherwise
        /// or when nothing is focused. Selected text is deleted first. The token is always appended
        /// at the end, not at the caret, with one space before it when the box is not empty. For
        /// example, "Today" with no selection plus "{d0}" gives "Today {d0}".
        /// </summary>
        private bool AddTokenToText(string typestr)
        {
            ezMELibrary.MEDClasses.SpriteObject sprite = frameWindow.FocusSprite;
            if (sprite == null)
                return false;
            if (IsArtisticText(sprite) || IsText(sprite))
            {
                if (textEditor.textBox.SelectionLength != 0)
                    textEditor.textBox.Text = textEditor.textBox.Text.Remove(textEditor.textBox.SelectionStart, textEditor.textBox.SelectionLength);
                if (textEditor.textBox.Text != "")
                    textEditor.textBox.AppendText(" ");
                textEditor.textBox.AppendText(typestr);
                return true;
            }
            else
                return false;
        }

        private bool AddTokenObject(string typestr)
        {
            bool success = false;
            if (typestr == "")
                return false;
            bool CtrlIsDown = utils.CtrlKeyIsDown();
            // This condition is equivalent to FocusSprite != null && CtrlIsDown. Only Ctrl with a
            // focused sprite appends to it; every other case creates a new object. If the focused
            // sprite is not text, the append returns false and no new object is made.
            if (!(frameWindow.FocusSprite == null || !CtrlIsDown))
                success = AddTokenToText(typestr);
            else
                success = CreateNewTokenObject(typestr);

            return success;
        }

        
        private void tssbDates_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string selectionText = e.ClickedItem.Text;

            string typestr = "";
            // Sibling checks are cleared before inserting, so the checked item afterwards is the
            // one toolStripMode_ItemClicked reuses when the button face is clicked.
            UncheckMenuItems(e);
            typestr = GetFormatString(selectionText);

            // On success the text box is enabled and the tab at index 2 is shown, so the inserted
            // token can be edited straight away.
            if (AddTokenObject(typestr))
            {
                textEditor.textBox.Enabled = true;
                tabFrameProps.SelectTab(2);
            }
            // The split button's tooltip is set to owner text plus item text, for example "Date:
            // Long Date", even when insertion failed. If a cast fails, the tooltip update is
            // simply skipped.
            try
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)e.ClickedItem;
                ToolStripDropDownMenu toolStripDropDownMenu = (ToolStripDropDownMenu)e.ClickedItem.Owner;
                if (tsmi == e.ClickedItem)
                {
                    toolStripDropDownMenu.OwnerItem.ToolTipText = toolStripDropDownMenu.OwnerItem.Text + ": " + tsmi.Text;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles clicks on a mode toolbar button. Items that are not ToolStripSplitButton fail
        /// the cast and the catch ends the handler. For the Date, Time and Temperature buttons it
        /// re-inserts the token of the first checked entry in the drop-down. If no entry is
        /// checked, nothing is added.
        /// </summary>
        private void toolStripMode_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                ToolStripSplitButton tssb = (ToolStripSplitButton)e.ClickedItem;
                if (tssb.Pressed)
                    return;
                bool CtrlIsDown = utils.CtrlKeyIsDown();
                switch (e.ClickedItem.Text)
                {
                    case "Date":
                    case "Time":
                    case "Temperature":
                        // The break exits the loop after the first checked entry, so at most one
                        // token is added per click. Non-menu entries throw and are skipped.
                        for (int i = 0; i < tssb.DropDownItems.Count; i++)
                        {
                            try
                            {
                                ToolStripMenuItem tsmi = (ToolStripMenuItem)tssb.DropDownItems[i];
                                if (tsmi.Checked)
                                {
                                    string typestr = GetFormatString(tsmi.Text);
                                    AddTokenObject(typestr);
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion





        #region Objects


        private void toolStripOutlineSettings_ButtonClick(object sender, EventArgs e)
        {
            // Reapplies the stored outline color from options to the focused object, then
            // refreshes the toolbar.
            PlayStop();
            LineColorChange(options.Object.outline.Color);
            UpdateControls();
        }
        #endregion

        #region Timeline
        /// <summary>
        /// Enables Undo exactly when undoMgr holds at least one entry. It runs after each undo, so
        /// the menu item turns off once the history is empty.
        /// </summary>
        private void updateUndoControl()
        {
            if (undoMgr.Count > 0)
                undoToolStripMenuItem.Enabled = true;
            else
                undoToolStripMenuItem.Enabled = false;
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayStop();
            if (undoMgr.Count == 0)
                return;

            // These -1 values are defaults that undoMgr.Undo may overwrite through ref. Which of
            // them are meaningful depends on the returned UndoType. UndoType.None, or any unlisted
            // type, only refreshes the Undo menu item at the end.
            int FrameX = -1;
            int SpriteX = -1;
            int FXX = -1;

            UndoManager.UndoType undoType = UndoManager.UndoType.None;

            undoType = undoMgr.Undo(medFile.movie, ref FrameX, ref SpriteX, ref FXX);
            switch (undoType)
            {
                // Restoring a single frame only needs the frame reselected. Focus is cleared
                // because the previously focused sprite may no longer exist in the restored frame.
                case UndoManager.UndoType.SingleFrame:
                    SelectFrame(FrameX);
                    frameWindow.SetFocusSprite(null);
                    break;
                // Restoring the whole movie rebuilds the frame list, repaints every frame and
                // reinitialises the frame panel before selecting FrameX. That order means the
                // selection is made against the rebuilt views. FrameX + 1 is passed because
                // FrameClicked takes a one-based number.
                case UndoManager.UndoType.EntireMovie:
                    ShowMovieFrames();
                    RepaintMovieFrames();
                    framesSelect.InitializePanel();
                    SelectFrame(FrameX);
                    timeLine1.SelectedItem = TimeLine.Rows.Frames;
                    FrameClicked(FrameX + 1);
                    frameWindow.FocusSprite = null;
                    break;
                case UndoManager.UndoType.SingleSprite:
                    SelectFrame(FrameX);
                    FrameClicked(FrameX + 1);
                    // A SpriteX of -1 means the undo reported no sprite, so the existing focus is
                    // left as it is.
                    if (SpriteX != -1)
                        frameWindow.SetFocusSprite((ezMELibrary.MEDClasses.SpriteObject)SelectedFrame.Sprites[SpriteX]);
                    break;
                case UndoManager.UndoType.SingleObject:
                    // This case has no -1 guard, so FrameX and SpriteX must both be valid indexes
                    // or the lookup throws. The owner frame's static image is re-rendered first.
                    // Then the frame window, sprite list, text editor and timeline are all pointed
                    // at the restored sprite. FrameChanged is set so that closing prompts to save.
                    SpriteObject spr = (SpriteObject)medFile.movie.GetFrame(FrameX).Sprites[SpriteX];
                    spr.OwnerFrame().RenderStaticFrame(true);
                    frameWindow.frame = spr.OwnerFrame();
			        frameWindow.SetFocusSprite(spr);
                    spritesView.SetFrame(spr.OwnerFrame());
                    spritesView.FocusSprite = spr ;
                    textEditor.SetSpriteObject(spr);
                    timeLine1.focusSprite = spr;
                    timeLine1.focusFX = null;
                    timeLine1.ShowSelection();
                    spritesView.UpdateProperties(2);
                    frameWindow.FrameChanged = true;
                    frameWindow.UpdateImage(true);
                    break;
            }
            updateUndoControl();
         }


        #endregion

        #region KeyPress
        private void frameWindow_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        #endregion

        #region Sprites and Objects
        private void spriteUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All four sprite-move commands act only while the tab named "tabPage3" is selected,
            // and each nudges by one step. Negative y moves up and negative x moves left.
            if (tabControl1.SelectedTab.Name.Equals("tabPage3"))
                frameWindow.ArrowKeyMove(0, -1);
        }

        private void spriteDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name.Equals("tabPage3"))
                frameWindow.ArrowKeyMove(0, 1);
        }

        private void spriteLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name.Equals("tabPage3"))
                frameWindow.ArrowKeyMove(-1, 0);
        }

        private void spriteRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name.Equals("tabPage3"))
                frameWindow.ArrowKeyMove(1, 0);
        }

        private void signPropertyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            FormOptions SettingForm = new FormOptions();
            SettingForm.Options = options;  
            // OK copies the dialog's options back and saves them at once; Cancel changes nothing.
            // The following calls re-initialise every view that depends on the frame rate, sign
            // type, zoom, palette or dynamic-content setting. framesSelect and frameWindow receive
            // the new sign type before they redraw.
            if (SettingForm.ShowDialog(this) == DialogResult.OK)
            {
                options.Assign(SettingForm.Options);  
                options.SaveConfiguration();

                TargetFrameRate = options.Sign.PlayBackFrameRate;
                framesSelect.pixConfig = options.Sign.SignType;
                framesSelect.UpdateAllImages();

                ShowMovieFrames();
                RepaintMovieFrames();
                                                
                InitalizeFrameEditPanel(options.Editor.Zoom);
                InitFramesTab();
                frameWindow.pixelConfig = options.Sign.SignType;
                // The palette image is rebuilt from the colors of the entry at
                // options.palette.selected, which must be a valid index into items.
                CreatePaletteImages(options.palette.items[options.palette.selected].Colors);
                spritesView.SetFrame(frameWindow.frame);
                frameWindow.UpdateImage(true);
                
                EnableDynamicDataControls(options.Editor.DynamicContent);
            }
        }

        private void defaultSignSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MEUtils Utils = new MEUtils();
            try
            {
                // The dialog is seeded with the current width, height and movie size limit. On OK
                // each new value is stored in its field and written to the registry as a string
                // under the same key.
                FormSignDefaultOptions SettingForm = new FormSignDefaultOptions(this.defaultWidth, this.defaultHeight, ExportMoiveSizeLimit);

                SettingForm.ShowDialog(this);
                if (SettingForm.DialogResult == DialogResult.OK)
                {
                    this.defaultHeight = SettingForm.SignHeight;
                    string key = "Software\\Jalrobex Displays\\MediaEditor3\\";
                    string valueName = "SignHeight";
                    Utils.WriteRegKeyStringValue(key, valueName, this.defaultHeight.ToString());
                    this.defaultWidth = SettingForm.SignWidth;

                    key = "Software\\Jalrobex Displays\\MediaEditor3\\";
                    valueName = "SignWidth";
                    Utils.WriteRegKeyStringValue(key, valueName, this.defaultWidth.ToString());
                    this.ExportMoiveSizeLimit= SettingForm.SignMoiveSizeLimit;
                    key = "Software\\Jalrobex Displays\\MediaEditor3\\";
                    valueName = "MovieSizeLimit";
                    Utils.WriteRegKeyStringValue(key, valueName, this.ExportMoiveSizeLimit.ToString());
                }
            }
            catch (Exception ex)
            {
				// Any exception, including one from the registry writes, is logged with its
				// message, stack trace and source. Values already assigned before the failure stay
				// assigned.
				EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }
        }


        #endregion

        #region Graphics

        
        private void splitContainer6_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        #endregion

        #region Frames
        #region Images

        private void linkLabelAddImgFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PlayStop();
            string filter = "All Supported Files|*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.tif;*.tiff;|" +
                      "JPEG image|*.jpg;*.jpeg|" +
                      "BMP file|*.bmp|" +
                      "PNG image|*.png|" +
                      "GIF image|*.gif|" +
                      "TIFF image|*.tif;*.tiff";

            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = filter;
            ofd.Multiselect = true;
            int imageCount = 0;
            // Each selected file that passes IsFileSupported is loaded as a bitmap and appended as
            // a new frame. A file that fails to load is skipped without stopping the others, and
            // imageCount counts only the frames actually added.
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (string imgFileName in ofd.FileNames)
                {
                    try
                    {
                        if (utils.IsFileSupported(imgFileName))
                        {
                            System.Drawing.Image Image = new System.Drawing.Bitmap(imgFileName);
                            AddImageFrame(medFile.movie, Image);
                            timeLine1.SelectedItem = TimeLine.Rows.Frames;
                            imageCount++;
                        }
                    }
                    catch
                    {
                    }
                }
                // The refresh runs only if at least one frame was added. PicInDir is set to the
                // folder of ofd.FileName, which is the first selected file, with a trailing
                // backslash. A multi-selection always shares one folder, so this covers all of
                // them.
                if (imageCount > 0)
                {
                    try
                    {
                        frameWindow.FrameChanged = true;
                        timeLine1.InitializeView();
                        frameWindow.UpdateImage(true);
                        options.dirs.PicInDir = System.IO.Path.GetDirectoryName(ofd.FileName) + "\\";
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion

        #region Movie Tree
        private void linkDeleteMovie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }


        #endregion


        #endregion


        #region TransitionWindow

        private void transitionWindowDefault_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void transitionWindowDefault_OnTransitionChanged(object sender, EventArgs e, int Index, int Style)
        {
            // The stored transition is read from the window's TransitionStyle property and cast to
            // TransitionTypes, rather than from the event arguments.
            options.Frame.Transition = (Transitions.TransitionTypes)transitionWindowDefault.TransitionStyle;
        }
        #endregion

        #region PalletComboBox
        private void toolStripButtonBMPFont_Click(object sender, EventArgs e)
        {
            // Playback is stopped and focus cleared so that NewBMPText creates a separate object.
            // That object starts with the text "BMP TEXT", and tab 3 is opened to edit it.
            PlayStop();
            frameWindow.SetFocusSprite(null);
            NewBMPText("BMP TEXT");
            tabFrameProps.SelectTab(3);

        }

        #endregion

        private void addBMPFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "BMP Font Files (.ofn)|*.ofn";
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (string bmpFile in ofd.FileNames)
                {
                    // Each chosen .ofn file is copied into the font directory under its own file
                    // name. A file with that name already there is left untouched, which also
                    // avoids the exception File.Copy throws when its target exists.
                    string fileName = Path.Combine(GalraNo.GalraNoSettings.FontDirectory, Path.GetFileName(bmpFile));
                    if (!File.Exists(fileName))
                    {
                        File.Copy(bmpFile, fileName);
                    }
                }
            }
            // The font list is refreshed even when the dialog was cancelled, which simply reloads
            // the same fonts.
            bmpTextEditor.RefreshFonts();
        }




        /// <summary>
        /// These delegate types are nested in the control, so code outside it refers to them as
        /// UserControlME3.OnRenderEventHandler and UserControlME3.ExportMovieToLibraryHandler.
        /// </summary>
        public delegate void OnRenderEventHandler(long period);
        public delegate void ExportMovieToLibraryHandler(string FileName);
    }
}
