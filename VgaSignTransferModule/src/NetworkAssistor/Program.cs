/*
 * Opens the network test window, passing a host and port to it when exactly two arguments are
 * given and the second parses as an integer.
 */
using System;
using System.Windows.Forms;

namespace NetworkAssistor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            int port;
            // Any other argument count, or a port that is not a number, opens the form with no
            // host or port.
            if (args.Length == 2 && Int32.TryParse(args[1], out port) == true)
            {
                Application.Run(new FormNetworkTest(args[0], port));
            }
            else
            {
                Application.Run(new FormNetworkTest());
            }
        }
    }
}
