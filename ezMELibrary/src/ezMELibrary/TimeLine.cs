/*
 * Lists a frame's contents as text rows in a list box and keeps a parallel list of Row records,
 * one for each list item at the same index. InitializeView rebuilds both lists together.
 * ShowSelection and the selection handler translate between the list box and the focus fields, and
 * the showing flag keeps a selection made by code from raising OnSelectionChanged. Effect rows are
 * numbered in one running count across all sprites, which GetEffectFromIndex searches. Changes to
 * an effect's timing call OnBeforeEffectChanged first and then rebuild the view.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// The frame's timeline: a row for the frame, one per sprite and one per effect of each
    /// sprite (appear effects, then disappear effects) with its start and length. Selecting a row
    /// focuses its sprite or effect; Left/Right move the selected effect's start by 0.1 s and
    /// Ctrl+Left/Right change its length.
    /// </summary>
    public partial class TimeLine : UserControl
    {
        /// <summary>
        /// Row kinds; SelectedItem holds one of these.
        /// </summary>
        public static class Rows
        {
            public const int Movie = 0;
            public const int Frames = 1;
            public const int Objects = 2;
            public const int Effects = 3;
        }

        /// <summary>
        /// Its values match the Rows constants one for one.
        /// </summary>
        public enum SelectedObject { otMovie = 0, otFrame = 1, otObject = 2, otEffect = 3 }

        public delegate void OnSelectionChangedEventHandler(System.EventArgs e);
        public delegate void OnBeforeEffectChangedEventHandler();
        public event OnSelectionChangedEventHandler OnSelectionChanged;
        public event OnBeforeEffectChangedEventHandler OnBeforeEffectChanged;

        public SpriteObject focusSprite = null;
        public FXObject focusFX = null;
        /// <summary>
        /// Starts as Rows.Movie; InitializeView builds no row of that kind.
        /// </summary>
        public int SelectedItem = Rows.Movie;
        /// <summary>
        /// Stays -1 until the user picks a row.
        /// </summary>
        public int SelectedIndex = -1;

        private FrameObject frame = null;
        /// <summary>
        /// rows[i] describes listRows.Items[i], so both must be added to and cleared together.
        /// </summary>
        private ArrayList rows = new ArrayList();
        /// <summary>
        /// True while code fills or selects in the list, so the selection handler ignores those
        /// changes.
        /// </summary>
        private bool showing = false;

        private class Row
        {
            public int Kind;
            public int Index;
            public SpriteObject Sprite;
            public FXObject FX;
        }

        public TimeLine()
        {
            InitializeComponent();
        }

        public FrameObject Frame
        {
            get { return frame; }
            // Setting the frame rebuilds the rows at once.
            set { frame = value; InitializeView(); }
        }

        /// <summary>
        /// Rebuilds the rows from the frame's sprites and effects.
        /// </summary>
        public void InitializeView()
        {
            showing = true;
            listRows.BeginUpdate();
            listRows.Items.Clear();
            rows.Clear();
            if (frame != null)
            {
                // The frame number is 1-based, taken from the frame's position in its owner.
                AddRow(Rows.Frames, 0, null, null, String.Format("Frame {0}  {1:0.0} s", frame.Owner.FrameIndex(frame) + 1, frame.Duration));
                int fxIndex = 0;
                for (int i = 0; i < frame.Sprites.Count; i++)
                {
                    SpriteObject s = (SpriteObject)frame.Sprites[i];
                    // Substring(2) drops the first two characters of the type's enum name.
                    AddRow(Rows.Objects, i, s, null, String.Format("Object {0}: {1} {2}", i + 1, s.DrawObj.GetDrawObjectType().ToString().Substring(2), s.DrawObj.Name));
                    // Appear rows come before disappear rows, all under their sprite's row, and
                    // fxIndex keeps counting from the previous sprite.
                    for (int j = 0; j < s.AppFXCount; j++)
                        AddEffectRow(ref fxIndex, s, s.GetAppearFX(j), "Appear");
                    for (int j = 0; j < s.DisFXCount; j++)
                        AddEffectRow(ref fxIndex, s, s.GetDisappearFX(j), "Disappear");
                }
            }
            listRows.EndUpdate();
            showing = false;
            // A focused sprite that is no longer in the frame is dropped along with its effect.
            if (focusSprite != null && (frame == null || !frame.Sprites.Contains(focusSprite)))
            {
                focusSprite = null;
                focusFX = null;
            }
        }

        private void AddEffectRow(ref int fxIndex, SpriteObject s, FXObject fx, string kind)
        {
            // The bar has one space per 250 of effStart and one '=' per 250 of effLength, each
            // capped at 40, with at least one '='. Example: effStart 500 and effLength 1000 give
            // two spaces and four '='.
            string bar = new string(' ', Math.Min(40, fx.effStart / 250)) + new string('=', Math.Max(1, Math.Min(40, fx.effLength / 250)));
            AddRow(Rows.Effects, fxIndex++, s, fx, String.Format("      {0}: {1}  {2:0.0}-{3:0.0} s  {4}", kind, fx.ToString(), fx.StartTime, fx.StartTime + fx.Duration, bar));
        }

        private void AddRow(int kind, int index, SpriteObject s, FXObject fx, string text)
        {
            Row r = new Row();
            r.Kind = kind; r.Index = index; r.Sprite = s; r.FX = fx;
            rows.Add(r);
            listRows.Items.Add(text);
        }

        /// <summary>
        /// Selects the row of the focused effect, else of the focused sprite, else the frame row.
        /// </summary>
        public void ShowSelection()
        {
            int sel = -1;
            for (int i = 0; i < rows.Count; i++)
            {
                Row r = (Row)rows[i];
                // The match is checked in order of priority. With a focused effect, only that
                // effect's row matches. Otherwise the focused sprite's own row matches, not its
                // effect rows. Otherwise the frame row matches. With no match, sel stays -1 and
                // the selection is cleared.
                if (focusFX != null ? r.FX == focusFX : (focusSprite != null ? (r.Sprite == focusSprite && r.FX == null) : r.Kind == Rows.Frames))
                {
                    sel = i;
                    break;
                }
            }
            showing = true;
            listRows.SelectedIndex = sel;
            showing = false;
        }

        /// <summary>
        /// Finds the effect at index among all effect rows; returns the index or -1.
        /// </summary>
        public int GetEffectFromIndex(int index, out SpriteObject sprite, out FXObject fx)
        {
            // index is the running effect number from InitializeView, not a list position or a
            // position within one sprite. When found, the same number is returned.
            foreach (Row r in rows)
            {
                if (r.Kind == Rows.Effects && r.Index == index)
                {
                    sprite = r.Sprite;
                    fx = r.FX;
                    return index;
                }
            }
            sprite = null;
            fx = null;
            return -1;
        }

        /// <summary>
        /// Removes the focused effect from its sprite.
        /// </summary>
        public void RemoveFocusEffect()
        {
            if (focusFX == null || focusSprite == null) return;
            // The host is told before the sprite's effect lists change.
            if (OnBeforeEffectChanged != null) OnBeforeEffectChanged();
            // Both lists are searched, because the effect may be in either, and the first match in
            // each is removed. The rows keep showing the effect until InitializeView runs.
            for (int i = 0; i < focusSprite.AppFXCount; i++)
                if (focusSprite.GetAppearFX(i) == focusFX) { focusSprite.RemoveAppearFXAt(i); break; }
            for (int i = 0; i < focusSprite.DisFXCount; i++)
                if (focusSprite.GetDisappearFX(i) == focusFX) { focusSprite.RemoveDisappearFXAt(i); break; }
            focusFX = null;
        }

        private void listRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections made by code and the empty selection.
            if (showing || listRows.SelectedIndex < 0) return;
            Row r = (Row)rows[listRows.SelectedIndex];
            SelectedItem = r.Kind;
            SelectedIndex = r.Index;
            // The frame row sets both fields to null, and a sprite row sets focusFX to null.
            focusSprite = r.Sprite;
            focusFX = r.FX;
            if (OnSelectionChanged != null) OnSelectionChanged(e);
        }

        private void listRows_KeyDown(object sender, KeyEventArgs e)
        {
            if (focusFX == null || (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)) return;
            // Each press moves effStart or effLength by 100.
            int step = e.KeyCode == Keys.Left ? -100 : 100;
            if (OnBeforeEffectChanged != null) OnBeforeEffectChanged();
            // Ctrl changes the length, kept at 100 or more; otherwise the start changes, kept at 0
            // or more. Example: a start of 50 with Left becomes max(0, -50) = 0.
            if (e.Control)
                focusFX.effLength = Math.Max(100, focusFX.effLength + step);
            else
                focusFX.effStart = Math.Max(0, focusFX.effStart + step);
            // Rebuilt so the times and bar show the new values, then reselected because rebuilding
            // clears the list's selection.
            InitializeView();
            ShowSelection();
            e.Handled = true;
        }
    }
}
