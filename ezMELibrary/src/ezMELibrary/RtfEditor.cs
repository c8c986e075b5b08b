/*
 * Shows a sprite's text in a rich text box and turns the user's font, alignment and line offset
 * edits into events for the host. SetSpriteObject fills the box from the sprite's drawing object
 * while initializing is true, so the box's own change events are not passed on, and then updates
 * the font controls to match the caret. The initializing flag is shared by the handlers. Methods
 * that may run while it is already set save and restore it rather than clear it. Font edits apply
 * only to the current selection, and GetSelection converts box positions back to text-object
 * positions by removing line breaks from the count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// Rich-text editor of a text or word-art sprite: the text with per-character font and
    /// colour, a font name, size and style, line alignment and the offset of the current line.
    /// Changes are reported through the events unless initializing is set.
    /// </summary>
    public partial class RtfEditor : UserControl
    {
        public delegate void OnRtfTextChangedEventHandler(object sender, EventArgs e);
        public delegate void OnLineOffsetChangedEventHandler(object sender, EventArgs e, int line, int offset);
        public delegate void OnRtfFontChangedEventHandler(object sender, EventArgs e);
        public delegate void OnRtfFontNameChangedEventHandler(object sender, EventArgs e, string fontname);
        public delegate void OnLineAlignmentChangedEventHandler(object sender, EventArgs e, int line, HorizontalAlignment alignment);
        public event OnRtfTextChangedEventHandler OnRtfTextChanged;
        public event OnLineOffsetChangedEventHandler OnLineOffsetChanged;
        public event OnRtfFontChangedEventHandler OnRtfFontChanged;
        public event OnRtfFontNameChangedEventHandler OnRtfFontNameChanged;
        public event OnLineAlignmentChangedEventHandler OnLineAlignmentChanged;

        /// <summary>
        /// Public so the host can quiet the events while it changes the box itself. The text,
        /// selection, font and line offset handlers check it before acting.
        /// </summary>
        public bool initializing = false;
        private SpriteObject sprite = null;

        public RtfEditor()
        {
            InitializeComponent();
            // Fills the font list with the installed font family names. UpdateFontControls later
            // selects one of these by the selection font's name.
            foreach (FontFamily ff in FontFamily.Families)
                cbFont.Items.Add(ff.Name);
        }

        public SpriteObject GetSpriteObject()
        {
            return sprite;
        }

        /// <summary>
        /// Shows the text of a text or word-art sprite; any other sprite empties the editor.
        /// </summary>
        public void SetSpriteObject(SpriteObject spr)
        {
            sprite = spr;
            // Set before the text is replaced, so the TextChanged events raised while the box is
            // filled are not reported to the host.
            initializing = true;
            if (spr != null && spr.DrawObj is ArtisticTextObject)
                SetRichTextFromAto((ArtisticTextObject)spr.DrawObj);
            else if (spr != null && spr.DrawObj is TextObject)
                SetRichTextFromTextObject((TextObject)spr.DrawObj);
            else
                textBox.Text = "";
            // Only text and word-art sprites can be edited. For null or any other drawing object,
            // the box is left empty and disabled.
            textBox.Enabled = spr != null && (spr.DrawObj is TextObject || spr.DrawObj is ArtisticTextObject);
            // Cleared before UpdateFontControls, which sets its own guard while it moves the font
            // controls.
            initializing = false;
            UpdateFontControls();
        }

        public void SetRichTextFromAto(ArtisticTextObject ato)
        {
            // Keeps the caller's flag, so a call from SetSpriteObject does not end that method's
            // guard early.
            bool init = initializing;
            initializing = true;
            textBox.Lines = ato.Lines;
            // Word art has one font and one fill colour, so the whole text takes them at once.
            textBox.SelectAll();
            textBox.SelectionFont = ato.GetFont();
            textBox.SelectionColor = ato.Fill.Color1;
            textBox.Select(0, 0);
            initializing = init;
        }

        /// <summary>
        /// Each character takes its font and fill colour, each line its alignment.
        /// </summary>
        private void SetRichTextFromTextObject(TextObject t)
        {
            MEUtils utils = new MEUtils();
            textBox.Lines = t.Lines;
            // Index in the box of the first character of line m.
            int pos = 0;
            for (int m = 0; m < t.LineCount; m++)
            {
                CharArray codes = t.GetLine(m).GetCodes();
                textBox.Select(pos, 0);
                // With an empty selection at the start of the line, the alignment applies to that
                // whole paragraph.
                textBox.SelectionAlignment = utils.GetHorizontalAlignment(t.GetLine(m).lineAlignment);
                for (int c = 0; c < codes.Count; c++)
                {
                    textBox.Select(pos + c, 1);
                    MyFont f = t.GetCharFont(m, c);
                    // A missing font leaves the character in the font it already has in the box.
                    if (f != null && f.font != null) textBox.SelectionFont = f.font;
                    // The colour comes from the style that the character's StyleCode selects in
                    // the style array.
                    textBox.SelectionColor = t.GetStyleArray()[codes[c].StyleCode].fill.Color1;
                }
                // The extra 1 skips the single line-break character the box holds between lines.
                // For example, lines of 3 and 5 characters start at 0 and 4.
                pos += codes.Count + 1;
            }
            textBox.Select(0, 0);
        }

        public int GetCurrentLineIndex()
        {
            return textBox.GetLineFromCharIndex(textBox.SelectionStart);
        }

        /// <summary>
        /// The selection in the text object's characters, which hold no line breaks.
        /// </summary>
        public void GetSelection(out int start, out int len)
        {
            // Each line break counts as one character in the box but none in the text object. The
            // start therefore moves back one for every line above it, and the length loses one for
            // every break inside the selection. Example: lines "abc" and "de", with a box
            // selection from 2 of length 4 ("c", break, "de"): the start is 2-0=2 and the length
            // is 4-1=3.
            int s = textBox.SelectionStart;
            int l = textBox.SelectionLength;
            int breaksBefore = textBox.GetLineFromCharIndex(s);
            int breaksIn = textBox.GetLineFromCharIndex(s + l) - breaksBefore;
            start = s - breaksBefore;
            len = Math.Max(0, l - breaksIn);
        }

        public void SetSelectionColor(Color color)
        {
            textBox.SelectionColor = color;
        }

        public void UpdateFontControls()
        {
            bool init = initializing;
            initializing = true;
            // SelectionFont is null when the selection mixes fonts, so the box's own font is used
            // in its place.
            Font f = textBox.SelectionFont ?? textBox.Font;
            cbFont.SelectedItem = f.Name;
            // The size is clamped into the spin box's range, because NumericUpDown throws when
            // Value is set outside it.
            numSize.Value = Math.Max(numSize.Minimum, Math.Min(numSize.Maximum, (decimal)f.Size));
            chkBold.Checked = f.Bold;
            chkItalic.Checked = f.Italic;
            initializing = init;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (!initializing && OnRtfTextChanged != null) OnRtfTextChanged(this, e);
        }

        private void textBox_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the controls in step with the caret. UpdateFontControls sets initializing, so
            // the control changes it makes are not applied back to the text.
            if (!initializing) UpdateFontControls();
        }

        private void cbFont_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (initializing || cbFont.SelectedItem == null) return;
            // Applies the new name together with the current size and style before the name itself
            // is reported.
            font_Changed(sender, e);
            if (OnRtfFontNameChanged != null) OnRtfFontNameChanged(this, e, cbFont.SelectedItem.ToString());
        }

        private void font_Changed(object sender, EventArgs e)
        {
            if (initializing) return;
            // If no list entry is chosen, the box's default font name is used.
            string name = cbFont.SelectedItem != null ? cbFont.SelectedItem.ToString() : textBox.Font.Name;
            // Regular is the zero flag, so the OR keeps only the checked styles.
            FontStyle st = (chkBold.Checked ? FontStyle.Bold : FontStyle.Regular) | (chkItalic.Checked ? FontStyle.Italic : FontStyle.Regular);
            // Replaces the whole font of the selection, so a selection with mixed fonts becomes
            // this single font.
            textBox.SelectionFont = new Font(name, (float)numSize.Value, st);
            if (OnRtfFontChanged != null) OnRtfFontChanged(this, e);
        }

        private void align_Click(object sender, EventArgs e)
        {
            // Any sender other than the left and right buttons means centre.
            HorizontalAlignment a = sender == btnLeft ? HorizontalAlignment.Left : (sender == btnRight ? HorizontalAlignment.Right : HorizontalAlignment.Center);
            textBox.SelectionAlignment = a;
            // Only the line holding the selection start is reported, although the alignment was
            // applied to every selected paragraph.
            if (OnLineAlignmentChanged != null) OnLineAlignmentChanged(this, e, GetCurrentLineIndex(), a);
        }

        private void numLineOffset_ValueChanged(object sender, EventArgs e)
        {
            // The offset is reported for the line that holds the selection start.
            if (!initializing && OnLineOffsetChanged != null)
                OnLineOffsetChanged(this, e, GetCurrentLineIndex(), (int)numLineOffset.Value);
        }
    }
}
