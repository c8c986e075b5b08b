using System;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Asks for the name of a new sign group. OK with a name returns DialogResult.OK and the name
    /// in GroupName.
    /// </summary>
    public partial class FormAddControllerGroup : DevComponents.DotNetBar.Office2007Form
    {
        public string GroupName
        {
            get { return textBoxXGroupName.Text.Trim(); }
        }

        public FormAddControllerGroup()
        {
            InitializeComponent();
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            // An empty name keeps the dialog open.
            if (GroupName.Length == 0)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
