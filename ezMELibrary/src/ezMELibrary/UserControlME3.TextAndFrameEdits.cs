/*
 * Handles the editing actions of a movie editor control: fill, outline, opacity and font changes
 * on the focused sprite, colours dragged onto the mode toolbar, rebuilding a text object from the
 * rich-text editor, and adding, inserting, deleting, copying and pasting frames and sprites. Most
 * object edits act on frameWindow.FocusSprite and do nothing when no sprite has focus. Many also
 * copy the new value into options.Object, the defaults used for later objects. After a change the
 * handlers usually redraw with frameWindow.UpdateImage(true) and then refresh the toolbars with
 * UpdateControls. Frame operations record a movie undo first, then change the movie and keep
 * framesSelect and the frames tab in step at the same frame index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    public partial class UserControlME3 : System.Windows.Forms.UserControl
    {
        #region Effects ToolBar Functions
        private void  SelectObjectFillEffect()
        {
 	        // Nothing happens without a focused sprite, or when GetObjectFillEffect returns null
 	        // for its draw object.
 	        if (frameWindow.FocusSprite == null) return;
	        FillEffect eff = GetObjectFillEffect(frameWindow.FocusSprite.DrawObj);
	        if (eff == null) return;
	        // Playback is stopped before the modal dialog opens.
	        PlayStop();
            FillEffectsForm fefrm = new FillEffectsForm();
            fefrm.ShowInTaskbar = false;
            fefrm.TexturesDir = options.dirs.TexturesDir;
            fefrm.AnimatedBackgrounsDir = options.dirs.AnimatedBackgroundsDir;
	        // The dialog edits its own Fill, which is filled from the object's effect by Assign,
	        // so Cancel leaves the object unchanged.
	        fefrm.Fill.Assign(eff);
            // Set focus sprite
            fefrm.sprite = frameWindow.FocusSprite;
            DialogResult result = fefrm.ShowDialog(this);
	        if (result == DialogResult.OK)
	        {
		        bool success = false;
		        // Video and Texture/Image fills are applied only if the dialog actually holds a
		        // video or image. Otherwise a warning is shown and nothing changes. All other
		        // effect types are accepted as they are.
		        switch(fefrm.Fill.EffectType)
		        {
		        case FillEffect.FillEffectType.Video:
			        if (fefrm.Fill.Video == null)
				        MessageBox.Show("No Video was imported!",
					        "Fill Effect Video Error:",
					        MessageBoxButtons.OK,
					        MessageBoxIcon.Warning);
			        else
				        success = true;
			        break;
		        case FillEffect.FillEffectType.Texture:
		        case FillEffect.FillEffectType.Image:
			        if (fefrm.Fill.Texture == null)
				        MessageBox.Show("No Image was imported!",
					        "Fill Effect Image Error:",
					        MessageBoxButtons.OK,
					        MessageBoxIcon.Warning);
			        else
				        success = true;
			        break;
		        default:
			        success = true;
			        break;
		        }
		        if (success)
		        {
			        SetObjectFillEffect(fefrm.Fill);
			        frameWindow.UpdateImage(true);
			        // The default object colour takes RGB from the chosen fill and keeps its own
			        // alpha.
			        options.Object.Color = Color.FromArgb(options.Object.Color.A,
				        fefrm.Fill.Color1.R,
				        fefrm.Fill.Color1.G,
				        fefrm.Fill.Color1.B);
			        // The chosen fill also becomes the default fill for new objects.
			        options.Object.fill.Assign(fefrm.Fill);
		        }
	        }
	        // Runs whether the dialog was confirmed, cancelled or rejected, so the toolbar always
	        // reflects the current state.
	        UpdateControls();
        }

        private void fillEffectToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        SelectObjectFillEffect();
        }

        private void opacityToolStripMenuItem2_DropDownItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
	        // A menu text matching no case keeps the starting value of 100, which is full opacity.
	        byte alpha = 100;
	        PlayStop();

	        switch (e.ClickedItem.Text)
	        {
	        case "Transparent":
		        alpha = 0;
		        break;
	        case "10%":
		        alpha = 10;
		        break;
	        case "20%":
		        alpha = 20;
		        break;
	        case "30%":
		        alpha = 30;
		        break;
	        case "40%":
		        alpha = 40;
		        break;
	        case "50%":
		        alpha = 50;
		        break;
	        case "60%":
		        alpha = 60;
		        break;
	        case "70%":
		        alpha = 70;
		        break;
	        case "80%":
		        alpha = 80;
		        break;
	        case "90%":
		        alpha = 90;
		        break;
	        case "100%":
		        alpha = 100;
		        break;
	        }
            // Converts percent to a 0-255 byte. The multiply is done in int so 100*255 = 25500
            // does not overflow a byte. For example, 50% gives 50*255/100 = 127 and 100% gives
            // 255.
            alpha = (byte)((int)alpha * 255 / 100);
	        // Applies the alpha to the focused object's outline and stores it as the default
	        // outline opacity.
	        OpacityChange(alpha, OpacityFlags.OP_LINE);
	        options.Object.outline.Opacity = alpha;

            UpdateControls();
        }

        /// <summary>
        /// Sets the focused object's outline colour, keeping the outline's current opacity as the
        /// alpha. It handles rectangle, artistic text, text and shape objects. Any other type, or
        /// no focused object, leaves the drawing untouched.
        /// </summary>
        private void LineColorChange(Color color)
        {
            PlayStop();
            if (frameWindow.FocusSprite == null) return;
            if (frameWindow.FocusSprite.DrawObj == null) return;
            bool success = true;
            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
            {
                case DrawObject.DrawObjectType.dtRectangle:
                    {
                        RectangleObject o = (RectangleObject)frameWindow.FocusSprite.DrawObj;
                        // The alpha of the picked colour is replaced by the outline's opacity. For
                        // example, an opacity of 127 turns an opaque red into ARGB(127,255,0,0).
                        color = Color.FromArgb((int)o.outline.Opacity, color);
                        if (o.outline.Color != color)
                        {
                            o.outline.Color = color;
                            // The rectangle is resized to the sprite's extent minus the absolute
                            // shadow offset. For example, exWidth 120 with a shadow X offset of -5
                            // gives a width of 115.
                            o.SetSize(frameWindow.FocusSprite.exWidth - Math.Abs(o.shadow.Offset.X),
                                frameWindow.FocusSprite.exHeight - Math.Abs(o.shadow.Offset.Y));
                            o.PrepareBitmap();
                        }
                        break;
                    }
                case DrawObject.DrawObjectType.dtArtisticText:
                    {
                        ArtisticTextObject o = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                        color = Color.FromArgb((int)o.outline.Opacity, color);
                        if (o.outline.Color != color)
                        {
                            o.outline.Color = color;
                            o.PrepareBitmap();
                        }
                        break;
                    }
                case DrawObject.DrawObjectType.dtText:
                    {
                        TextObject o = (TextObject)frameWindow.FocusSprite.DrawObj;
                        color = Color.FromArgb((int)o.outline.Opacity, color);
                        int start, len; ;
                        // For plain text the colour goes to the range selected in the text editor,
                        // and also becomes the object's overall outline colour.
                        textEditor.GetSelection(out start, out len);
                        o.SetSelectionOutlineColor(start, len, color);
                        o.outline.Color = color;
                        // Unlike the other branches, text is always redrawn even if the colour did
                        // not change, and the sprite then takes the object's new size.
                        o.redraw = true;
                        o.PrepareBitmap();
                        if (o.GetBitmap() != null)
                        {
                            frameWindow.FocusSprite.exWidth = o.Width;
                            frameWindow.FocusSprite.exHeight = o.Height;
                        }
                        break;
                    }
                case DrawObject.DrawObjectType.dtShape:
                    {
                        ShapeObject o = (ShapeObject)frameWindow.FocusSprite.DrawObj;
                        color = Color.FromArgb((int)o.outline.Opacity, color);
                        if (o.outline.Color != color)
                        {
                            o.outline.Color = color;
                            o.PrepareBitmap();
                        }
                        break;
                    }
                default:
                    success = false;
                    break;
            }
            if (success)
            {
                // The redraw and timeline switch happen only when the object type was handled.
                frameWindow.UpdateImage(true);
                // Switches the timeline to TimeLine.Rows.Objects after a successful outline change.
                timeLine1.SelectedItem = TimeLine.Rows.Objects;
            }
            UpdateControls();
        }
        private void lineColorStripTextBox_Click(object sender, EventArgs e)
        {
	        // The colour dialog opens with the focused object's current outline colour.
	        colorDialog1.Color = GetObjectLineColor();
	        colorDialog1.AllowFullOpen = true;
	        colorDialog1.AnyColor = true;
	        colorDialog1.FullOpen = true;
	        DialogResult result = colorDialog1.ShowDialog(this);
	        if (result == DialogResult.OK)
	        {
		        LineColorChange(colorDialog1.Color);
		        // A zero-thickness outline gets the default thickness, or 1 if the default is also
		        // 0, so the new colour has an outline to show on.
		        if (GetObjectLineThickness() == 0)
			        LineThicknessChange((options.Object.outline.Thickness == 0) ? 
				        1 : options.Object.outline.Thickness);
	        }
	        UpdateControls();
        }

        /// <summary>
        /// Clicking the frame-edit panel background clears the sprite focus in the frame window,
        /// sprite list, timeline and text editor.
        /// </summary>
        private void pnlFrameEdit_Click(object sender, EventArgs e)
        {
	        frameWindow.SetFocusSprite(null);
	        // Update Sprites List
	        spritesView.FocusSprite = null;
	        // Update Time Line
	        timeLine1.focusSprite = null;
            timeLine1.focusFX = null;
	        timeLine1.ShowSelection();
	        // Update Modifier Page
	        textEditor.SetSpriteObject(frameWindow.FocusSprite);
        }
        private void noFillToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        // Sets both the default opacity and the focused object's fill opacity to 0.
	        options.Object.Opacity = 0;
	        OpacityChange(0, OpacityFlags.OP_FILL);
        }
        #endregion
        #region Text/ArtisticText Functions
        /// <summary>
        /// Returns dtNone when the sprite or its draw object is null, so the IsArtisticText and
        /// IsText checks below are safe to call with no focus.
        /// </summary>
        private ezMELibrary.MEDClasses.DrawObject.DrawObjectType GetObjectType(SpriteObject sprite)
        {
 	        DrawObject.DrawObjectType type = DrawObject.DrawObjectType.dtNone;
	        if (sprite != null)
		        if (sprite.DrawObj != null)
			        type = sprite.DrawObj.GetDrawObjectType();
	        return type;
        }

        private bool IsArtisticText(SpriteObject sprite)
        {
	        return (GetObjectType(sprite) == 
		        DrawObject.DrawObjectType.dtArtisticText);
        }

        private bool IsText(SpriteObject sprite)
        {
	        return (GetObjectType(sprite) == 
		        DrawObject.DrawObjectType.dtText);
        }

        /// <summary>
        /// Applies a font to the focused text sprite and records an object undo first. Always
        /// returns true, including when the sprite is not text.
        /// </summary>
        private bool SetFocusSpriteFont(Font fnt)
        {
            if (IsArtisticText(frameWindow.FocusSprite))
            {
                frameWindow.addObjectUndo();
                ArtisticTextObject a = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                // Artistic text keeps a single font. The list is emptied and refilled with one
                // MyFont built from the family name, point size and style.
                a.m_FontArray.Clear();
                MyFont newfont = new MyFont(fnt.FontFamily.Name,
                    fnt.SizeInPoints, fnt.Style);
                a.m_FontArray.Add(newfont);
                // An auto-sized object is refitted to the new font before the sprite takes its
                // width and height.
                if (a.AutoSize)
                    AutoResizeArtText(a);
                frameWindow.FocusSprite.exWidth = a.Width;
                frameWindow.FocusSprite.exHeight = a.Height;
                frameWindow.UpdateImage(true);
            }
            else if (IsText(frameWindow.FocusSprite))
            {
                frameWindow.addObjectUndo();
                TextObject a = (TextObject)frameWindow.FocusSprite.DrawObj;
                // Apply to selected text
                int start, len, fStart, fLen;
                // The raw textbox selection is saved because the loop below moves it one character
                // at a time and must put it back afterwards.
                int savedStart = textEditor.textBox.SelectionStart;
                int savedLen = textEditor.textBox.SelectionLength;
                textEditor.GetSelection(out start, out len);
                // A null font means each selected character keeps the font the rich textbox shows
                // for it. Each one-character textbox selection is mapped through GetSelection to
                // object positions before its font is copied.
                if (fnt == null)
                {
                    for (int i = savedStart; i < savedStart + savedLen; i++)
                    {
                        textEditor.textBox.SelectionStart = i;
                        textEditor.textBox.SelectionLength = 1;
                        textEditor.GetSelection(out fStart, out fLen);
                        a.SetSelectionFont(fStart, fLen, textEditor.textBox.SelectionFont);
                    }
                    textEditor.textBox.SelectionStart = savedStart;
                    textEditor.textBox.SelectionLength = savedLen;
                }
                else
                    a.SetSelectionFont(start, len, fnt);
                textEditor.initializing = true;
                textEditor.initializing = false;
                a.redraw = true;
                a.PrepareBitmap();
                frameWindow.UpdateImage(true);
            }
            return true;
        }
        /// <summary>
        /// Changes only the family name. Artistic text keeps its current size and style. Plain text
        /// is changed only when the editor selection is non-empty.
        /// </summary>
        private bool SetFocusSpriteFontName(string fontname)
        {
            if (IsArtisticText(frameWindow.FocusSprite))
            {
                ArtisticTextObject a = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                MyFont newfont = new MyFont(fontname,
                    a.Font.SizeInPoints, a.Font.Style);
                a.m_FontArray.Clear();
                a.m_FontArray.Add(newfont);
                if (a.AutoSize)
                    AutoResizeArtText(a);
                frameWindow.FocusSprite.exWidth = a.Width;
                frameWindow.FocusSprite.exHeight = a.Height;
                frameWindow.UpdateImage(true);
            }
            else if (IsText(frameWindow.FocusSprite))
            {
                TextObject a = (TextObject)frameWindow.FocusSprite.DrawObj;
                // Apply to selected text
                int s, l;
                textEditor.GetSelection(out s, out l);
                if (l != 0)
                {
                    a.SetSelectionFontName(s, l, fontname);
                    a.redraw = true;
                    a.PrepareBitmap();
                    frameWindow.UpdateImage(true);
                }
            }
            return true;
        }
        // For BMP Text input
        private void SetFocusSpriteBMPText(UserControlBMPTextEdit te)
        {
            MEUtils utils = new MEUtils();
            BmpArtTextObject o = ((BmpArtTextObject)frameWindow.FocusSprite.DrawObj);
            o.redraw = true;
            o.PrepareBitmap();
            if (o.GetBitmap() == null)
                return;
            frameWindow.FocusSprite.exWidth = o.Width;
            frameWindow.FocusSprite.exHeight = o.Height;
            frameWindow.UpdateImage(true);
        }
        // For RTF Text input
        private void SetFocusSpriteText(RtfEditor te)
        {
            MEUtils utils = new MEUtils();
            int SelStart;
            int SelLength;
            int m = 0;
            int i, s;
            bool success = true;
            string RETURN = "\n";
            RichTextBox rtb = te.textBox;

            // initializing guards against re-entry. It is set for the whole rebuild, so a second
            // call made while selection changes are in progress returns at once.
            if (te.initializing)
                return;
            te.initializing = true;
            CharStyle sty = new CharStyle();
            rtb.Enabled = false;
            TextObject t = (TextObject)frameWindow.FocusSprite.DrawObj;
            // The running style starts as a copy of the last entry in the object's style array, so
            // that array must not be empty.
            sty.Assign(t.GetStyleArray()[t.GetStyleArray().Count - 1]);

            if (frameWindow.FocusSprite != te.GetSpriteObject())
            {
                // A sprite other than the one the editor was loaded with is cleared, so old lines
                // are not matched against new text.
                t.ClearLines();	// Clear Text Object for refresh
            }

            i = s = 0;
            Font f;
            Color c;
            // The user's selection, font and colour are saved here and restored after the scan,
            // which moves the selection over every character.
            SelStart = rtb.SelectionStart;
            SelLength = rtb.SelectionLength;
            f = rtb.SelectionFont;
            c = rtb.SelectionColor;
            rtb.SelectionStart = 0;
            rtb.SelectionLength = 0;

            // i is the position in the whole textbox text, while s is the position within the
            // current line. Lines omit line breaks, so i skips a "\n" when it lands on one.
            for (m = 0; m < rtb.Lines.Length; m++)
            {
                TextLine line = null;
                CharArray codes = new CharArray();
                // Existing lines are reused. Their old character codes are saved in codes for
                // style matching and then cleared. Extra textbox lines are added as new TextLines.
                if (m < t.LineCount)
                {
                    line = t.GetLine(m);
                    codes.Assign(line.GetCodes());
                    line.GetCodes().Clear();
                }
                else
                {
                    line = new TextLine();
                    t.AddLine(line);
                }
                string lstr = rtb.Lines[m];
                rtb.SelectionLength = 1;

                for (s = 0; s < rtb.Lines[m].Length; s++)
                {
                    CharArray chars = line.GetCodes();
                    CharObject chobj = new CharObject();
                    CharStyle style = new CharStyle();
                    style.Assign(sty);
                    rtb.SelectionStart = i;
                    rtb.SelectionLength = 1;
                    if (rtb.SelectedText == RETURN)
                    {
                        i++;
                        rtb.SelectionStart = i;
                        rtb.SelectionLength = 1;
                    }
                    chobj.CharCode = lstr[s];
                    Font lf = rtb.SelectionFont;
                    Color lc = rtb.SelectionColor;
                    // Each character gets a fresh style copied from the previous character's
                    // style. Its fill colour comes from the textbox and its back colour is
                    // transparent.
                    style.fill.Color1 = lc;
                    style.BackColor = Color.Transparent;
                    if (s < codes.Count)
                    {
                        // Outline and shadow are reused from the old character only while every
                        // character so far has matched. success is not reset per line, so after
                        // the first mismatch all later characters inherit outline and shadow from
                        // the character before them.
                        if (success && chobj.CharCode == codes[s].CharCode)
                        {
                            style.outline.Assign(t.GetStyleArray()[codes[s].StyleCode].outline);
                            style.shadow.Assign(t.GetStyleArray()[codes[s].StyleCode].shadow);
                        }
                        else
                            success = false;
                    }
                    // Every character appends a new style to the array, and its index is stored in
                    // StyleCode.
                    int styIndex = t.GetStyleArray().Add(style);

                    sty.Assign(style);
                    chobj.StyleCode = (byte)styIndex;
                    chars.Add(chobj);
                    chobj.FontCode = (byte)t.SetCharFont(m, s, lf);
                    // Alignment is set per character, so a line ends with the alignment of its
                    // last character. An empty line keeps whatever alignment it had.
                    line.lineAlignment = utils.GetAlignment(rtb.SelectionAlignment);
                    i = i + 1;
                }
            }
            // Remove extra lines
            if (rtb.Lines.Length < t.LineCount)
            {
                // Trailing lines beyond the textbox's line count are deleted from the end
                // backwards, so the indices of the lines still to delete do not shift.
                for (int j = t.LineCount; j > rtb.Lines.Length; j--)
                    t.DeleteLine(j - 1);
            }
            rtb.SelectionStart = SelStart;
            rtb.SelectionLength = SelLength;
            rtb.SelectionFont = f;
            rtb.SelectionColor = c;
            // Repopulate
            rtb.Enabled = true;
            t.redraw = true;
            t.PrepareBitmap();
            // With no bitmap, the flag is cleared and the sprite keeps its old size.
            if (t.GetBitmap() == null)
            {
                te.initializing = false;
                return;
            }
            frameWindow.FocusSprite.exWidth = t.Width;
            frameWindow.FocusSprite.exHeight = t.Height;
            frameWindow.UpdateImage(true);
            te.initializing = false;
        }
        /// <summary>
        /// Replaces the focused text's lines from a string array. It returns false when the object
        /// has no bitmap. A non-text or missing focus only triggers a redraw and returns true.
        /// </summary>
        private bool SetFocusSpriteText(string[] lines)
        {
            switch (GetObjectType(frameWindow.FocusSprite))
            {
                case ezMELibrary.MEDClasses.DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject o = (ArtisticTextObject)frameWindow.FocusSprite.DrawObj;
                    o.Lines = lines;
                    // For artistic text the bitmap is checked right after Lines is set and before
                    // the auto-size and PrepareBitmap calls.
                    if (o.GetBitmap() == null)
                        return false;
                    if (o.AutoSize)
                        AutoResizeArtText(o);
                    frameWindow.FocusSprite.exWidth = o.Width;
                    frameWindow.FocusSprite.exHeight = o.Height;
                    o.PrepareBitmap();
                    break;
                case ezMELibrary.MEDClasses.DrawObject.DrawObjectType.dtText:
                    TextObject to = (TextObject)frameWindow.FocusSprite.DrawObj;
                    to.Lines = lines;
                    to.redraw = true;
                    to.PrepareBitmap();
                    if (to.GetBitmap() == null)
                        return false;
                    frameWindow.FocusSprite.exWidth = to.Width;
                    frameWindow.FocusSprite.exHeight = to.Height;
                    break;
            }
            frameWindow.UpdateImage(true);
            return true;
        }
        #endregion
        #region Toolbar Mode Controls
        private void fontToolStripButton_Click(object sender, EventArgs e)
        {
            // Only artistic or plain text opens the font dialog.
            if (!IsArtisticText(frameWindow.FocusSprite) && !IsText(frameWindow.FocusSprite))
                return;
            Font f;
            if (IsArtisticText(frameWindow.FocusSprite))
                fontDialog1.Font = ((ArtisticTextObject)frameWindow.FocusSprite.DrawObj).GetFont();
            else if (IsText(frameWindow.FocusSprite))
            {
                f = ((TextObject)frameWindow.FocusSprite.DrawObj).GetCharFont(0, 0).font;
                if (f != null)
                    fontDialog1.Font = f;
            }

	        DialogResult result = fontDialog1.ShowDialog(this);
	        if (result == DialogResult.OK)
	        {
		        SetFocusSpriteFont(fontDialog1.Font);
	        }
	        // The default font takes the dialog's font whether or not OK was pressed.
	        options.Object.Font.Assign(fontDialog1.Font);
        }
        /// <summary>
        /// Allows a Move drop onto the mode toolbar for a dragged Color, or for a file drop whose
        /// last file has an extension and passes utils.FileNameSupported. Any other data leaves the
        /// effect unchanged.
        /// </summary>
        private void toolStripMode_DragEnter(object sender, DragEventArgs e)
        {
	        bool success = false;
	        string[] formats = e.Data.GetFormats(true);
	        // First pass: looks for a Color or file-name format among all formats, including
	        // converted ones.
	        foreach (string format in formats)
	        {
		        switch(format)
		        {
		        case "System.Drawing.Color":
			        success = true;
			        break;
		        case "FileName":
		        case "FileNameW":
			        success = true;
			        break;
		        default:
			        break;
		        }
		        if (success)
			        break;
	        }

	        if (success)
	        {
		        success = false;
		        if(e.Data.GetDataPresent("System.Drawing.Color", true))
		        {
			        success = true;
			        e.Effect = DragDropEffects.Move;
		        }
		        else
		        {
			        // The FileDrop array is read rather than the FileName format found above, and
			        // only its last entry is tested.
			        Array data = (Array)e.Data.GetData(DataFormats.FileDrop, true);
			        if (data != null)
			        {
				        int i = data.GetLength(0) - 1;
				        if (i >= 0)
				        {
					        string str = (string)data.GetValue(i);
					        if (Path.HasExtension(str))
						        if (utils.FileNameSupported(str))
						        {
							        e.Effect = DragDropEffects.Move;
							        success = true;
						        }
                        }
			        }
		        }
	        }
        }

        /// <summary>
        /// Converts a toolbar item's client bounds into screen coordinates, matching the screen
        /// coordinates carried by DragEventArgs.
        /// </summary>
        private Rectangle GetToolStripItemScreenRectangle(ToolStrip ts, int index)
        {
	        Rectangle r, sr;
	        ToolStripItem item = ts.Items[index];
	        // A null item gives an empty rectangle at the origin.
	        if (item == null)
		        return new Rectangle(0, 0, 0, 0);
	        r = item.Bounds;
	        sr = ts.RectangleToScreen(r);	// Transform To Screen Coords
	        return sr;
        }

        /// <summary>
        /// Returns the index of the first item whose screen rectangle holds the point, or -1 if
        /// none does.
        /// </summary>
        private int GetToolStripItemIndex(ToolStrip ts, int X, int Y)
        {
	        // Loop thru rectangles
	        for (int i = 0 ; i < ts.Items.Count ; i++)
	        {
		        ToolStripItem item = ts.Items[i];
		        Rectangle r = item.Bounds;	// Client Coordinates
		        if (ts.RectangleToScreen(r).Contains(X, Y))
			        return i;
	        }
	        return -1;
        }

        private void HandleColorDragged(System.Object sender, DragEventArgs e)
        {
	        ToolStrip ts = (ToolStrip)sender;
	        bool handled = false;

	        if (ts == null)
		        return;
	        int index = GetToolStripItemIndex(ts, e.X, e.Y);
	        Color color = (Color)e.Data.GetData("System.Drawing.Color", true);
	        // The item index under the drop point is cast to ToolStrips, so the toolbar's item
	        // order must match that enum.
	        switch((ToolStrips)index)
	        {
	        // The Fill split button is split into halves of its width minus the dropdown arrow.
	        // For example, Left 100, Width 60 and a 12-pixel arrow give w=48. A drop at X 100-124
	        // sets Color1, and a drop at X 125-160 sets Color2.
	        case ToolStrips.Fill:
		        Rectangle r = GetToolStripItemScreenRectangle(ts, index);
		        int w = r.Width - ((ToolStripSplitButton)ts.Items[index]).DropDownButtonWidth;
		        handled = true;
		        // A solid default fill simply takes the colour as both its fill colour and the
		        // default object colour.
		        if (options.Object.fill.EffectType == FillEffect.FillEffectType.SolidColor)
		        {
			        options.Object.fill.Color1 = color;
			        options.Object.Color = color;
			        FillColorChange(color);
			        handled = true;
		        }
		        else
		        {
			        if (e.X >= r.Left && e.X <= (r.Left + w/2))
			        {
				        options.Object.fill.Color1 = color;
				        // Left half: a non-gradient fill becomes solid with the new colour, while
				        // a gradient keeps its type and only Color1 changes.
				        if (options.Object.fill.EffectType != FillEffect.FillEffectType.Gradient)
				        {
					        options.Object.fill.EffectType = FillEffect.FillEffectType.SolidColor;
					        FillColorChange(color);
					        handled = true;
				        }
			        }
			        else
			        {
				        if (e.X <= r.Right && e.X > (r.Left + w/2))
				        {
					        options.Object.fill.Color2 = color;
					        // Right half: Color2 is set, and a gradient is switched to a
					        // two-colour gradient.
					        if (options.Object.fill.EffectType == FillEffect.FillEffectType.Gradient)
					        {
						        options.Object.fill.EffectColorsType = FillEffect.GradientFillType.TwoColors;
						        handled = true;
					        }
				        }
				        else
					        handled = false;
			        }
		        }
		        // handled is set before the branches and is cleared only when the drop X lies
		        // outside the button. In every other case the default fill is applied to the
		        // focused object.
		        if (handled)
		        {
			        SetObjectFillEffect(options.Object.fill);
			        frameWindow.UpdateImage(true);
			        UpdateControls();
		        }
		        break;
	        case ToolStrips.Line:
		        // Dropping Transparent on the Line button sets the outline thickness to 0. Any
		        // other colour ensures a thickness of at least 1 and then sets the colour.
		        if (color == Color.Transparent)
		        {
			        options.Object.outline.Thickness = 0;
			        LineThicknessChange(0);
		        }
		        else
		        {
			        if(GetObjectLineThickness() == 0)
				        LineThicknessChange(1);
			        LineColorChange(color);
			        // The default outline colour is read back from the object, so it carries the
			        // outline opacity that LineColorChange put into the alpha.
			        options.Object.outline.Color = GetObjectLineColor();
		        }
		        frameWindow.UpdateImage(true);
		        UpdateControls();
		        break;
	        case ToolStrips.Shadow:
		        // Transparent removes the shadow by zeroing its offset. Other colours become the
		        // default shadow colour and reapply the default offset.
		        if (color == Color.Transparent)
			        ShadowOffsetChange(0, 0);
		        else
		        {
			        Point p = GetObjectShadowOffset();
			        options.Object.shadow.Color = color;
			        ShadowOffsetChange(options.Object.shadow.Offset.X,
				        options.Object.shadow.Offset.Y);
		        }
		        ShadowColorChange(color);
		        frameWindow.UpdateImage(true);
		        UpdateControls();
		        break;
	        // Colour drops on the opacity button are ignored.
	        case ToolStrips.Opactity:
		        break;
	        }
        }
        private void toolStripMode_DragDrop(object sender, DragEventArgs e)
        {
	        string format;
	        string[] formats = e.Data.GetFormats(true);
	        // Only Color data is acted on. Each Color entry runs the colour handler and sets the
	        // effect to None. File formats are accepted by DragEnter but dropped without action
	        // here.
	        foreach (string sfmt in formats)
	        {
		        format = sfmt;
		        switch(format)
		        {
		        case "System.Drawing.Color": // Colors		
			        HandleColorDragged(sender, e);
			        e.Effect = DragDropEffects.None;
			        break;
		        case "FileName":
		        case "FileNameW":
		        case "FileDrop":
		        case "DragImageBits": break;
		        }
	        }
        }
        #endregion
        #region Shape Selection Res Drag/Drop Functions
        /// <summary>
        /// These menu items create new shapes. The round-rectangle variants differ only in the
        /// first numeric argument passed to NewShapeObject.
        /// </summary>
        private void regularToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewShapeObject(SimpleShape.ShapeType.Rectangle);
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            NewShapeObject(SimpleShape.ShapeType.RoundRectangle, 2.0f, 0.0f);
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            NewShapeObject(SimpleShape.ShapeType.RoundRectangle, 4.0f, 0.0f);
        }
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            NewShapeObject(SimpleShape.ShapeType.RoundRectangle, 6.0f, 0.0f);
        }
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            NewShapeObject(SimpleShape.ShapeType.RoundRectangle, 8.0f, 0.0f);
        }
        private void ellipseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewShapeObject(SimpleShape.ShapeType.Oval);
        }
        #endregion
        /// <summary>
        /// Records an undo of the whole movie together with the selected frame's index and the
        /// focused sprite's index in that frame. It does nothing without a movie or with the
        /// selected frame out of range.
        /// </summary>
        public void AddMovieUndo()
        {
            if (medFile == null)
                return;
            if (medFile.movie == null)
                return;
            if (selectedFrame < 0 || selectedFrame >= medFile.movie.FrameCount)
                return;
            int fi = medFile.movie.FrameIndex(SelectedFrame);
            int fj = frameWindow.frame.GetSpriteIndex(frameWindow.FocusSprite);
            undoMgr.AddUndo(medFile.movie, medFile.movie.DrawObjManager, fi, fj);
        }
        /// <summary>
        /// Appends a new frame built from the default background, length and transition. The index
        /// returned by the movie keeps the frame selector, the frames tab and the repaint in step
        /// before the frame is selected.
        /// </summary>
        private void AddFrame(MovieObject mov)
        {
            if (mov == null) return;
            AddMovieUndo();
            // Add a new frame to the movie
            FrameObject frm = new FrameObject(medFile.movie);
            frm.BkColor = options.Frame.BackColor;
            frm.Length = options.Frame.Length;
            frm.transition = (int)options.Frame.Transition;
            int index = mov.AddFrame(frm);
            framesSelect.pixConfig = options.Sign.SignType;
            framesSelect.AddFrameAt(frm, index);
            FrTabAddMovieFrameAt(frm, index);
            RepaintMovieFrame(index);
            SelectFrame(index);
        }
        /// <summary>
        /// Appends a default frame, as above, and fills it with a sprite made from the image. The
        /// sprite is placed at 0,0 and sized one pixel larger than the frame in each direction.
        /// </summary>
        private bool AddImageFrame(MovieObject mov, Image img)
        {
            if (mov == null) return false;
            AddMovieUndo();
            // Add a new frame to the movie
            FrameObject frm = new FrameObject(medFile.movie);
            frm.BkColor = options.Frame.BackColor;
            frm.Length = options.Frame.Length;
            frm.transition = (int)options.Frame.Transition;
            int index = mov.AddFrame(frm);
            framesSelect.pixConfig = options.Sign.SignType;
            framesSelect.AddFrameAt(frm, index);
            FrTabAddMovieFrameAt(frm, index);
            RepaintMovieFrame(index);
            SelectFrame(index);
            // Add a new IMAGE sprite to the frame
            SpriteObject spr = CreateNewSpriteFromImage(mov, img, true);
            // A null sprite returns false even though the empty frame has already been added and
            // selected.
            if (spr == null) return false;
            spr.X = 0;
            spr.Y = 0;
            spr.Width = frm.GetWidth() + 1;
            spr.Height = frm.GetHeight() + 1;
            frm.AddSprite(spr);
            RepaintMovieFrame(index);
            framesSelect.UpdateImage(index);
            return true;
        }
        /// <summary>
        /// Appends a given frame and returns its index, or -1 with no movie.
        /// </summary>
        private int AddFrame(MovieObject mov, FrameObject frm)
        {
            if (mov == null) return -1;
            AddMovieUndo();
            int index = mov.AddFrame(frm);
            framesSelect.pixConfig = options.Sign.SignType;
            framesSelect.AddFrameAt(frm, index);
            FrTabAddMovieFrameAt(frm, index);
            RepaintMovieFrame(index);
            SelectFrame(index);
            return index;
        }
        /// <summary>
        /// An empty movie or a negative index falls back to appending. The edit panel and frames
        /// tab are then rebuilt at the current zoom. Because AddFrame records its own undo, that
        /// path adds two undo entries.
        /// </summary>
        private int InsertFrame(MovieObject mov, int index, FrameObject frm)
        {
            if (mov == null)
                return -1;
            AddMovieUndo();
            if (mov.FrameCount == 0 || index < 0)
            {
                index = AddFrame(mov, frm);
                InitalizeFrameEditPanel(options.Editor.Zoom);
                InitFramesTab();
            }
            else
            {
                // Otherwise the frame goes in at the index returned by the movie, and both views
                // are updated at that index.
                index = mov.InsertFrame(index, frm);
                FrTabAddMovieFrameAt(frm, index);
                framesSelect.AddFrameAt(frm, index);
            }
            return index;
        }
        /// <summary>
        /// Inserts a default frame at index. Any frame-tab selection at that position is cleared
        /// first, but only when index is within the panel's control count.
        /// </summary>
        private int InsertFrame(MovieObject mov, int index)
        {
            if (mov == null)
                return -1;
            AddMovieUndo();
            // Add a new frame to the movie
            FrameObject frm = new FrameObject(mov);
            frm.BkColor = options.Frame.BackColor;
            frm.Length = options.Frame.Length;
            frm.transition = (int)options.Frame.Transition;
            if (index >= 0 && index < pnlFrames.Controls.Count)
                DeselectFrame(index);
            if (mov.FrameCount == 0 || index < 0)
            {
                index = AddFrame(mov, frm);
            }
            else
            {
                // In this overload the returned index is the requested one, not the value returned
                // by the movie's InsertFrame.
                mov.InsertFrame(index, frm);
                FrTabAddMovieFrameAt(frm, index);
                framesSelect.AddFrameAt(frm, index);
            }
            return index;
        }
        /// <summary>
        /// Removes the frame at index from the movie, the selector and the frames tab, in that
        /// order and with the same index, after recording an undo.
        /// </summary>
        private void DeleteFrame(ezMELibrary.MEDClasses.MovieObject mov, int index)
        {
            if (mov == null) return;
            AddMovieUndo();
            mov.DeleteFrame(index);
            framesSelect.DeleteFrame(index);
            FrTabRemoveMovieFrameAt(index);
        }
        /// <summary>
        /// Copies into the editor's own copiedFrame field rather than the system clipboard. A
        /// duplicate is stored, so later edits to the source frame do not affect the copy.
        /// Out-of-range indices are ignored.
        /// </summary>
        private void CopyFrameToClipboard(MovieObject mov, int index)
        {
            if (mov == null)
                return;
            if (index >= 0 && index < mov.FrameCount)
            {
                copiedFrame = (FrameObject)mov.DuplicateFrame(mov.GetFrame(index));
                linkPasteFrame.Enabled = true;
            }
        }
        private void CopyObject()
        {
            if (medFile.movie == null)
                return;
            if (frameWindow.FocusSprite == null)
                return;
            // Only a reference and its position are kept. The sprite is serialized at paste time,
            // so edits made after copying appear in the pasted sprite.
            copiedSprite = frameWindow.FocusSprite;
            copiedSpriteX = copiedSprite.X;
            copiedSpriteY = copiedSprite.Y;
            linkPasteSprite.Enabled = true;
        }
        /// <summary>
        /// Pastes by exporting the copied sprite to a memory stream and importing it into the
        /// current frame. This gives an independent sprite, which then takes focus in every view.
        /// </summary>
        private void PasteCopiedObject()
        {
            if (medFile.movie == null)
                return;
            if (copiedSprite == null)
                return;
            frameWindow.addFrameUndo();
            MemoryStream mem = new MemoryStream();
            medFile.movie.ExportSprite(mem, copiedSprite);
            mem.Seek(0, SeekOrigin.Begin);
            int symNum;
            SpriteObject spr;
            spr = medFile.movie.ImportSprite(mem, frameWindow.frame, out symNum);
            mem.Close();
            if (spr == null)
                return;
            bool sameFrame = (frameWindow.frame == (FrameObject)copiedSprite.OwnerFrame());
            // Each paste into the sprite's own frame moves it 2 units further, wrapping modulo the
            // movie size minus 2. For example, with width 192 and X 188, the new X is 190 % 190 =
            // 0. The offsets build up across repeated pastes. Pastes into another frame keep the
            // imported position.
            if (sameFrame)
            {
                copiedSpriteX += 2.0f;
                copiedSpriteX %= spr.OwnerFrame().Owner.GetWidth() - 2;
                copiedSpriteY += 2.0f;
                copiedSpriteY %= spr.OwnerFrame().Owner.GetHeight() - 2;
                spr.X = copiedSpriteX;
                spr.Y = copiedSpriteY;
            }
            frameWindow.frame.AddSprite(spr);
            frameWindow.SetFocusSprite(spr);
            spritesView.FocusSprite = spr;
            textEditor.SetSpriteObject(spr);
            timeLine1.focusSprite = spr;
            timeLine1.focusFX = null;
            timeLine1.InitializeView();
            timeLine1.ShowSelection();
            frameWindow.FrameChanged = true;
        }
        /// <summary>
        /// Starts a fresh movie with the given size and the name NewMovie.me3. The undo history is
        /// cleared before the first frame is added, selected, and the edit panel and frames tab are
        /// rebuilt.
        /// </summary>
        private void NewMovie(int W, int H)
        {
            if (medFile != null)
                medFile = null;
            medFile = new MovieFile();
            movFileName = "NewMovie.me3";
            undoMgr.Clear();
            medFile.movie.SetWidthHeight(W, H);
            AddFrame(medFile.movie);
            SelectFrame(0);
            InitalizeFrameEditPanel(options.Editor.Zoom);
            InitFramesTab();
        }
    }
}
