using System;
using System.Windows.Forms;

namespace GalraNo.Scheduler
{
    /// <summary>
    /// Edits one token's bytes in the ActiveX token editor (005's wrapper) and names it: Hint is
    /// the name the caller gives the edited item.
    /// </summary>
    public partial class FormTokenEditor : DevComponents.DotNetBar.Office2007Form
    {
        private byte[] tokenData;

        public FormTokenEditor(byte[] tokenData)
        {
            InitializeComponent();
            this.tokenData = tokenData;
        }

        public string Hint
        {
            get { return textBoxXHint.Text; }
            set { textBoxXHint.Text = value; }
        }

        /// <summary>
        /// The token as the editor holds it after OK; before that, the bytes it was opened with.
        /// </summary>
        public byte[] GetTokenData()
        {
            return tokenData;
        }

        private void FormTokenEditor_Load(object sender, EventArgs e)
        {
            if (tokenData != null)
                axActiveFormXTokenEditor1.SetTokenData(tokenData);
        }

        private void buttonXOK_Click(object sender, EventArgs e)
        {
            tokenData = (byte[])axActiveFormXTokenEditor1.GetTokenData();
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
