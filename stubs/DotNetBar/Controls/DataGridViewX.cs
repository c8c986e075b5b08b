// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// DataGridViewX is a plain WinForms DataGridView.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }
}
