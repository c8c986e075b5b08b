using System;
using System.Windows.Forms;

namespace ezMELibrary
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Runs the message loop on this thread until Form1 closes; visual styles must be
            // enabled before any window is created.
            Application.Run(new Form1());
        }
    }
}
