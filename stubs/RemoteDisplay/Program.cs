// Stand-in for the UDP display server (scoreboard / live-video layout player) that 011's
// Remote/TClientControl talks to: a console program that serves the 'SEV'/'CLI' protocol on this machine.
using System;
using System.IO;
using System.Net;

namespace RemoteDisplay
{
    class Program
    {
        /// <summary>
        /// RemoteDisplay [port] [folder]: listens on UDP 127.0.0.1:port (default 11000) and keeps the
        /// files it receives in folder (default ./DisplayFiles). Enter or Ctrl+C stops it.
        /// </summary>
        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11000;
            string folder = args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "DisplayFiles");
            using (RemoteDisplayServer server = new RemoteDisplayServer(IPAddress.Loopback, port, folder))
            {
                server.Log = Console.WriteLine;
                server.Start();
                Console.WriteLine("Display server stand-in on UDP 127.0.0.1:" + server.Port + ", files in " + server.Folder);
                if (Console.IsInputRedirected)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
