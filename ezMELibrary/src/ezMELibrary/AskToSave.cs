using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// Asks whether to save the changed movie: Yes, No or Cancel.
    /// </summary>
    public partial class AskToSave : Form
    {
        public AskToSave()
        {
            InitializeComponent();
        }
    }
}
