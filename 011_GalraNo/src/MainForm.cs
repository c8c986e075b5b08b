using System;
using System.Windows.Forms;

namespace GalraNo
{
    /// <summary>
    /// The main window: the sign list on the left, the schedule, timeline, quick media and media
    /// editor views on the right, and a menu to the dialogs.
    /// </summary>
    public partial class MainForm : DevComponents.DotNetBar.Office2007Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
