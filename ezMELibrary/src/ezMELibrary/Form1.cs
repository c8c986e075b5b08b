using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    /// <summary>
    /// The editor on its own: hosts UserControlME3 (its Load runs the start-up) and hands the
    /// form's closing to it, so it can ask to save.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Positions of the transition window and the frame thumbnail in a frame row.
        /// </summary>
        public enum FrameWindowControls
        {
            TransitionEditWindow = 0,
            FrameWindow = 1
        }

        public Form1()
        {
            InitializeComponent();
            userControlME31.LunchWithoutGalraNo();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            userControlME31.Form1_FormClosing(sender, e);
        }
    }
}
