/*
 * A password prompt that closes with OK as soon as the typed text equals PasswordCode, ignoring
 * case; otherwise its result stays Cancel.
 */
using System;
using System.Windows.Forms;

namespace GalraNo.Password
{
    public partial class FormDummyPassword : DevComponents.DotNetBar.Office2007Form
    {

        string password_;

        public string PasswordCode
        {
            get { return password_; }
            set { password_ = value;}
        }

        public FormDummyPassword()
        {
            InitializeComponent();
            PasswordCode = "";
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The check runs on every keystroke, so no confirm button is needed. Input longer than 20
        /// characters is wiped so the user can start over.
        /// </summary>
        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
            if (string.Compare(textBoxX1.Text, PasswordCode, true) == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                if (textBoxX1.Text.Length > 20)
                    textBoxX1.Text = "";
            }

        }
    }
}
