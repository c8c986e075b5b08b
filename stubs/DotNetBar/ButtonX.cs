// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ButtonX is a WinForms Button; its colour table and style are kept.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
