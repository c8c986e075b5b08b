/*
 * Drives the editor control's transition picker, startup, playback and movie file handling.
 * Choosing a transition group fills pnlTransitions with one TransitionWindow per enum value. A
 * transition changed on a frame strip entry sets that frame's transition and makes it the selected
 * frame. Form1_Load reads the sign size and export limit from the registry, asks for them when
 * they are missing, then builds the movie, zoom and editor views. PlayStart arms playtimer and
 * sets the renderer to Playing, Form1_OnRender draws while that state lasts, and PlayStop disables
 * the timer again; the frame-window handlers keep spritesView, framesSelect, timeLine1 and
 * textEditor on the same focus sprite and frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary;
using System.Diagnostics;

namespace ezMELibrary
{
    public partial class UserControlME3 : UserControl
    {
        /// <summary>
        /// Replaces the panel's contents with one animated TransitionWindow per Flip value. The
        /// local Flip value is only used to get the enum type. ListEnumValues returns that type's
        /// values, and each one is passed as an int style along with its running position 0, 1, 2,
        /// so the controls appear in the order the list gives.
        /// </summary>
        private void ShowFlipsInPanel(FlowLayoutPanel panel)
        {
                int i = 0;

                // Clears the previous group first so the second loop below only sees the controls
                // added here.
                RemoveTransitionControls(panel);
                ezMELibrary.MEDClasses.Transitions.Flip one = ezMELibrary.MEDClasses.Transitions.Flip.fromLeft8;
                System.Collections.ArrayList al = ListEnumValues(one.GetType());

                foreach (ezMELibrary.MEDClasses.Transitions.Flip f in al)
                    AddTransitionControl(panel, (int)f, i++);

                // Every control in the panel is cast to TransitionWindow, so after
                // RemoveTransitionControls the panel must hold nothing else. AllowDrop is turned
                // off so nothing can be dropped onto these palette entries.
                i = 0;
                while (i < panel.Controls.Count)
                {
                    TransitionWindow tw = (TransitionWindow)panel.Controls[i];
                    tw.Visible = true;
                    tw.Animated = true;
                    tw.AllowDrop = false;
                    i++;
                }

        }

        /// <summary>
        /// Same pattern as the flip palette, built from the Blinds enum values, with each entry
        /// animated.
        /// </summary>
        private void ShowBlindsInPanel(FlowLayoutPanel panel)
        {

            int i = 0;

            RemoveTransitionControls(panel);
            ezMELibrary.MEDClasses.Transitions.Blinds one = ezMELibrary.MEDClasses.Transitions.Blinds.fromLeft8;
            System.Collections.ArrayList al = ListEnumValues(one.GetType());

            foreach (ezMELibrary.MEDClasses.Transitions.Blinds f in al)
                AddTransitionControl(panel, (int)f, i++);

            i = 0;
            while (i < panel.Controls.Count)
            {
                TransitionWindow tw = (TransitionWindow)panel.Controls[i];
                tw.Visible = true;
                tw.Animated = true;
                tw.AllowDrop = false;
                i++;
            }

        }

        /// <summary>
        /// Fills the panel from the Special enum; unlike the other groups in this file, these
        /// entries are left not animated.
        /// </summary>
        private void ShowSpecialsInPanel(FlowLayoutPanel panel)
        {

            int i = 0;

            RemoveTransitionControls(panel);
            ezMELibrary.MEDClasses.Transitions.Special one = ezMELibrary.MEDClasses.Transitions.Special.Random;
            System.Collections.ArrayList al = ListEnumValues(one.GetType());

            foreach (ezMELibrary.MEDClasses.Transitions.Special f in al)
                AddTransitionControl(panel, (int)f, i++);

            i = 0;
            while (i < panel.Controls.Count)
            {
                TransitionWindow tw = (TransitionWindow)panel.Controls[i];
                tw.Visible = true;
                tw.Animated = false;
                tw.AllowDrop = false;
                i++;
            }

        }

        /// <summary>
        /// Fills the panel from the Reveal enum, which is what the "wipes" group shows; entries are
        /// animated.
        /// </summary>
        private void ShowWipesInPanel(FlowLayoutPanel panel)
        {
            int i = 0;

            RemoveTransitionControls(panel);
            ezMELibrary.MEDClasses.Transitions.Reveal designType = ezMELibrary.MEDClasses.Transitions.Reveal.fromLeft;
            System.Collections.ArrayList al = ListEnumValues(designType.GetType());

            foreach (ezMELibrary.MEDClasses.Transitions.Reveal td in al)
                AddTransitionControl(panel, (int)td, i++);

            i = 0;
            while (i < panel.Controls.Count)
            {
                TransitionWindow tw = (TransitionWindow)panel.Controls[i];
                tw.Visible = true;
                tw.Animated = true;
                tw.AllowDrop = false;
                i++;
            }
        }

        /// <summary>
        /// Maps a group name from listBoxTransitions to the method that fills pnlTransitions.
        /// Matching goes through ToLower, so "Wipes" and "wipes" both match. A name with no case
        /// leaves the panel as it was.
        /// </summary>
        private void InitTransitionsPanel(string GroupName)
        {
            switch (GroupName.ToLower())
            {
                case "wipes":
                    ShowWipesInPanel(pnlTransitions);
                    break;
                case "pushes":
                    ShowPushesInPanel(pnlTransitions);
                    break;
                case "slides":
                    ShowSlidesInPanel(pnlTransitions);
                    break;
                case "expands":
                    ShowExpandsInPanel(pnlTransitions);
                    break;
                case "shrinks":
                    ShowShrinksInPanel(pnlTransitions);
                    break;

                case "rotates":
                    ShowRotatesInPanel(pnlTransitions);                    
                    break;
                case "special":
                    ShowSpecialsInPanel(pnlTransitions);
                    break;
                case "dissolves":
                    ShowDissolvesInPanel(pnlTransitions);
                    break;
                case "flips":
                    ShowFlipsInPanel(pnlTransitions);
                    break;
                case "blinds":
                    ShowBlindsInPanel(pnlTransitions);
                    break;

            }

        }

        /// <summary>
        /// Runs on every selection change; a null selection is ignored, so the panel keeps its last
        /// group.
        /// </summary>
        private void listBoxTransitions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxTransitions.SelectedItem != null)
            {
                string GroupName = listBoxTransitions.SelectedItem.ToString();
                InitTransitionsPanel(GroupName);
            }
        }

        /// <summary>
        /// A left press starts a drag that carries the first color of the currently selected
        /// palette item. DoDragDrop does not return until the drag ends, so mouseButton is recorded
        /// only afterwards. A press with any button also moves the timeline selection to the frames
        /// row.
        /// </summary>
        private void pnlTransitions_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DoDragDrop(options.palette.items[options.palette.selected].Colors[0], DragDropEffects.Move);
                mouseButton = e.Button;
            }

            timeLine1.SelectedItem = TimeLine.Rows.Frames;

        }

        private void TransitionPanel_OnTransitionClicked(object sender, EventArgs e, int index, int Style)
        {
        }

        /// <summary>
        /// Applies a transition style to a frame given by a 1-based index into pnlFrames. Each
        /// child Panel there holds its TransitionWindow at Controls[0] and its FrameWindowPanel at
        /// Controls[1]. The previously selected entry is first deselected and stops animating.
        /// Then, for index 3 for example, selectedFrame becomes 2, that frame's transition is set
        /// to Style, and the frame window, timeline and editors switch to it with no focus sprite.
        /// </summary>
        private void TransitionWindow_OnTransitionChanged(object sender, EventArgs e, int index, int Style)
        {
            // The bounds check covers the no-selection value -1 and a frame list that has since
            // become shorter.
            if (selectedFrame != -1 && selectedFrame < pnlFrames.Controls.Count)
            {
                Panel p = (Panel)pnlFrames.Controls[selectedFrame];
                ((FrameWindowPanel)p.Controls[1]).Selected = false;
                ((TransitionWindow)p.Controls[0]).Selected = false;
                ((TransitionWindow)p.Controls[0]).Animated = false;
            }

            // Index 0, or any index past the frame count, leaves nothing selected after the
            // deselect above.
            if (index > 0 && index <= pnlFrames.Controls.Count)
            {
                selectedFrame = index - 1 ;
                SelectedFrame = medFile.movie.GetFrame(selectedFrame);
                SelectedFrame.transition = Style;
                frameWindow.frame = SelectedFrame;
                timeLine1.Frame = SelectedFrame;

                // The focus sprite is cleared in frameWindow, spritesView and textEditor together,
                // so none of them keeps pointing at a sprite from the frame that was just left.
                frameWindow.UpdateImage(false);
                frameWindow.SetFocusSprite(null);
                spritesView.FocusSprite = null;
                textEditor.SetSpriteObject(null);
                Panel p = (Panel)pnlFrames.Controls[selectedFrame];
                ((FrameWindowPanel)p.Controls[1]).Selected = true;
                ((TransitionWindow)p.Controls[0]).Animated = true;
                ((TransitionWindow)p.Controls[0]).Selected = true;
            }
        }

        /// <summary>
        /// Leaves Handled false so the key press continues on to other handlers and controls.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// Only turns off animation of the expand entries in pnlTransitions; it does not start
        /// playback.
        /// </summary>
        private void playToolStripButton_Click(object sender, EventArgs e)
        {
            SetExpandsAnimated(pnlTransitions, false);
        }

        /// <summary>
        /// Rebuilds the templates tab around templatesView. Thumbnails are 128 pixels wide, with
        /// height scaled to the sign's aspect: a 96×48 sign gives 128 × 48 / 96 = 64. A sign width
        /// of 0 falls back to a height of 48 instead of dividing by zero.
        /// </summary>
        private void InitTemplatesView()
        {
            tabTemplates.Controls.Clear();
            templatesView.ThumbnailWidth = 128;

            if (options.Sign.Width > 0)
                templatesView.ThumbnailHeight = 128 * options.Sign.Height / options.Sign.Width;
            else
                templatesView.ThumbnailHeight = 48;

            templatesView.FrameWidth = options.Sign.Width;
            templatesView.FrameHeight = options.Sign.Height;
            templatesView.InitializeView(options.dirs.TemplatesDir);
            templatesView.Dock = DockStyle.Fill;
            // Removing the handler before adding it keeps it subscribed only once, even when this
            // method runs again.
            templatesView.OnFileNameClicked -= new TemplatesView.OnFileNameClickedEventHandler(templatesView_OnFileNameClicked);
            templatesView.OnFileNameClicked += new TemplatesView.OnFileNameClickedEventHandler(templatesView_OnFileNameClicked);
            tabTemplates.Controls.Add(templatesView);
        }

        /// <summary>
        /// framenum is the position of the clicked thumbnail in pnlThumbnails; that thumbnail's
        /// FrameWindowPanel supplies the file name passed to ImportTemplate.
        /// </summary>
        private void templatesView_OnFileNameClicked(object sender, EventArgs e, int framenum)
        {
            FlowLayoutPanel pnl = templatesView.pnlThumbnails;
            FrameWindowPanel fwp = (FrameWindowPanel)(pnl.Controls[framenum]);

            ImportTemplate(fwp.FileName);
            
        }

        private void ShowLicenseAgreement()
        {
        }

        /// <summary>
        /// Startup sequence. It checks for a stored access code, then loads the sign width, height
        /// and movie size limit from the registry, asking for them if any is missing. Next it
        /// creates a new movie of that size and computes the editor zoom. Views that depend on the
        /// movie are built only when access was granted; the default transition window's handlers
        /// are wired either way.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            GalraNo.GalraNoSettings.InitSettings();
            EventLog.EventLogManager.InitSettings();
            bool accessOK = false;
            MEDClasses.MEUtils meUtils = new MEDClasses.MEUtils();

            // The serial number of the drive the application runs from is formatted as eight
            // uppercase hex digits, so 0x1A2B becomes "00001A2B".
            int drive_serial_num = (int)meUtils.GetLogicalDriveSerialNum(Application.StartupPath[0]);
            string str_drive_serial_num = String.Format("{0,-8:X8}", drive_serial_num);

            //Open the stored key
            string regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
            string regKey = "AccessCode";
            string keyValue = meUtils.GetRegKeyValue(regKeyRoot, regKey);
            // A missing AccessCode value opens AccessCodeEntry with the serial filled in; any
            // non-null stored value counts as granted.
            if (keyValue == null)
            {
                ///Ask the User
                AccessCodeEntry newCode = new AccessCodeEntry();
                newCode.txtSerialNum.Text = str_drive_serial_num;
                if (newCode.ShowDialog(this) == DialogResult.OK)
                {
                    // When the dialog returns OK, an empty AccessCode value is written under the
                    // key root with hyphens removed, and access is granted for this run.
                    meUtils.WriteRegKeyStringValue(meUtils.RemoveChars(regKeyRoot, "-"), regKey, "");
                    accessOK = true;
                }
            }
            else
            {
                accessOK = true;
            }

            // A refusal only logs an error. Startup continues, but the view setup guarded by
            // accessOK below is skipped.
            if (!accessOK)
            {
                EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem("Ezme fallure", EventLog.EventLogItem.LogType.Error, "Ezme Can not start", ""));
            }
            
            try
            {
                try
                {
                    regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
                    regKey = "SignHeight";
                    string cKey = meUtils.GetRegKeyValue(regKeyRoot, regKey);
                    // int.TryParse sets the out value to 0 when the text is null or not a number,
                    // so a missing value reads as 0.
                    int.TryParse(cKey, out defaultHeight);

                    regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
                    regKey = "SignWidth";
                    string uKey = meUtils.GetRegKeyValue(regKeyRoot, regKey);
                    defaultWidth = 0;
                    int.TryParse(uKey, out defaultWidth);

                    regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
                    regKey = "MovieSizeLimit";
                    string tKey = meUtils.GetRegKeyValue(regKeyRoot, regKey);
                    // A missing or invalid limit also ends up as 0, which brings up the defaults
                    // dialog below.
                    if (!int.TryParse(tKey, out ExportMoiveSizeLimit))
                    {
                        ExportMoiveSizeLimit = 0;
                    }
                }
                catch (Exception ex23)
                {
                    // Any failure while reading the registry zeroes all three values, so the
                    // dialog below is shown, and the exception is logged.
                    defaultWidth = 0;
                    defaultHeight = 0;
                    ExportMoiveSizeLimit = 0;
                    EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex23.Message, EventLog.EventLogItem.LogType.Error, ex23.StackTrace, ex23.Source));
                }

                // A 0 in any of the three values means the settings are not stored. The dialog
                // opens preset to 96×48 with the current limit, and only an OK writes the entered
                // values back to the registry. After a cancel, the 96×48 size stays in effect for
                // this session.
                if (defaultHeight==0 || defaultWidth == 0 || ExportMoiveSizeLimit == 0)
                {
                    defaultWidth = 96;
                    defaultHeight = 48;
                    // Call default setting form...
                    FormSignDefaultOptions formSignDefaultOptions = new FormSignDefaultOptions(defaultWidth, defaultHeight, ExportMoiveSizeLimit);
                    formSignDefaultOptions.ShowDialog(this);

                    if (formSignDefaultOptions.DialogResult == DialogResult.OK)
                    {
                        defaultHeight = formSignDefaultOptions.SignHeight;
                        regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
                        regKey = "SignHeight";
                        meUtils.WriteRegKeyStringValue(regKeyRoot, regKey, defaultHeight.ToString());

                        defaultWidth = formSignDefaultOptions.SignWidth;
                        regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
                        regKey = "SignWidth";
                        meUtils.WriteRegKeyStringValue(regKeyRoot, regKey, defaultWidth.ToString());

                        ExportMoiveSizeLimit = formSignDefaultOptions.SignMoiveSizeLimit;
                        regKeyRoot = "Software\\Jalrobex Displays\\MediaEditor3\\";
                        regKey = "MovieSizeLimit";
                        meUtils.WriteRegKeyStringValue(regKeyRoot, regKey, ExportMoiveSizeLimit.ToString());
                    }
                }
            }

            catch (Exception ex2) 
            {
                // Errors outside the inner block only go to the console, and the size values keep
                // whatever they held at that point.
                System.Console.WriteLine("Sign Size is not set due to error: \n" + ex2.StackTrace);
            }
            InitTemplatesView();
            options.LoadOptions();
            // The new movie takes the sign size settled above.
            NewMovie(defaultWidth, defaultHeight);
            // Zoom is the largest whole factor at which the sign fits the edit panel with twice
            // the sign's own width and height left spare, taking the smaller of the two axes. For
            // an 800×400 panel and a 96×48 sign, zx = (800 − 192) / 96 = 6 and zy = (400 − 96) /
            // 48 = 6, giving zoom 6. A result below 1 is raised to 1.
            int zx = (pnlFrameEdit.Width - defaultWidth * 2) / defaultWidth;
            int zy = (pnlFrameEdit.Height - defaultHeight * 2) / defaultHeight;
            if (zx < zy)
                options.Editor.Zoom = zx;
            else
                options.Editor.Zoom = zy;

            if (options.Editor.Zoom < 1)
                options.Editor.Zoom = 1;

            if (accessOK)
            {
                // Builds the frame strip, frames tab and timeline for the new movie, then selects
                // frame 0 and shows it in frameWindow and spritesView.
                ShowMovieFrames();
                RepaintMovieFrames();
                InitFramesTab();
                framesSelect.Movie = medFile.movie;
                framesSelect.SelectedFrame = 0;
                frameWindow.frame = this.SelectedFrame;
                frameWindow.UpdateImage(true);
                spritesView.SetFrame(frameWindow.frame);
                timeLine1.Frame = this.SelectedFrame;
                timeLine1.SelectedItem = TimeLine.Rows.Frames;
                timeLine1.InitializeView();
                timeLine1.ShowSelection();
                
                try
                {
                    // Fills the palette combo with the names of the first 16 palette items and
                    // selects the current one. Any exception here is swallowed, and the combo
                    // keeps whatever was added before it.
                    cbPalettes.Items.Clear();
                    
                    for (int a = 0; a < 16; a++)
{
                        cbPalettes.Items.Add(options.palette.items[a].name);
}
                    cbPalettes.SelectedIndex = options.palette.selected;
                }
                catch
                 { }

                toolStripPalette.Visible = true;
                toolStripMode.Visible = true;
                toolStrip1.Visible = true;
                tabFrameProps.SelectTab(1);
                shadowSettings.OnOffsetChanged += new ShadowSettings.OnOffsetChangedEventHandler(shadowSettings_OnOffsetChanged);

                // Each date menu item's tooltip shows the current date rendered with that item's
                // format code, as a preview.
                DateTime dt = DateTime.Now.ToLocalTime();
                longDateRegionalToolStripMenuItem.ToolTipText = utils.GetDateString("d1", dt);
                shortDateRegionalToolStripMenuItem.ToolTipText = utils.GetDateString("d0", dt);
                yearAndMonthToolStripMenuItem.ToolTipText = utils.GetDateString("d2", dt);
                monthNameabrevToolStripMenuItem.ToolTipText = utils.GetDateString("d3", dt);
                monthToolStripMenuItem.ToolTipText = utils.GetDateString("d4", dt);
                dayNamefullToolStripMenuItem.ToolTipText = utils.GetDateString("d5", dt);

                // The frame edit panel is laid out for the zoom computed above, and the
                // dynamic-data dropdowns follow the DynamicContent option.
                InitalizeFrameEditPanel(options.Editor.Zoom);
                RepaintFrameEdit();
                EnableDynamicDataControls(options.Editor.DynamicContent);
            }
            // Unlike the palette entries, the default transition window accepts drops. Each of its
            // handlers is removed before being added, so it is attached only once.
            transitionWindowDefault.Animated = true;
            transitionWindowDefault.AllowDrop = true;
            transitionWindowDefault.OnTransitionClicked -= new TransitionWindow.OnTransitionClickedEventHandler(TransitionPanel_OnTransitionClicked);
            transitionWindowDefault.OnTransitionClicked += new TransitionWindow.OnTransitionClickedEventHandler(TransitionPanel_OnTransitionClicked);
            transitionWindowDefault.OnTransitionDoubleClicked -= new TransitionWindow.OnTransitionDoubleClickedEventHandler(tw_OnTransitionDoubleClicked);
            transitionWindowDefault.OnTransitionDoubleClicked += new TransitionWindow.OnTransitionDoubleClickedEventHandler(tw_OnTransitionDoubleClicked);
            transitionWindowDefault.OnTransitionChanged -= new TransitionWindow.OnTransitionChangedEventHandler(transitionWindowDefault_OnTransitionChanged);
            transitionWindowDefault.OnTransitionChanged += new TransitionWindow.OnTransitionChangedEventHandler(transitionWindowDefault_OnTransitionChanged);
        }

        /// <summary>
        /// Shows or hides the three dynamic-data dropdown buttons together.
        /// </summary>
        private void EnableDynamicDataControls(bool enabled)
        {
            tssbDates.Visible = enabled;
            tssbTemp.Visible = enabled;
            tssbTime.Visible = enabled;
        }

        /// <summary>
        /// The bitmap currently shown in frameWindow during playback, kept so it can be disposed
        /// once the next one replaces it.
        /// </summary>
        private Bitmap playBitmap;

        /// <summary>
        /// Render step for playback, given an elapsed period. While playing, the period is added to
        /// mmcounter and passed to the renderer before the isRendering check, so movie time
        /// advances even when a draw is skipped. isRendering keeps a new draw from starting while
        /// one is in progress. When the player reaches Done, PlayStart begins again from
        /// selectedFrame.
        /// </summary>
        private void Form1_OnRender(long period)
        {
            if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing)
            {
                mmcounter += period;

                renderer.UpdateMovieTicks(mmcounter);
                if (isRendering)
                    return;

                isRendering= true;
                
                renderer.RenderMedia();
                Bitmap bmOut;
                // Below zoom 1 an unscaled copy of the rendered image is shown. Otherwise the
                // renderer builds a bitmap at the zoom rounded to a whole number, using
                // Math.Round's round-half-to-even rule, so 2.5 becomes 2.
                if (frameWindow.Zoom < 1)
                {
                    bmOut = new Bitmap(renderer.DisplayImage.GetBitmap());
                    frameWindow.pictureBox1.Image = bmOut;
                }
                else
                {
                    bmOut = renderer.DisplayImage.ZoomedBitmap((int)Math.Round((double)frameWindow.Zoom), frameWindow.Pixelated, options.Sign.SignType);
                    frameWindow.pictureBox1.Image = bmOut;
                }
                // The bitmap shown by the previous render tick is no longer displayed.
                if (playBitmap != null && playBitmap != bmOut)
                    playBitmap.Dispose();
                playBitmap = bmOut;
                
                isRendering = false;
            }
            else
            {
                if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Done)
                     PlayStart();    
            }
        }

        /// <summary>
        /// Applies only while a sprite has focus; the shadow offset then takes the new X and Y, and
        /// the frame image is redrawn.
        /// </summary>
        private void shadowSettings_OnOffsetChanged(object sender, EventArgs e, int X, int Y)
        {
            if (frameWindow.FocusSprite != null)
            {
                ShadowOffsetChange(X, Y);
                frameWindow.UpdateImage(true);
            }
        }

        /// <summary>
        /// A double-click opens the focused text sprite for editing. Playback is stopped, the text
        /// editor is loaded and tab 2 of the frame properties is shown. The timeline then moves to
        /// the objects row if a sprite has focus, or to the frames row otherwise.
        /// </summary>
        private void frameWindow_OnFrameDoubleClick(object sender, EventArgs e)
        {
            ezMELibrary.MEDClasses.MEUtils meUtils = new ezMELibrary.MEDClasses.MEUtils();

            if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing)
                PlayStop();

            if (IsArtisticText(frameWindow.FocusSprite))
            {
                textEditor.SetSpriteObject(frameWindow.FocusSprite);
                textEditor.textBox.SelectAll();
                textEditor.textBox.SelectionFont = ((ezMELibrary.MEDClasses.ArtisticTextObject)frameWindow.FocusSprite.DrawObj).GetFont();
                textEditor.textBox.SelectionAlignment = meUtils.GetHorizontalAlignment(((ezMELibrary.MEDClasses.ArtisticTextObject)frameWindow.FocusSprite.DrawObj).Alignment);
                textEditor.textBox.SelectionStart = textEditor.textBox.Text.Length;
                if (frameWindow.frame.BackColor.A == 0)
                {
                    textEditor.textBox.BackColor = Color.Black;
                }
                else
                    textEditor.textBox.BackColor = frameWindow.frame.BackColor;

                textEditor.textBox.ForeColor = ((ezMELibrary.MEDClasses.ArtisticTextObject)frameWindow.FocusSprite.DrawObj).Fill.Color1;

             
                textEditor.textBox.Enabled = true;
                tabFrameProps.SelectTab(2);
            }

            if (IsText(frameWindow.FocusSprite))
            {
                ezMELibrary.MEDClasses.TextObject textobj = (ezMELibrary.MEDClasses.TextObject)frameWindow.FocusSprite.DrawObj;

                // Plain text uses the frame's BkColor for the editor background, with
                // Color.Transparent shown as dark gray.
                if (frameWindow.frame.BkColor == Color.Transparent)
                    textEditor.textBox.BackColor = Color.DarkGray;
                else
                    textEditor.textBox.BackColor = frameWindow.frame.BkColor;
                textEditor.SetSpriteObject(frameWindow.FocusSprite);
                textEditor.textBox.Enabled = true;
                tabFrameProps.SelectTab(2);
            }

            if (frameWindow.FocusSprite != null)
                timeLine1.SelectedItem = TimeLine.Rows.Objects;
            else
                timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }

        /// <summary>
        /// Returns the exporter's result string, which FrameSaveAsClick treats as success when it
        /// is "OK" and as an error message otherwise.
        /// </summary>
        private string FrameSaveAs(ezMELibrary.MEDClasses.FrameObject frame, string FileName, int zoom, bool pixelated)
        {
            ezMELibrary.MEDClasses.Exporter exporter = new ezMELibrary.MEDClasses.Exporter();
            return exporter.SaveFrameAs(frame, FileName, zoom, pixelated, options.Sign.SignType);
        }

        /// <summary>
        /// Offers the movie's name and PicOutDir as the starting point in the save dialog; the
        /// chosen path, zoom and pixelated flag are passed to FrameSaveAs.
        /// </summary>
        private void FrameSaveAsClick(int zoom, bool pixelated)
        {
            saveFileDialog1.FileName = System.IO.Path.GetFileNameWithoutExtension(movFileName);
            saveFileDialog1.InitialDirectory = options.dirs.PicOutDir;
            saveFileDialog1.Filter = "JPEG image|*.jpg|BMP file|*.bmp|PNG image|*.png|GIF image|*.gif|TIFF image|*.tif|Media Editor Template|*.met";
            DialogResult rst = saveFileDialog1.ShowDialog(this);
            if (rst == DialogResult.OK)
            {
                string res = FrameSaveAs(frameWindow.frame, saveFileDialog1.FileName, zoom, pixelated);
                if (res == "OK")
                {
                    // On success PicOutDir is set to the folder of the saved file.
                    options.dirs.PicOutDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(saveFileDialog1.FileName));
                }
                else
                {
                    // On failure the returned text is shown with the file name in the title, and
                    // PicOutDir is left unchanged.
                    MessageBox.Show(this, res, "Error Saving: " + System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName));
                }
            }
        }

        /// <summary>
        /// Runs when the focused sprite changes in frameWindow. Playback is stopped, and then
        /// spritesView, framesSelect, timeLine1, textEditor and bmpTextEditor are all pointed at
        /// the new sprite. The two text editors are cleared when the sprite is null or of a kind
        /// they do not handle.
        /// </summary>
        private void frameWindow_OnFocusSpriteChanged(object sender, EventArgs e)
        {
            if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing)
                PlayStop();

            ezMELibrary.MEDClasses.SpriteObject sp = frameWindow.FocusSprite;
            spritesView.FocusSprite = sp;
            UpdateControls();

            framesSelect.UpdateImage(selectedFrame);
            timeLine1.focusSprite = sp;
            timeLine1.focusFX = null;
            timeLine1.ShowSelection();

            // Only text and artistic text sprites go to textEditor; anything else, including null,
            // clears it.
            if (IsText(sp) || IsArtisticText(sp))
            {
                textEditor.SetSpriteObject(sp);
            }
            else
                textEditor.SetSpriteObject(null);

            if (sp != null && sp.DrawObj != null && sp.DrawObj is ezMELibrary.MEDClasses.BmpArtTextObject)
            {
                bmpTextEditor.SetText((ezMELibrary.MEDClasses.BmpArtTextObject)sp.DrawObj);
            }
            else
            {
                bmpTextEditor.SetText(null);
            }

            // Color's == operator also compares whether a color is a named color. A transparent
            // color not built as Color.Transparent therefore fails the first test, and the alpha
            // check catches it; both cases show dark gray.
            if (frameWindow.frame.BackColor == Color.Transparent)
                textEditor.textBox.BackColor = Color.DarkGray;
            else
            {
                if (frameWindow.frame.BackColor.A == 0)
                    textEditor.textBox.BackColor = Color.DarkGray;
                else
                    textEditor.textBox.BackColor = frameWindow.frame.BackColor;
            }
            spritesView.UpdateProperties(2);
        }

        /// <summary>
        /// Repositions the frame panel whenever pnlFrameEdit changes size.
        /// </summary>
        private void pnlFrameEdit_SizeChanged(object sender, EventArgs e)
        {
            RepositionFramePanel();
        }

        /// <summary>
        /// Repaints the picture box each time the player raises its show-frame event.
        /// </summary>
        private void player_OnShowFrame(object sender, System.EventArgs e)
        {
            frameWindow.pictureBox1.Refresh();
        }

        /// <summary>
        /// Toggles playback. While playing it pauses and shows the play image. From Paused it
        /// resumes. In any other state it clears the focus sprite from the editors and starts from
        /// selectedFrame, showing the pause image.
        /// </summary>
        private void playStripButton_Click(object sender, EventArgs e)
        {
            if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing)
            {
                playStripButton.Image = ezMELibrary.Properties.Resources.playH;
                playStripButton.Text = "Play";
                PlayPause();
            }
            else
            {
                playStripButton.Image = ezMELibrary.Properties.Resources.pauseH;
                playStripButton.Text = "Pause";
                if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Paused)
                    PlayResume();
                else
                {
                    frameWindow.SetFocusSprite(null);
                    spritesView.FocusSprite = null;
                    textEditor.SetSpriteObject(null);
                    textEditor.SetSpriteObject(frameWindow.FocusSprite);
                    PlayStart();
                }
            }
        }

        private void stopStripButton_Click(object sender, EventArgs e)
        {
            PlayStop();
        }

        private void linkExportFrames_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ExportVideo();
        }

        /// <summary>
        /// After the focus sprite moves, its properties and the frame thumbnail are refreshed. The
        /// timeline is re-pointed only if its focus sprite differs, and the frame's strip entry is
        /// repainted.
        /// </summary>
        private void frameWindow_OnFocusSpriteMove(object sender, EventArgs e)
        {
            spritesView.UpdateProperties(2);
            framesSelect.UpdateImage(selectedFrame);

            if (timeLine1.focusSprite != frameWindow.FocusSprite)
            {
                timeLine1.focusSprite = frameWindow.FocusSprite;
                timeLine1.focusFX = null;
                timeLine1.ShowSelection();
            }

            RepaintMovieFrame(selectedFrame);
        }

        /// <summary>
        /// Same as a move, and also stores the sprite's new exWidth and exHeight in options.Object.
        /// FocusSprite is read without a null check, so this handler expects a focused sprite.
        /// </summary>
        private void frameWindow_OnFocusSpriteSize(object sender, EventArgs e)
        {
            spritesView.UpdateProperties(2);
            framesSelect.UpdateImage(selectedFrame);
            options.Object.Width = frameWindow.FocusSprite.exWidth;
            options.Object.Height = frameWindow.FocusSprite.exHeight;

            if (timeLine1.focusSprite != frameWindow.FocusSprite)
            {
                timeLine1.focusSprite = frameWindow.FocusSprite;
                timeLine1.focusFX = null;
                timeLine1.ShowSelection();
            }

            RepaintMovieFrame(selectedFrame);
        }

        /// <summary>
        /// Runs after a property edit in spritesView. With no focus sprite the timeline is rebuilt.
        /// Playback is then stopped, and the frame is redrawn and marked changed. With a focus
        /// sprite, ProcessSpriteResize is run again at the sprite's current position. Focus returns
        /// to spritesView at the end.
        /// </summary>
        private void spritesView_OnPropertyValueChanged(object sender, EventArgs e)
        {
            if (frameWindow.FocusSprite == null)
                timeLine1.InitializeView();

            PlayStop();
            frameWindow.UpdateImage(true);
            frameWindow.FrameChanged = true;
            framesSelect.UpdateImage(selectedFrame);
            textEditor.UpdateFontControls();

            if (frameWindow.FocusSprite != null)
                frameWindow.ProcessSpriteResize((int)frameWindow.FocusSprite.X, (int)frameWindow.FocusSprite.Y, ResizeType.Normal);
            // TimeLine.Rows.Effects is an effect; a scroll effect has its duration recalculated
            // for the frame rate, and the timeline is rebuilt with the selection restored.
            if (timeLine1.SelectedItem == TimeLine.Rows.Effects)
            {
                ezMELibrary.MEDClasses.SpriteObject spriteObj;
                ezMELibrary.MEDClasses.FXObject fxObj;
                // The sprite and effect found for the selected row are used only when the returned
                // index is 0 or above.
                int index = timeLine1.GetEffectFromIndex(timeLine1.SelectedIndex, out spriteObj, out fxObj);
                if (index >= 0)
                {
                    if (fxObj.effType == ezMELibrary.MEDClasses.FXType.ftCroll)
                    {
                        ezMELibrary.MEDClasses.CrollFX crollObj = (ezMELibrary.MEDClasses.CrollFX)fxObj;
                        crollObj.AdjustDuration(TargetFrameRate);
                        // The selected row and index are saved and restored around InitializeView,
                        // so the same effect row stays selected after the rebuild.
                        int selItem = timeLine1.SelectedItem;
                        int selIndex = timeLine1.SelectedIndex;
                        timeLine1.InitializeView();
                        timeLine1.SelectedItem = selItem;
                        timeLine1.SelectedIndex = selIndex;
                        timeLine1.ShowSelection();
                    }
                }
            }
            spritesView.Focus();
        }

        private void spritesView_OnNodeSelected(object sender, EventArgs e)
        {
        }

        private void spritesView_OnNodeMouseClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing without a focus sprite. Otherwise it removes the timeline's focus effect
        /// and rebuilds the timeline on the movie row.
        /// </summary>
        private void RemoveSelectedSpriteEffect()
        {
            if (frameWindow.FocusSprite == null)
                return;

            timeLine1.RemoveFocusEffect();
            timeLine1.SelectedItem = TimeLine.Rows.Movie;
            timeLine1.InitializeView();
        }

        /// <summary>
        /// Only the RemoveFX item closes the menu and returns focus to frameWindow; any other item
        /// leaves the menu open.
        /// </summary>
        private void contextMenuEffects_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            bool doClose = true;
            if (item == RemoveFX)
            {
                RemoveSelectedSpriteEffect();
            }
            else
                doClose = false;

            if (doClose)
            {
                contextMenuEffects.Close();
                contextMenuEffects.AutoClose = true;
                frameWindow.Focus();
            }

        }

        /// <summary>
        /// Each z-order command does nothing without a focus sprite. Otherwise it records an undo
        /// state of the frame before reordering, so the step can be undone, and then redraws.
        /// </summary>
        private void tsiBringToFront_Click(object sender, EventArgs e)
        {
            if (frameWindow.FocusSprite == null)
                return;
            frameWindow.addFrameUndo();
            frameWindow.frame.BringToFront(frameWindow.FocusSprite);
            frameWindow.UpdateImage(false);
        }

        /// <summary>
        /// Moves the focus sprite to the back of the frame's order.
        /// </summary>
        private void tsiSendToBack_Click(object sender, EventArgs e)
        {
            if (frameWindow.FocusSprite == null)
                return;
            frameWindow.addFrameUndo();
            frameWindow.frame.SendToBack(frameWindow.FocusSprite);
            frameWindow.UpdateImage(false);

        }

        /// <summary>
        /// Moves the focus sprite one step forward in the frame's order.
        /// </summary>
        private void tsiBringForward_Click(object sender, EventArgs e)
        {
            if (frameWindow.FocusSprite == null)
                return;
            frameWindow.addFrameUndo();
            frameWindow.frame.BringForward(frameWindow.FocusSprite);
            frameWindow.UpdateImage(false);
        }

        /// <summary>
        /// Moves the focus sprite one step backward in the frame's order.
        /// </summary>
        private void tsiSendBackward_Click(object sender, EventArgs e)
        {
            if (frameWindow.FocusSprite == null)
                return;
            frameWindow.addFrameUndo();
            frameWindow.frame.SendBackward(frameWindow.FocusSprite);
            frameWindow.UpdateImage(false);
        }

        /// <summary>
        /// Returns false without saving when there is no movie; otherwise returns the result of
        /// medFile.Save.
        /// </summary>
        private bool SaveMovieFile(string FileName)
        {
            if (medFile.movie == null)
                return false;
            else
            return medFile.Save(FileName);
        }

        /// <summary>
        /// Replaces medFile with a fresh MovieFile and clears the undo history before loading, so
        /// the previous movie's undo steps cannot be applied to the new one. The progress handler
        /// is attached before Load so its reports reach formProgress. Returns Load's result; on
        /// false, medFile still holds the new object.
        /// </summary>
        private bool OpenMovieFile(string FileName)
        {
            PlayStop();
            medFile = null;
            medFile = new ezMELibrary.MEDClasses.MovieFile();
            medFile.movie.OnLoadProgress += new ezMELibrary.MEDClasses.MovieObject.OnLoadProgressHandler(movie_OnLoadProgress);
            undoMgr.Clear();
            return medFile.Load(FileName);
        }

        /// <summary>
        /// Shows load progress as a percentage: 3 of 12 gives 3 × 100 / 12 = 25. With a total of 0
        /// the bar is left as it is and only the message changes. DoEvents lets the form repaint
        /// while the load is in progress.
        /// </summary>
        private void movie_OnLoadProgress(int curr, int total, string msg)
        {
            if (total > 0)
            {
                formProgress.progressBar1.Value = curr * 100 / total;
            }
            formProgress.label1.Text = msg;
            formProgress.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the chosen path, or "" when the dialog is cancelled. The dialog starts in the
        /// old name's folder; a bare name such as "NewMovie.me3" has an empty directory, so MedDir
        /// is used instead.
        /// </summary>
        private string AskForMovieFileName(string oldname)
        {
            string retName = "";
            string dirname = System.IO.Path.GetDirectoryName(oldname);
            saveFileDialog1.FileName = System.IO.Path.GetFileName(oldname);
            if (dirname.Length > 0)
                saveFileDialog1.InitialDirectory = dirname;
            else
                saveFileDialog1.InitialDirectory = options.dirs.MedDir;
            saveFileDialog1.Filter = "ME3 movie|*.me3|Media Editor Template|*.met";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                retName = saveFileDialog1.FileName;
            return retName;
        }

        /// <summary>
        /// Stops playback, then saves to movFileName unless it is still the placeholder
        /// "NewMovie.me3". In that case a name is asked for first, and a cancel returns false
        /// without changing movFileName.
        /// </summary>
        private bool SaveMovieFile()
        {
            PlayStop();
            if (System.IO.Path.GetFileName(movFileName) != "NewMovie.me3")
            {
                return SaveMovieFile(movFileName);
            }
            else
            {
                string newFileName = AskForMovieFileName(movFileName);
                if (newFileName != "")
                {
                    movFileName = newFileName;
                    return SaveMovieFile(movFileName);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The change flags are cleared only when the save succeeded.
        /// </summary>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (SaveMovieFile())
            {
                frameWindow.FrameChanged = false;
                movieChanged = false;
            }
        }

        /// <summary>
        /// Opens a movie chosen by the user. On success the sign size follows the loaded movie, and
        /// zoom is the smaller of ceil(640 / width) and ceil(480 / height); a 96×48 movie gives 7
        /// and 10, so zoom 7. Afterwards the frame strip, edit panel, frames tab and title are
        /// rebuilt for whatever movie medFile now holds.
        /// </summary>
        private void OpenMovieFile()
        {
            string str = SelectOpenFileName(options.dirs.MedDir, "", "Open Media Editor Movie:",
                "Media Editor Movie|*.me3");
            PlayStop();
            if (str != "")
            {
                movFileName = str;
                try
                {
                    // MedDir is stored with a trailing backslash; an exception while building it
                    // is ignored and leaves MedDir unchanged.
                    options.dirs.MedDir = System.IO.Path.GetDirectoryName(str) + "\\";
                }
                catch
                {

                }
                // The progress form is shown and the message queue is pumped once before loading,
                // so the form paints.
                formProgress.Show(this);
                Application.DoEvents();
                if (OpenMovieFile(movFileName))
                {
                    options.Sign.Width = medFile.movie.GetWidth();
                    options.Sign.Height = medFile.movie.GetHeight();
                    int zx = (int)Math.Ceiling((double)640 / (double)options.Sign.Width);
                    int zy = (int)Math.Ceiling((double)480 / (double)options.Sign.Height);
                    if (zx < zy)
                        options.Editor.Zoom = zx;
                    else
                        options.Editor.Zoom = zy;
                }
                else
                {
                    // A file that is not a movie leaves a new movie of one frame.
                    formProgress.Hide();
                    MessageBox.Show("Not a Media Editor Movie!", "Open Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    medFile.movie.SetWidthHeight(options.Sign.Width, options.Sign.Height);
                    medFile.movie.AddFrame(new ezMELibrary.MEDClasses.FrameObject(medFile.movie));
                    movFileName = "NewMovie.me3";
                }
                formProgress.Hide();

                ShowMovieFrames();
                RepaintMovieFrames();
                InitalizeFrameEditPanel(options.Editor.Zoom);
                frameWindow.frame = medFile.movie.GetFrame(0);
                frameWindow.UpdateImage(true);
                InitFramesTab();
                tabControl1.SelectTab(2);
                FrameClicked(1);
                try
                {
                    this.Text = "Media Editor 3 - " + System.IO.Path.GetFileName(movFileName);
                }
                catch { }
            }
        }

        private void openToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenMovieFile();
        }

        /// <summary>
        /// Resumes only from Paused, and only when the renderer has a movie; any other state is
        /// left as it is.
        /// </summary>
        private void PlayResume()
        {
            if (renderer.movie == null)
                return;

            if (renderer.State == ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Paused)
                    renderer.State = ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing;    
        }

        /// <summary>
        /// Starts playback of medFile.movie from selectedFrame. The timer interval and the effect
        /// unit ticks are both one frame period in milliseconds, so 30 fps gives round(1000 / 30) =
        /// 33. mmcounter is reset so movie time starts again from zero.
        /// </summary>
        private void PlayStart()
        {
            renderer.movie = medFile.movie;
            renderer.Initialize();

            TargetFrameRate = options.Sign.PlayBackFrameRate;
            renderer.movie.FXUnitTicks = (int)Math.Round((double)(1000.0f / TargetFrameRate));
            renderer.CurrFrame = selectedFrame;
            renderer.StartFrame = selectedFrame;
            renderer.TargetFrameRate = TargetFrameRate;
            mmcounter = 0;

            playtimer.Interval = (int)Math.Round(1000.0f / TargetFrameRate);
            playtimer.Enabled = true;
            renderer.State = ezMELibrary.MEDClasses.PlayerObject.PlayerStates.Playing;
        }

        /// <summary>
        /// playtimer is disabled first so it fires no more ticks. The renderer then draws once
        /// more, frameWindow is redrawn, and the button shows the play image again.
        /// </summary>
        private void PlayStop()
        {
            playtimer.Enabled = false;
            renderer.Stop();
            renderer.RenderMedia();
            frameWindow.UpdateImage(true);
            playStripButton.Image = ezMELibrary.Properties.Resources.playH;
        }

    }
}
