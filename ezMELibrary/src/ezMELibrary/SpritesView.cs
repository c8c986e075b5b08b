/*
 * A property grid shows one of four items: the frame, the focused sprite, that sprite's drawing
 * object, or focusEffect. A list of effect names sits beside it. itemType records which item is
 * shown and is passed to the host through OnBeforePropertyValueChange when the grid's selected row
 * changes, so the host can act before an edit; OnPropertyValueChanged follows each edit.
 * Double-clicking an effect name passes that name to the host.
 */
using System;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// Properties of the frame, the focused sprite, its object or effect in a property grid, and
    /// the list of effect names; double-clicking a name asks the host to add that effect.
    /// </summary>
    public partial class SpritesView : UserControl
    {
        public delegate void OnPropertyValueChangedEventHandler(object sender, EventArgs e);
        public delegate void OnPrePropertyValueChangedEventHandler(int ItemType);
        public delegate void OnEffectDoubleClickEventHandler(string EffectName);
        public event OnPropertyValueChangedEventHandler OnPropertyValueChanged;
        public event OnPrePropertyValueChangedEventHandler OnBeforePropertyValueChange;
        public event OnEffectDoubleClickEventHandler OnEffectDoubleClicked;

        /// <summary>
        /// Public and set by the host. UpdateProperties(3) shows whatever this field holds when it
        /// runs.
        /// </summary>
        public FXObject focusEffect = null;

        private SpriteObject focusSprite = null;
        private FrameObject frame = null;
        private int itemType = 1;

        public SpritesView()
        {
            InitializeComponent();
        }

        public SpriteObject FocusSprite
        {
            get { return focusSprite; }
            // A null sprite switches the grid back to the frame; any other sprite is shown
            // directly.
            set { focusSprite = value; UpdateProperties(value == null ? 1 : 2); }
        }

        public void SetFrame(FrameObject frm)
        {
            frame = frm;
            UpdateView();
        }

        public void UpdateView()
        {
            UpdateProperties(focusSprite == null ? 1 : 2);
        }

        /// <summary>
        /// Shows the item of the given type: 1 frame, 2 sprite, 3 effect, 4 the sprite's object.
        /// </summary>
        public void UpdateProperties(int item)
        {
            itemType = item;
            switch (item)
            {
                case 2: propertyGrid1.SelectedObject = focusSprite; break;
                case 3: propertyGrid1.SelectedObject = focusEffect; break;
                case 4: propertyGrid1.SelectedObject = focusSprite == null ? null : focusSprite.DrawObj; break;
                // Any other number, including 1, shows the frame and resets itemType to 1, so an
                // unknown type is never reported.
                default: itemType = 1; propertyGrid1.SelectedObject = frame; break;
            }
        }

        private void propertyGrid1_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // Fires when the grid's selected row changes rather than when a value changes. Nothing
            // is reported while the grid is empty.
            if (propertyGrid1.SelectedObject != null && OnBeforePropertyValueChange != null)
                OnBeforePropertyValueChange(itemType);
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (OnPropertyValueChanged != null) OnPropertyValueChanged(this, e);
        }

        private void listEffects_DoubleClick(object sender, EventArgs e)
        {
            if (listEffects.SelectedItem != null && OnEffectDoubleClicked != null)
                OnEffectDoubleClicked(listEffects.SelectedItem.ToString());
        }
    }
}
