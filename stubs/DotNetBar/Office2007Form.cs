// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the Office 2007 styled form is a plain WinForms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }
}
