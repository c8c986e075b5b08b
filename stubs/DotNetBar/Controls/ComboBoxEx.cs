// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ComboBoxEx is a WinForms ComboBox (it lists ComboItems by their Text); its style is kept.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
    }
}
