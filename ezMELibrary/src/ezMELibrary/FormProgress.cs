using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// Progress window shown while a movie loads.
    /// </summary>
    public partial class FormProgress : Form
    {
        public FormProgress()
        {
            InitializeComponent();
        }
    }
}
