using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// Size and sign type of a new movie.
    /// </summary>
    public partial class NewMovieForm : Form
    {
        public NewMovieForm(int w, int h)
        {
            InitializeComponent();
            txtWidth.Text = w.ToString();
            txtHeight.Text = h.ToString();
            cbSignType.SelectedIndex = 0;
        }
    }
}
