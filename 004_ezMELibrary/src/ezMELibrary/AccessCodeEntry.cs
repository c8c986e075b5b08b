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
    }
}
