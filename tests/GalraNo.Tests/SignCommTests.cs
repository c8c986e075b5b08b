/*
 * Runs the sign commands of VgaSignCommController and VgaSignController against a
 * SignControllerServer, then checks the server's State or the reply fields in VgaInfo. Each test
 * starts its own server on a system-chosen loopback port, with its files in a fresh temp folder.
 * Transfer edge cases use Fake instead, a TcpListener whose thread scripts the answers: it reads
 * packages with ReadPackage and replies with Packet, which builds the frame layout the client
 * parses. The packet-rule region feeds byte streams to ClientPackageMgr directly, with no socket.
 * The sign list tests point GalraNoSettings.ControllerInfoXML at a file in the test folder and put
 * the old path back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GalraNo.Utilities;
using GalraNo.VgaCommincation;
using SignController;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// The sign commands of VgaSignCommController against the controller stand-in (stubs/SignController)
    /// on a free port of 127.0.0.1, the sign list file, and the packet rules of ClientPackageMgr.
    /// </summary>
    public class SignCommTests : IDisposable
    {
        readonly SignControllerServer sign;
        readonly string folder;

        public SignCommTests()
        {
            // As Program.Main: the settings (and the error log's folder) first.
            TokenLibrary.TokenLibrarySettings.InitSettings();
            // A GUID-named folder per test instance; the server keeps received files there, and
            // Dispose deletes it.
            folder = Path.Combine(Path.GetTempPath(), "signcomm-" + Guid.NewGuid().ToString("N"));
            // Port 0 lets the system pick a free port, read back through sign.Port.
            sign = new SignControllerServer(IPAddress.Loopback, 0, folder);
            sign.Start();
        }

        public void Dispose()
        {
            // Stops the server first, then removes its folder.
            sign.Stop();
            Directory.Delete(folder, true);
        }

        VgaSignCommController Controller()
        {
            // A new controller per call; tests that read VgaInfo after a command keep that same
            // instance.
            return new VgaSignCommController("127.0.0.1", sign.Port);
        }

        VgaSignInfo ReadSignInfo()
        {
            VgaSignCommController ctrl = Controller();
            // SendReceiveSignInfo fills VgaInfo on this instance; a null VgaInfo means no reply
            // was parsed.
            ctrl.SendReceiveSignInfo();
            Assert.NotNull(ctrl.VgaInfo);
            return ctrl.VgaInfo;
        }

        [Fact]
        public void WakeUpIsAnswered()
        {
            Assert.Equal(TransferModule.CommunicationResult.cSuccess, Controller().SendWakeUp());
        }

        [Fact]
        public void SignInfoFillsTheControllerDiagnostics()
        {
            VgaSignInfo info = ReadSignInfo();
            Assert.Equal(320, info.SoftSigninfo.sign_width);
            Assert.Equal(160, info.SoftSigninfo.sign_height);
            Assert.Equal(241, info.SoftSigninfo.sin_br_ctrl);
            Assert.Equal(10231u, info.AddSignInfo.serial_num);
            // The ten thresholds the server reports come back in order as ushort values.
            Assert.Equal(new ushort[] { 50, 100, 200, 300, 400, 500, 600, 700, 800, 900 }, info.Threshold);
            Assert.True(info.HaveInternalTempInfo);

            ControllerInfo ci = new ControllerInfo(1);
            ci.UpdateSignInfo(info);
            Assert.Equal("DVI Box", ci.Device);
            Assert.Equal(31, ci.ExternalTemp);
            // The diagnostic message is the assertion text, so a failure shows why the sign was
            // flagged.
            Assert.False(ci.SignIssue, ci.SignDiagMessage);
        }

        /// <summary>
        /// 012's VgaSignController as a library caller uses it: in a fresh AppDomain (nothing has
        /// set the token library's folders there) started in an empty folder.
        /// </summary>
        static void WakeUpAClosedPort()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            // DoCallBack needs a static method with no arguments, so this runs inside the new
            // domain, and the port comes in and the result goes out through the domain's data
            // slots.
            domain.SetData("answered", new VgaSignTransferModule.VgaSignController().SendWakeUp("127.0.0.1", (int)domain.GetData("port")));
        }

        [Fact]
        public void LibraryCallersFailedWakeUpIsLoggedUnderTheDataRoot()
        {
            // Binding port 0 and stopping at once gives a port that was free a moment ago, so the
            // wake-up meets a refused connection.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The log path this test reads, with the month and day as plain numbers.
            string log = TokenLibrary.TokenLibrarySettings.LogDirectory + "EventLogs_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log";
            // Counts refused-connection lines, so earlier lines in the same day's log cannot make
            // the test pass.
            Func<int> refused = () => File.Exists(log) ? Regex.Matches(File.ReadAllText(log), "Connection refused").Count : 0;
            int before = refused();
            string cwd = Environment.CurrentDirectory;
            string empty = Path.Combine(folder, "empty");
            Directory.CreateDirectory(empty);
            // The new domain reuses this domain's setup but starts with none of its static state.
            AppDomain domain = AppDomain.CreateDomain("caller", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The current directory is process-wide, so the new domain also starts in the
                // empty folder; finally restores it.
                Environment.CurrentDirectory = empty;
                domain.SetData("port", port);
                domain.DoCallBack(WakeUpAClosedPort);
                Assert.False((bool)domain.GetData("answered"));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                AppDomain.Unload(domain);
            }
            // A new refused line in the LogDirectory log shows the failure was logged there, even
            // though the new domain set no folders and ran from an empty folder.
            Assert.True(refused() > before, "no log line in " + log);
        }

        [Fact]
        public void VersionBelowTheProbeVersionShowsNoDevice()
        {
            // 3.1.238 is below 3.2.238, the first version that reports its device kind.
            sign.State.SoftwareVersion = new byte[] { 3, 1, 238, 0 };
            ControllerInfo ci = new ControllerInfo(1);
            ci.UpdateSignInfo(ReadSignInfo());
            Assert.Equal("--------", ci.Device);
        }

        [Fact]
        public void PlayInfoNamesTheFileThatPlays()
        {
            // One schedule listing a single file; the server reports it as the file that plays.
            sign.State.Schedules.Add(new List<string> { "clip.avi" });
            VgaSignCommController ctrl = Controller();
            ctrl.SendReceivePlayInfo();
            Assert.Equal("clip.avi", ctrl.VgaInfo.CurrPlayFile);
        }

        [Fact]
        public void PositionAndSizeAreSetAndReadBack()
        {
            // Position (16,8) and size (192,96), read back through a fresh sign-info request.
            Controller().SendSignPosAndSize(new Point(16, 8), new Point(192, 96));
            VgaSignInfo info = ReadSignInfo();
            Assert.Equal(new[] { 16, 8, 192, 96 }, new[] { info.SoftSigninfo.sign_pos_x, info.SoftSigninfo.sign_pos_y, info.SoftSigninfo.sign_width, info.SoftSigninfo.sign_height });
        }

        [Fact]
        public void ManualBrightnessIsSet()
        {
            // Twelve equal level bytes; the result is read back through a fresh sign-info request.
            Controller().SendManualBrightness(false, -2, Enumerable.Repeat((byte)102, 12).ToArray());
            VgaSignInfo info = ReadSignInfo();
            Assert.Equal(40, info.SoftSigninfo.sign_brightness);
            Assert.Equal(242, info.SoftSigninfo.sin_br_ctrl);
        }

        [Fact]
        public void DateAndTimeAreSynced()
        {
            // The server clock starts five hours off; after the sync it must be within 5 seconds
            // of UTC.
            sign.State.ClockOffset = TimeSpan.FromHours(-5);
            Controller().SendDateTime(TimeZoneInfo.Local);
            Assert.InRange((sign.State.Now - DateTime.UtcNow).TotalSeconds, -5, 5);
            // The bias is in minutes with the sign flipped: a base offset of UTC+2 gives -120.
            Assert.Equal(-(int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes, sign.State.TimeZoneBias);
        }

        [Fact]
        public void FileIsSentAndItsFileInfoMatches()
        {
            // The source file sits in the parent of the server's folder, so a copy found in the
            // folder can only come from the transfer.
            string file = Path.Combine(folder, "..", "media-" + Guid.NewGuid().ToString("N") + ".avi");
            // 40000 bytes counting 0..255 over and over, so misplaced bytes change the content.
            byte[] data = Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(file, data);
            try
            {
                Controller().SendQuickMedia(file, 1);
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(file))));
                Assert.Equal(Path.GetFileName(file), sign.State.HotKeyFile);

                // The second send asks for the file info first and finds the file already there.
                VgaSignCommController ctrl = Controller();
                ctrl.SendQuickMedia(file, 1);
                Assert.Equal(Path.GetFileName(file), ctrl.VgaInfo.FileName);
                Assert.Equal(data.Length, ctrl.VgaInfo.FileSize);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RewoundPackageThatTheControllerNamesIsAccepted()
        {
            // A controller that names each file package in its NACK (accepted), but asks once, at
            // package 1, for a resend from package 0; it gives at most 10 answers.
            TransferModule transfer = Fake((pc, r) =>
            {
                bool asked = false;
                // The loop ends once the end marker is answered or after 10 answers, so a sender
                // that keeps repeating cannot hold the thread forever.
                for (int num = 0, answers = 0; num != -1 && answers < 10; answers++)
                {
                    num = ReadPackage(r);
                    // A resend is asked for only the first time package 1 arrives; asked stays
                    // true afterwards.
                    bool resend = num == 1 && !asked;
                    asked |= resend;
                    // Reply body: 0xFE for the end marker; otherwise first byte 0x05 with number 0
                    // for the resend, or 0x04 with the package's own number, in BitConverter's
                    // byte order.
                    Answer(pc, num == -1 ? new byte[] { 0xFE } : Join(new byte[] { (byte)(resend ? 0x05 : 0x04) }, BitConverter.GetBytes(resend ? 0 : num)));
                }
            });
            string file = Path.Combine(folder, "clip.avi");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            using (FileStream s = File.OpenRead(file))
                Assert.Equal(TransferModule.CommunicationResult.cSuccess, transfer.sendFilePackages(file, s));
            transfer.TcpClose();
        }

        /// <summary>
        /// A TransferModule connected to a controller on a free port that serve plays; it ends when
        /// the connection closes.
        /// </summary>
        static TransferModule Fake(Action<TcpClient, BinaryReader> serve)
        {
            // Port 0 again. The thread accepts one client and runs serve, then stops listening
            // when serve returns or the connection fails with an IOException.
            TcpListener fake = new TcpListener(IPAddress.Loopback, 0);
            fake.Start();
            new Thread(() =>
            {
                using (TcpClient pc = fake.AcceptTcpClient())
                    try { serve(pc, new BinaryReader(pc.GetStream())); }
                    catch (IOException) { }
                fake.Stop();
            }) { IsBackground = true }.Start();
            TransferModule transfer = new TransferModule(new TransferStatus());
            transfer.hostName = "127.0.0.1";
            transfer.port = ((IPEndPoint)fake.LocalEndpoint).Port;
            // Connects before returning, so the accept on the thread completes and serve starts.
            Assert.True(transfer.TcpConnect());
            return transfer;
        }

        // Reads one package and gives its number (-1 for the end marker).
        static int ReadPackage(BinaryReader r)
        {
            // Skips the six header bytes, reads the body length, skips its complement, reads the
            // package number, then skips the body and the 2-byte CRC. A one-byte body takes 6 + 2
            // + 2 + 4 + 1 + 2 = 17 bytes.
            r.ReadBytes(6);
            int length = r.ReadUInt16();
            r.ReadUInt16();
            int num = r.ReadInt32();
            r.ReadBytes(length + 2);
            return num;
        }

        static void Answer(TcpClient pc, byte[] body)
        {
            // Replies carry package number -2, as in the packet-rule tests below.
            byte[] reply = Packet(-2, body);
            pc.GetStream().Write(reply, 0, reply.Length);
        }

        [Fact]
        public void EndMarkerAnsweredWhilePolledEndsInSuccess()
        {
            // Package 0 is accepted; the first end marker gets no answer, every later one an ACK.
            TransferModule transfer = Fake((pc, r) =>
            {
                // ends counts end markers. ends++ > 0 is false only for the first one, so that one
                // goes unanswered and each later one gets 0xFE. The loop has no exit: it ends when
                // a read past the closed connection throws EndOfStreamException, an IOException
                // that Fake catches.
                for (int ends = 0; ; )
                {
                    int num = ReadPackage(r);
                    if (num != -1 || ends++ > 0)
                        Answer(pc, num == -1 ? new byte[] { 0xFE } : Join(new byte[] { 0x04 }, BitConverter.GetBytes(num)));
                }
            });
            string file = Path.Combine(folder, "clip.avi");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            // Runs on a task, so a hang shows as a failed 15-second wait instead of a stuck test.
            Task<TransferModule.CommunicationResult> send = Task.Run(() =>
            {
                using (FileStream s = File.OpenRead(file))
                    return transfer.sendFilePackages(file, s);
            });
            Assert.True(send.Wait(15000), "the first answer to a poll ends the wait");
            Assert.Equal(TransferModule.CommunicationResult.cSuccess, send.Result);
            transfer.TcpClose();
        }

        [Fact]
        public void ConnectionDroppedWhileAPackageIsResentEndsInFailure()
        {
            // The controller asks for package 7 again and resets the connection.
            TransferModule transfer = Fake((pc, r) =>
            {
                ReadPackage(r);
                Answer(pc, Join(new byte[] { 0x04 }, BitConverter.GetBytes(7)));
                // Linger on with a zero timeout makes Close reset the connection instead of
                // closing it normally.
                pc.Client.LingerState = new LingerOption(true, 0);
                pc.Client.Close();
            });
            // Three bytes in a memory stream; after the request to resend package 7, the send
            // meets the reset.
            Task<TransferModule.CommunicationResult> send = Task.Run(() => transfer.sendMultiPackages(new MemoryStream(new byte[] { 1, 2, 3 })));
            Assert.True(send.Wait(10000), "a failed resend ends the transfer");
            Assert.NotEqual(TransferModule.CommunicationResult.cSuccess, send.Result);
            // The transfer status text must read Failed... after this failure.
            Assert.Equal("Failed...", transfer.Status.Status);
        }

        [Fact]
        public void AckAndFinishAreSentAndAnUnansweredPackageFails()
        {
            // The serve loop reads and never replies. The ACK and finish commands need no answer
            // here and succeed, while sendMultiPackages waits for one and times out.
            TransferModule transfer = Fake((pc, r) => { while (true) ReadPackage(r); });
            Assert.Equal(TransferModule.CommunicationResult.cSuccess, transfer.sendACKPackage());
            Assert.Equal(TransferModule.CommunicationResult.cSuccess, transfer.sendCommandFinishedCommand());
            Assert.Equal(TransferModule.CommunicationResult.cTimeOut, transfer.sendMultiPackages(new MemoryStream(new byte[] { 1, 2, 3 })));
            Assert.Equal("Failed...", transfer.Status.Status);
            transfer.TcpClose();
        }

        [Fact]
        public void RebootIsSent()
        {
            Controller().SendSignReboot();
            // The server counts reboot requests, so one call gives 1.
            Assert.Equal(1, sign.State.Reboots);
        }

        [Fact]
        public void FilesNotInTheScheduleAreDeleted()
        {
            File.WriteAllText(Path.Combine(folder, "keep.avi"), "k");
            File.WriteAllText(Path.Combine(folder, "old.avi"), "o");
            // keep.avi is the only file in the new schedule, so old.avi is the one left to delete.
            Controller().SendNewSingleFileSchedule("keep.avi", DateTime.Today, DateTime.Today.AddDays(1));
            Controller().SendDeleteFilesNotInSchedule();
            // Only keep.avi may remain; any other file in the folder fails this check.
            Assert.Equal(new[] { "keep.avi" }, Directory.GetFiles(folder).Select(Path.GetFileName).ToArray());
        }

        [Fact]
        public void ControllerThatDoesNotAnswerEndsInFailure()
        {
            // With Silent set, no answer comes, and the wake-up must give up within 10 seconds.
            sign.Silent = true;
            DateTime start = DateTime.Now;
            Assert.NotEqual(TransferModule.CommunicationResult.cSuccess, Controller().SendWakeUp());
            Assert.True((DateTime.Now - start).TotalSeconds < 10);
            // Nothing listens on a closed port: the connect fails.
            sign.Stop();
            // Once the server is stopped, the result must be cCommFailure, not a timeout.
            Assert.Equal(TransferModule.CommunicationResult.cCommFailure, Controller().SendWakeUp());
        }

        [Fact]
        public void SignListLoadsFromAndSavesToControllercfg()
        {
            string saved = GalraNoSettings.ControllerInfoXML;
            // The setting is static, so it is pointed at a file in the test folder and finally
            // puts the old path back.
            GalraNoSettings.ControllerInfoXML = Path.Combine(folder, "Controllercfg.xml");
            try
            {
                // Controller 1 sits in group Lobby with the text front as its description;
                // controller 2 sits outside any group and has port x.
                File.WriteAllText(GalraNoSettings.ControllerInfoXML,
                    "<ControllerList><Group GroupName=\"Lobby\">" +
                    "<Controller ID=\"1\" Name=\"Door\" IP=\"127.0.0.1\" Port=\"" + sign.Port + "\" X=\"0\" Y=\"0\" W=\"192\" H=\"96\" Pass=\"\" ScheduleSynced=\"False\">front</Controller>" +
                    "</Group><Controller ID=\"2\" Name=\"Hall\" IP=\"127.0.0.1\" Port=\"x\" X=\"0\" Y=\"0\" W=\"64\" H=\"32\" Pass=\"\" ScheduleSynced=\"True\" />" +
                    "</ControllerList>");
                ControllerListManager list = new ControllerListManager();
                list.LoadControllerListDetail();

                ControllerInfo door = list.FindNodeByID(1).Info;
                // Size comes from W and H: (192, 96).
                Assert.Equal(new object[] { "Door", "127.0.0.1", sign.Port, new Point(192, 96), "front" }, new object[] { door.Name, door.IPAddr, door.Port, door.Size, door.Description });
                // An unparsable port falls back to the controller's port 8331.
                Assert.Equal(8331, list.FindNodeByID(2).Info.Port);

                door.Name = "Front door";
                // The rename is saved, and a second manager loading the file sees it along with
                // controller 2's ScheduleSynced True.
                list.SaveControllerList();
                ControllerListManager again = new ControllerListManager();
                again.LoadControllerListDetail();
                Assert.Equal("Front door", again.FindNodeByID(1).Info.Name);
                Assert.True(again.FindNodeByID(2).Info.ScheduleSynced);
                // The highest ID is 2, so the next new ID is 3.
                Assert.Equal(3, again.GenerateNewControllerID());
            }
            finally
            {
                GalraNoSettings.ControllerInfoXML = saved;
            }
        }

        #region Packet rules
        /// <summary>
        /// Frame layout: six fixed header bytes, the body length as a ushort, its bitwise
        /// complement (length XOR 0xFFFF, so 4 gives 0xFFFB), the int package number, the body,
        /// then a CRC-16 CCITT over the body alone with a zero start value. BinaryWriter writes
        /// every number little-endian.
        /// </summary>
        static byte[] Packet(int num, byte[] body)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(new byte[] { 6, 6, 6, 6, 6, 1 });
            w.Write((ushort)body.Length);
            w.Write((ushort)(body.Length ^ 0xFFFF));
            w.Write(num);
            w.Write(body);
            w.Write(new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros).ComputeChecksum(body));
            return m.ToArray();
        }

        static byte[] Join(params byte[][] parts)
        {
            // Concatenates the parts in argument order.
            return parts.SelectMany(p => p).ToArray();
        }

        [Fact]
        public void PacketSplitOverTwoReadsIsKept()
        {
            // 20 bytes: 14 before the body, 4 body bytes and 2 CRC bytes.
            byte[] p = Packet(-2, new byte[] { 0xFE, 1, 2, 3 });
            using (ClientPackageMgr mgr = new ClientPackageMgr())
            {
                // The first 16 bytes end two bytes into the body, so no command can be formed yet;
                // the second read supplies the rest, and the kept bytes join it.
                mgr.processRxBuffer(new MemoryStream(p, 0, 16));
                Assert.Equal(0, mgr.getRXCMDCount());
                mgr.processRxBuffer(new MemoryStream(p, 16, p.Length - 16));
                Assert.Equal(new byte[] { 0xFE, 1, 2, 3 }, mgr.getRXCMD(0));
            }
        }

        [Fact]
        public void TwoPacketsInOneReadGiveTwoCommands()
        {
            using (ClientPackageMgr mgr = new ClientPackageMgr())
            {
                // Both packets arrive in one buffer and must be split at the length field.
                mgr.processRxBuffer(new MemoryStream(Join(Packet(-2, new byte[] { 0xFE }), Packet(-2, new byte[] { 0x04, 2, 0, 0, 0 }))));
                Assert.Equal(2, mgr.getRXCMDCount());
                Assert.Equal(0xFE, mgr.getRXCMD(0)[0]);
                // Both reads use index 0 yet expect different first bytes, so the test relies on
                // getRXCMD taking out the command it returns.
                Assert.Equal(0x04, mgr.getRXCMD(0)[0]);
            }
        }

        [Fact]
        public void MultiPackageReplyIsJoinedFromAllPackages()
        {
            // A file-info reply cut after the name length: package 1 holds the rest.
            byte[] name = Encoding.ASCII.GetBytes("movie.avi");
            byte[] rest = Join(name, BitConverter.GetBytes(0), BitConverter.GetBytes(123456));
            using (ClientPackageMgr mgr = new ClientPackageMgr())
            {
                // Packages 0 and 1 carry the reply in two pieces, and -1 ends it. Only the first
                // byte, 0x0c, stays as the command, while the name and size go into VgaInfo.
                mgr.processRxBuffer(new MemoryStream(Join(Packet(0, new byte[] { 0x0c, (byte)name.Length }), Packet(1, rest), Packet(-1, new byte[0]))));
                Assert.Equal(new byte[] { 0x0c }, mgr.getRXCMD(0));
                Assert.Equal("movie.avi", mgr.VgaInfo.FileName);
                Assert.Equal(123456, mgr.VgaInfo.FileSize);
            }
        }

        [Fact]
        public void PacketWithCrcErrorIsDropped()
        {
            // 0x31C3 is the standard check value of zero-start CRC-16 CCITT over the ASCII digits
            // 1 to 9, which pins down the variant in use.
            Assert.Equal(0x31C3, new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros).ComputeChecksum(Encoding.ASCII.GetBytes("123456789")));
            byte[] bad = Packet(-2, new byte[] { 0x0a, 0x0b });
            // Flipping every bit of the last CRC byte makes the first packet fail its check; the
            // good packet after it must still parse, giving one command.
            bad[bad.Length - 1] ^= 0xFF;
            using (ClientPackageMgr mgr = new ClientPackageMgr())
            {
                mgr.processRxBuffer(new MemoryStream(Join(bad, Packet(-2, new byte[] { 0xFE }))));
                Assert.Equal(1, mgr.getRXCMDCount());
                Assert.Equal(new byte[] { 0xFE }, mgr.getRXCMD(0));
            }
        }

        [Fact]
        public void FileRecordsWriteTheFile()
        {
            string name = "rx-" + Guid.NewGuid().ToString("N") + ".bin";
            // Records in order: 0x01 with the name length, the name and an int 0, then 0x02 with
            // an int 3. The 3 data bytes follow in package 1, and 0x03 comes in package 2.
            byte[] head = Join(new byte[] { 0x01, (byte)name.Length }, Encoding.ASCII.GetBytes(name), BitConverter.GetBytes(0), new byte[] { 0x02 }, BitConverter.GetBytes(3));
            using (ClientPackageMgr mgr = new ClientPackageMgr())
            {
                mgr.processRxBuffer(new MemoryStream(Join(Packet(0, head), Packet(1, new byte[] { 7, 8, 9 }), Packet(2, new byte[] { 0x03 }), Packet(-1, new byte[0]))));
            }
            try
            {
                // The file is written under its bare name in the current directory, and it is read
                // after the manager is disposed.
                Assert.Equal(new byte[] { 7, 8, 9 }, File.ReadAllBytes(name));
            }
            finally
            {
                File.Delete(name);
            }
        }
        #endregion

        [Fact]
        public void GroupWithCommentAndControllersWithoutIDLoads()
        {
            string saved = GalraNoSettings.ControllerInfoXML;
            GalraNoSettings.ControllerInfoXML = Path.Combine(folder, "Controllercfg.xml");
            try
            {
                // Both controllers share these attributes, and neither has an ID.
                string ctrl = " IP=\"127.0.0.1\" Port=\"8331\" X=\"0\" Y=\"0\" W=\"96\" H=\"48\" Pass=\"\" ScheduleSynced=\"False\" />";
                // A comment node sits before the first controller inside the group.
                File.WriteAllText(GalraNoSettings.ControllerInfoXML,
                    "<ControllerList><Group GroupName=\"Lobby\"><!-- lobby signs -->" +
                    "<Controller Name=\"Door\"" + ctrl + "<Controller Name=\"Hall\"" + ctrl +
                    "</Group></ControllerList>");
                ControllerListManager list = new ControllerListManager();
                list.LoadControllerListDetail();

                // Controllers without an ID are numbered 1 and 2 in file order.
                Assert.Equal("Door", list.FindNodeByID(1).Info.Name);
                Assert.Equal("Hall", list.FindNodeByID(2).Info.Name);
            }
            finally
            {
                GalraNoSettings.ControllerInfoXML = saved;
            }
        }

        [Fact]
        public void MissingFileIsNotCreatedNorSent()
        {
            string missing = Path.Combine(Path.GetTempPath(), "gone-" + Guid.NewGuid().ToString("N") + ".bin");
            VgaSignTransferModule.VgaSignController ctrl = new VgaSignTransferModule.VgaSignController();
            ctrl.hostName = "127.0.0.1";
            ctrl.port = sign.Port;
            // SendFile throws for a missing file, and no file of that name appears at the local
            // path or in the server folder.
            Assert.Throws<FileNotFoundException>(() => ctrl.SendFile(missing));
            Assert.False(File.Exists(missing));
            Assert.False(File.Exists(Path.Combine(folder, Path.GetFileName(missing))));
        }
    }
}
