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
        private static GalraNo.VgaCommincation.ControllerInfo currControllerInfo;
        /// <summary>
        /// The sign every command and view works on, set by the sign list; setting it raises
        /// CurrentControllerChanged.
        /// </summary>
        public static GalraNo.VgaCommincation.ControllerInfo CurrControllerInfo
        {
            get { return currControllerInfo; }
            set
            {
                currControllerInfo = value;
                if (CurrentControllerChanged != null)
                    CurrentControllerChanged(null, EventArgs.Empty);
            }
        }
        public static event EventHandler CurrentControllerChanged;

        public MainForm()
        {
            InitializeComponent();
            InitMediaEditorTab();
        }

        // The "Media Editor" tab hosts 004's editor; closing the window asks it to save.
        private ezMELibrary.UserControlME3 userControlME3;

        private void InitMediaEditorTab()
        {
            TabPage tabPageMediaEditor = new TabPage("Media Editor");
            tabPageMediaEditor.Name = "tabPageMediaEditor";
            this.userControlME3 = new ezMELibrary.UserControlME3();
            this.userControlME3.Dock = DockStyle.Fill;
            tabPageMediaEditor.Controls.Add(this.userControlME3);
            this.tabControlMain.TabPages.Add(tabPageMediaEditor);
            this.FormClosing += new FormClosingEventHandler(this.userControlME3.Form1_FormClosing);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
