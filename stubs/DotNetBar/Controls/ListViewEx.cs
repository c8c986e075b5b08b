// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ListViewEx is a WinForms ListView with a border style object.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ListViewEx : ListView
    {
        private readonly ElementStyle border = new ElementStyle();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle Border
        {
            get { return border; }
        }

        /// <summary>
        /// Called after the list is resized: the column header is drawn again.
        /// </summary>
        public void ResetHeaderHandler()
        {
            Invalidate();
        }
    }
}
