using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TokenLibrary.MEProTokenCtrls;

namespace GalraNo.Scheduler
{
    /// <summary>
    /// Picks one token from the token library (014's UserControlTokenList); OK hands it on in
    /// SelectedToken.
    /// </summary>
    public partial class FormTokenManager : DevComponents.DotNetBar.Office2007Form
    {
        private TokenContent selectedToken;

        public FormTokenManager()
        {
            InitializeComponent();
        }

        public TokenContent SelectedToken
        {
            get { return selectedToken; }
        }

        private void buttonXOK_Click(object sender, EventArgs e)
        {
            List<TokenContent> tokens = userControlTokenList1.GetCurrentSelectedTokens();
            // With nothing checked the dialog stays open; only the first checked token is taken.
            if (tokens.Count == 0) return;
            selectedToken = tokens[0];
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
