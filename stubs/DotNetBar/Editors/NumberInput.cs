// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// NumberInput is the WinForms NumericUpDown that IntegerInput and DoubleInput edit their Value in.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class NumberInput : NumericUpDown
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly InputButtonSettings buttonFreeText = new InputButtonSettings();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputButtonSettings ButtonFreeText
        {
            get { return buttonFreeText; }
        }

        public bool ShowUpDown { get; set; }

        // Mono marks the text it writes and takes the next text change for that write; when the text already read
        // so, no change comes and the user's first edit would be taken for it and lost. The write is over here.
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
