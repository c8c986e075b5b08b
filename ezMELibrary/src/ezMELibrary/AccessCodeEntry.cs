using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// Asks for the access code, showing the drive serial number.
    /// </summary>
    public partial class AccessCodeEntry : Form
    {
        public AccessCodeEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No rule for a valid code is known here, so no typed code is taken: the user is told and
        /// the dialog stays open, giving the caller no OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "The access code is not accepted.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
