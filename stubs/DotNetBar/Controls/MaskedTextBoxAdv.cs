// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// MaskedTextBoxAdv is a WinForms MaskedTextBox; its styles and clear-button settings are kept.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    public class MaskedTextBoxAdv : MaskedTextBox
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly InputButtonSettings buttonClear = new InputButtonSettings();

        public eDotNetBarStyle Style { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputButtonSettings ButtonClear
        {
            get { return buttonClear; }
        }
    }
}
