// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// TextBoxX is a WinForms TextBox with a style object.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private readonly ElementStyle border = new ElementStyle();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle Border
        {
            get { return border; }
        }
    }
}
