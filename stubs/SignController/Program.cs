// Stand-in for the LED sign controller (a device reached over TCP, port 8331) that 011's
// VgaSignCommController talks to: a console program that serves the same protocol on this machine.
using System;
using System.IO;
using System.Net;

namespace SignController
{
    class Program
    {
        /// <summary>
        /// SignController [port] [folder]: listens on 127.0.0.1:port (default 8331) and keeps the
        /// files it receives in folder (default ./SignFiles). Enter or Ctrl+C stops it.
        /// </summary>
        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8331;
            string folder = args.Length > 1 ? args[1] : Path.Combine(Environment.CurrentDirectory, "SignFiles");
            using (SignControllerServer server = new SignControllerServer(IPAddress.Loopback, port, folder))
            {
                server.Log = Console.WriteLine;
                server.Start();
                Console.WriteLine("Sign controller stand-in on 127.0.0.1:" + server.Port + ", files in " + server.Folder);
                if (Console.IsInputRedirected)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
