/*
 * Each test starts its own pyftpdlib server on a free loopback port, serving a fresh temporary
 * root folder to one user with write access. The constructor waits for that server to accept
 * connections. Dispose kills it, deletes the folder, and removes the sign's control and file-list
 * files from the template directory. TwoFiles builds a one-schedule collection whose two items are
 * tiny PNGs written beside the served root rather than inside it. Publish uploads through the
 * generator, and the assertions then read the server's own folder on disk.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalraNo.FTP;
using GalraNo.Scheduler;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// Publishing a sign's schedule by FTP (FTPFileListGenerator) to Debian's pyftpdlib server,
    /// started on 127.0.0.1 with a temporary folder and one user.
    /// </summary>
    public class FtpTests : IDisposable
    {
        readonly string folder;
        readonly string root;
        readonly int port;
        readonly Process server;
        /// <summary>
        /// A random suffix keeps the sign's file names unique, so files named after it in the
        /// shared template directory cannot clash with those of other runs.
        /// </summary>
        readonly string signName = "ftp" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public FtpTests()
        {
            TokenLibrary.TokenLibrarySettings.InitSettings();
            folder = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
            root = Path.Combine(folder, "root");
            Directory.CreateDirectory(root);
            // Binding to port 0 lets the operating system pick a free port. The listener is
            // stopped at once so that the server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u signuser -P signpass")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            server.BeginErrorReadLine();
            server.BeginOutputReadLine();
            // Connects every 100 ms for up to ten seconds. If the server never answers, the loop
            // just ends and the tests fail when they try to use it.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < until)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(folder, true);
            foreach (string f in new[] { signName + "_control.cmd", signName + "_filelist.dat" })
                File.Delete(Path.Combine(GalraNoSettings.TemplateDirectory, f));
        }

        ScheduleCollection TwoFiles()
        {
            Schedule sche = new Schedule(0);
            sche.scheName = "ftp";
            sche.startDateTime = DateTime.Today;
            sche.endDateTime = DateTime.Today.AddDays(30);
            // 127 has its seven low bits set, one for each day of the week.
            sche.DaysOfWeek = 127;
            foreach (string name in new[] { "one.png", "two.png" })
            {
                string path = Path.Combine(folder, name);
                // A 4 by 4 bitmap keeps each file small while still making a valid PNG.
                using (Bitmap b = new Bitmap(4, 4))
                    b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                MediaItem item = new MediaItem();
                item.strFilePath = path;
                sche.addItem(item);
            }
            ScheduleCollection coll = new ScheduleCollection("");
            coll.ListSchedule.Add(sche);
            return coll;
        }

        /// <summary>
        /// As MainForm's "Publish by FTP": the files and control file, then the file list.
        /// </summary>
        static bool Publish(FTPFileListGenerator generator, ScheduleCollection coll)
        {
            GalraNo.FTP.FileListGen.RemoteFileList list = generator.GenerateContentFiles(coll);
            bool ok = true;
            foreach (GalraNo.FTP.FileListGen.FtpRemoteFile file in list.FileList)
                ok = generator.SendFile(file) && ok;
            // The file list goes up only if every file was sent.
            return ok && generator.SendFileList(list);
        }

        [Fact]
        public void PublishPutsFilesControlFileAndListInTheTargetFolder()
        {
            FTPFileListGenerator generator = new FTPFileListGenerator("127.0.0.1:" + port, "signuser", "signpass", signName, "/scheduler_data/");
            Assert.True(Publish(generator, TwoFiles()));

            string target = Path.Combine(root, "scheduler_data");
            Assert.True(File.Exists(Path.Combine(target, "one.png")));
            Assert.True(File.Exists(Path.Combine(target, "two.png")));
            byte[] control = File.ReadAllBytes(Path.Combine(target, signName + "_control.cmd"));
            Assert.Equal(2, control[0]);                       // clear
            Assert.Equal(4, control[control.Length - 1]);      // save
            // The list names the content files in schedule order and then the control file, each
            // prefixed with the remote folder.
            Assert.Equal(new[] { "/scheduler_data/one.png", "/scheduler_data/two.png", "/scheduler_data/" + signName + "_control.cmd" },
                File.ReadAllLines(Path.Combine(target, signName + "_filelist.dat")));
        }

        [Fact]
        public void WrongPasswordFails()
        {
            FTPFileListGenerator generator = new FTPFileListGenerator("127.0.0.1:" + port, "signuser", "wrong", signName, "/scheduler_data/");
            GalraNo.FTP.FileListGen.RemoteFileList list = generator.GenerateContentFiles(TwoFiles());
            Assert.False(generator.SendFile(list.FileList[0]));
            // The target folder is still missing, so the rejected login put nothing on the server.
            Assert.False(Directory.Exists(Path.Combine(root, "scheduler_data")));
        }
    }
}
