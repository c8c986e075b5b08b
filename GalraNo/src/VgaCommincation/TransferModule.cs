/*
 * Sends commands, data streams and files to a controller over a single TCP connection and
 * interprets the controller's replies. TcpConnect must run first, because it opens the socket and
 * stores the NetworkStream that every send method writes to. Each send method builds frames with a
 * fresh ClientPackageMgr, writes them, and then calls receiveStream. receiveStream polls the
 * stream, feeds the bytes to that same manager, and maps the first decoded reply to a
 * CommunicationResult. Shared fields carry state between these steps: currPackageNum tells
 * receiveStream which package is in flight, and receiveStream leaves the reply in receivedPackage
 * and any requested package number in resendPackageNum. Progress text and byte counts go to the
 * TransferStatus passed to the constructor.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation {
    public class TransferModule {
        /// <summary>
        /// Outcome of a send. cTimeOut, cInvalidPkg and cPkgReSend come from receiveStream.
        /// cControllerCancelled means the controller sent a message box whose caption is "error".
        /// cCommFailure means an exception was caught.
        /// </summary>
        public enum CommunicationResult {
            cUserCancelled,
            cControllerCancelled,
            cCommFailure,
            cSuccess,
            cTimeOut,
            cInvalidPkg,
            cPkgNotSuccess,
            cPkgReSend
        };
        /// <summary>
        /// Static, so one value is shared by every instance; it caps the retry loops of the file
        /// and multi-package senders.
        /// </summary>
        public static int MAX_RECEIVE_ATTEMPTS = 10;
        /// <summary>
        /// Static and shared. The constructor copies it into the socket's send and receive
        /// timeouts, so a later change affects only receiveStream's polling window, not sockets
        /// that already exist.
        /// </summary>
        public static int timeOut = 2000;  //2000 ms = 2 sec
        public VgaSignInfo VgaInfo { get; set; }
        /// <summary>
        /// Copy of the first command decoded by the last receiveStream call that decoded one. The
        /// answer-checking senders read its first byte, so if a call decoded nothing, it still
        /// holds the older reply.
        /// </summary>
        public byte[] receivedPackage;
        private string m_strHostName;
        private int m_intHostPort;
        /// <summary>
        /// The same object is exposed through Status, so callers can read the progress text and
        /// byte counts that the send methods write.
        /// </summary>
        private TransferStatus m_trStatus;
        private TcpClient client;
        /// <summary>
        /// Set only by TcpConnect and TcpConnectAsync. Until one of them succeeds it is null, and
        /// any send throws inside its try block and returns cCommFailure.
        /// </summary>
        private NetworkStream tmpStream;
        public string hostName {
            get {
                return this.m_strHostName;
            } set {
                this.m_strHostName = value;
            }
        }
        public int port {
            get {
                return this.m_intHostPort;
            } set {
                this.m_intHostPort = value;
            }
        }

        /// <summary>
        /// Socket timeouts are set here, before any connect, so blocking reads and writes on the
        /// stream give up after timeOut milliseconds.
        /// </summary>
        public TransferModule(TransferStatus mstatus) {
            m_trStatus = mstatus;
            client = new TcpClient();
            client.ReceiveTimeout = timeOut;
            client.SendTimeout = timeOut;
        }
        /// <summary>
        /// Package number taken from the last NACK or error reply; sendFilePackages uses it to
        /// rewind to an earlier package.
        /// </summary>
        private int resendPackageNum = 0;
        /// <summary>
        /// Must be set to the package being sent before receiveStream is called, because a NACK
        /// naming this number counts as success.
        /// </summary>
        public int currPackageNum = 0;
        public TransferStatus Status {
            get {
                return this.m_trStatus;
            }
        }
        /// <summary>
        /// Only Cancel sets this and nothing in the class clears it, so once Cancel is called every
        /// later loop exits early for the lifetime of the instance.
        /// </summary>
        bool Cancelled = false;
        public void Cancel() {
            Cancelled = true;
        }
        /// <summary>
        /// Sends one command frame and waits for a single reply. The first byte is read only to
        /// label the error log, and the stream is then rewound so the whole command is framed; the
        /// stream must therefore be seekable. An empty stream gives ReadByte() = -1, which casts to
        /// 255. CMDName receives cmd.ToString(), which for a plain MemoryStream is its type name.
        /// </summary>
        public CommunicationResult sendCMDPackage(Stream cmd) {
            m_trStatus.Reset();
            byte cmd_name = 0xff;
            CommunicationResult result = CommunicationResult.cCommFailure;
            try {
                cmd_name = (byte)cmd.ReadByte();
                cmd.Seek(0, SeekOrigin.Begin);
                byte[] b = new byte[1024];
                //remember the command which send
                m_trStatus.CMDName = cmd.ToString();

                m_trStatus.Status = "Try to establish connection...";
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    m_trStatus.Status = "Send command...";
                    MemoryStream pkg = pkgMgr.constructSinglePackage(cmd);
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    byte[] bt = pkg.ToArray();
                    TimeSpan tm = new TimeSpan(0);
                    // Reuses pkgMgr, so receiveStream decodes the reply with the same manager that
                    // framed the request.
                    result = receiveStream(tmpStream, pkgMgr);
                    if (result == CommunicationResult.cSuccess)
                        m_trStatus.Status = "Successful.";
                    else
                        m_trStatus.Status = "Error.";
                }
            } catch (Exception ex) {
                m_trStatus.Status = "Failed...";
                Console.WriteLine("Error When Sending Single Command:" + cmd_name);
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }

        /// <summary>
        /// Same as sendCMDPackage, but also requires the first byte of the reply to equal ans. On a
        /// mismatch it returns cInvalidPkg and leaves Status at "Send command...".
        /// </summary>
        public CommunicationResult sendCMDPackageAndWaitForAns(Stream cmd, int ans) {
            m_trStatus.Reset();
            byte cmd_name = 0xff;
            CommunicationResult result = CommunicationResult.cCommFailure;
            try {
                cmd_name = (byte)cmd.ReadByte();
                cmd.Seek(0, SeekOrigin.Begin);
                byte[] b = new byte[1024];
                //remember the command which send
                m_trStatus.CMDName = cmd.ToString();

                m_trStatus.Status = "Try to establish connection...";
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    m_trStatus.Status = "Send command...";
                    MemoryStream pkg = pkgMgr.constructSinglePackage(cmd);
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    byte[] bt = pkg.ToArray();
                    TimeSpan tm = new TimeSpan(0);
                    result = receiveStream(tmpStream, pkgMgr);
                    if (result == CommunicationResult.cSuccess) {
                        if (receivedPackage[0] == ans) {
                            result = CommunicationResult.cSuccess;
                            m_trStatus.Status = "Successful.";
                        }
                        else
                            result = CommunicationResult.cInvalidPkg;
                    }
                    else
                        m_trStatus.Status = "Error.";
                }
            } catch (Exception ex) {
                m_trStatus.Status = "Failed...";
                Console.WriteLine("Error When Sending Single Command:" + cmd_name);
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }

        /// <summary>
        /// Writes a single-package frame holding only the PACK_ACK type byte. It reads no reply and
        /// does not reset the status.
        /// </summary>
        public CommunicationResult sendACKPackage() {
            byte[] b = new byte[1024];
            CommunicationResult result = CommunicationResult.cCommFailure;
            try {
                MemoryStream ack = new MemoryStream(new byte[] { (byte)PKG_TYPE.PACK_ACK });
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    MemoryStream pkg = pkgMgr.constructSinglePackage(ack);
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    byte[] bt = pkg.ToArray();
                    result = CommunicationResult.cSuccess;
                }
            } catch (Exception ex) {
                Console.WriteLine("Error When Sending ACK:");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }

        /// <summary>
        /// Sends a one-byte multi-package stream as package 0, followed by the
        /// end-of-multi-packages marker, without reading any reply. Exceptions are only logged, and
        /// the method returns the initial cCommFailure.
        /// </summary>
        public CommunicationResult sendCommandFinishedCommand() {
            CommunicationResult result = CommunicationResult.cCommFailure;
            try {
                MemoryStream ack = new MemoryStream(new byte[] { (byte)PKG_TYPE.MULTI_PACKAGES_CONTENT });
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    currPackageNum = 0;
                    MemoryStream pkg = pkgMgr.constructMultiPackages(ack, 0);
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    byte[] bt = pkg.ToArray();
                    pkg = pkgMgr.constructEndOfMultiPackages();
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    result = CommunicationResult.cSuccess;
                }
            } catch (Exception ex) {
                Console.WriteLine("Error When Sending ACK:");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return result;
        }

        public void sendFilePackage(FileStream fStream) {
        }

        /// <summary>
        /// Splits mStream into numbered packages and sends each one, waiting for an acknowledgement
        /// before moving to the next. It then sends the end marker and waits again. If mStream
        /// yields zero packages, only the end marker is sent.
        /// </summary>
        public CommunicationResult sendMultiPackages(MemoryStream mStream) {
            byte[] b = new byte[1024];
            CommunicationResult result = CommunicationResult.cUserCancelled;

            try {
                m_trStatus.Status = "Try to establish connection...";
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    int num = pkgMgr.calculateMultiPackages(mStream);
                    for (int i = 0; i < num; i++) {
                        if (Cancelled) {
                            return CommunicationResult.cUserCancelled;
                        }
                        m_trStatus.Status = "Sending Data ...";
                        // Set before the write so that a NACK carrying this same number is treated
                        // by receiveStream as success.
                        currPackageNum = i;
                        MemoryStream pkg = pkgMgr.constructMultiPackages(mStream, i);
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                        // This loop has no attempt cap and keeps resending while the controller
                        // asks for a resend. Only Cancel or a failed write breaks it. Any other
                        // result than success, including a timeout, ends the transfer.
                        while (result == CommunicationResult.cPkgReSend) {
                            m_trStatus.Status = "Receving Data ...";
                            if (Cancelled) {
                                return CommunicationResult.cUserCancelled;
                            }
                            try {
                                tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                                result = receiveStream(tmpStream, pkgMgr);
                            } catch (Exception ex) {
                                Console.WriteLine("Error Sending Package #" + i + ":");
                                Console.WriteLine(ex.Message);
                                Console.WriteLine(ex.StackTrace);
                                // Rethrows to the outer catch, which logs again and returns
                                // cCommFailure.
                                throw;
                            }
                        }
                        if (result != CommunicationResult.cSuccess) {
                            m_trStatus.Status = "Failed...";
                            return result;
                        }
                    }
                    MemoryStream pcg = pkgMgr.constructEndOfMultiPackages();
                    tmpStream.Write(pcg.ToArray(), 0, (int)pcg.Length);
                    result = receiveStream(tmpStream, pkgMgr);
                    // The end marker is resent while a resend is requested, with no attempt limit.
                    // Any other result ends the loop and decides the final status.
                    while (result == CommunicationResult.cPkgReSend) {
                        if (Cancelled) {
                            return CommunicationResult.cUserCancelled;
                        }
                        tmpStream.Write(pcg.ToArray(), 0, (int)pcg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                    }
                    // Copied from the manager whether or not the end marker succeeded.
                    VgaInfo = pkgMgr.VgaInfo;
                    m_trStatus.Status = result == CommunicationResult.cSuccess ? "Successful." : "Failed...";
                }
            } catch (Exception ex) {
                m_trStatus.Status = "Failed...";
                Console.WriteLine("Error When Sending Multiple Packages:");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }

        /// <summary>
        /// Connects through BeginConnect and waits up to 2 seconds. EndConnect rethrows any
        /// connection error, which the catch logs and turns into false. The finally block closes
        /// the wait handle on every path.
        /// </summary>
        private bool TcpConnectAsync() {
            bool TcpConnectSuccess = false;
            IPAddress my_host_address = IPAddress.Parse(this.m_strHostName);

            IAsyncResult result = client.BeginConnect(my_host_address, this.m_intHostPort, null, null);

            WaitHandle my_wait_handle = result.AsyncWaitHandle;
            try {
                try {
                    if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2), false)) {
                        TcpConnectSuccess = false;
                    }
                    client.EndConnect(result);
                    tmpStream = client.GetStream();
                    TcpConnectSuccess = true;
                } catch (Exception ex) {
                    EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message,
                      EventLog.EventLogItem.LogType.Error,
                       ex.StackTrace, ex.Source));
                    TcpConnectSuccess = false;
                }
            } finally {
                my_wait_handle.Close();
            }
            return TcpConnectSuccess;

        }

        /// <summary>
        /// Opens the connection with a blocking Connect and stores the stream for the send methods.
        /// hostName must be a literal IP address, because IPAddress.Parse throws on names; that
        /// error, like a refused connection, is logged and returns false.
        /// </summary>
        public bool TcpConnect() {
            bool TcpConnectSuccess = false;
            /* start a TcpClient connection with the host machine
             * with the specified port */
            try {
                IPAddress my_host_address = IPAddress.Parse(this.m_strHostName);
                // Disables Nagle's algorithm so that small frames and ACKs are sent at once
                // instead of being held for coalescing.
                client.NoDelay = true;
                client.SendBufferSize = 64000;
                client.ReceiveBufferSize = 64000;
                client.Connect(my_host_address, this.m_intHostPort);

                tmpStream = client.GetStream();
                TcpConnectSuccess = true;
            } catch (Exception ex) {
                EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message,
                    EventLog.EventLogItem.LogType.Error,
                     ex.StackTrace, ex.Source));
                TcpConnectSuccess = false;
            }
            return TcpConnectSuccess;
        }

        /// <summary>
        /// Closing a TcpClient disposes it, so a later TcpConnect on this instance throws
        /// ObjectDisposedException and returns false; reconnecting needs a new TransferModule.
        /// </summary>
        public void TcpClose() {
            try {
                if (tmpStream != null)
                    tmpStream.Close();
            } catch (Exception ex) {
                EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message,
                    EventLog.EventLogItem.LogType.Error,
                     ex.StackTrace, ex.Source));
            }
            client.Close();
        }

        /// <summary>
        /// Polls the stream every 10 ms until the manager has decoded a complete command or the
        /// wait expires. The wait is measured from the start, or from the last bytes received, and
        /// ends after more than timeOut ms with no data. Only the first decoded command is
        /// classified, because every branch of the switch returns. After Cancel the loop exits and
        /// returns cTimeOut or cInvalidPkg rather than cUserCancelled, so callers check Cancelled
        /// themselves.
        /// </summary>
        public CommunicationResult receiveStream(NetworkStream netStream, ClientPackageMgr pkgMgr) {
            DateTime timeout = DateTime.Now;
            bool Got_Package = false;
            bool Cmdsuccess = false;

            byte[] buffer = new byte[65536];

            while (!Cancelled) {
                TimeSpan ts = DateTime.Now.Subtract(timeout);
                int readByte = 0;
                try {
                    // Checking DataAvailable keeps Read from blocking, so the timeout is enforced
                    // here rather than by the socket's ReceiveTimeout.
                    if (!netStream.DataAvailable) {
                        if (ts.TotalMilliseconds > timeOut) {
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                        continue;
                    }
                    readByte = netStream.Read(buffer, 0, 65536);
                } catch (Exception ex) {
                    EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message,
                        EventLog.EventLogItem.LogType.Error,
                         ex.StackTrace, ex.Source));
                    if (ts.TotalMilliseconds > timeOut) {
                        break;
                    }
                    System.Threading.Thread.Sleep(10);
                    continue;
                }
                if (readByte > 0) {
                    // Any bytes received restart the timeout window, so a reply that trickles in
                    // can take longer than timeOut in total.
                    timeout = DateTime.Now;
                    Got_Package = true;
                    MemoryStream rxStream = new MemoryStream(buffer, 0, readByte);
                    // The manager buffers partial frames across reads, so a reply split over
                    // several Read calls still decodes once it is complete.
                    pkgMgr.processRxBuffer(rxStream);
                }

                while (pkgMgr.getRXCMDCount() > 0) {
                    Cmdsuccess = true;
                    receivedPackage = (byte[])pkgMgr.getRXCMD(0).Clone();
                    int er_num = receivedPackage[0];
                    int fp_num = 0;

                    switch (er_num) {
                    case (int)PKG_TYPE.PACK_ACK:
                        return CommunicationResult.cSuccess;
                    case (int)PKG_TYPE.PACK_NACK:
                        if (receivedPackage.Length >= 5) {
                            // Little-endian 32-bit package number from bytes 1 to 4; for example
                            // bytes 03 01 00 00 give 3 + 256 = 259. A top byte of 128 or more
                            // wraps to a negative value under C#'s default unchecked arithmetic.
                            fp_num = receivedPackage[1] + (receivedPackage[2] * 256) + (receivedPackage[3] * 65536) + (receivedPackage[4] * (16777216));
                            if (fp_num == currPackageNum)
                                return CommunicationResult.cSuccess;
                        }

                        // A NACK shorter than 5 bytes leaves fp_num at 0, so package 0 is
                        // requested.
                        resendPackageNum = fp_num;
                        return CommunicationResult.cPkgReSend;

                    case (int)PKG_TYPE.CP_ERROR_PKG:
                        resendPackageNum = receivedPackage[1] + (receivedPackage[2] * 256) + (receivedPackage[3] * 65536) + (receivedPackage[4] * (16777216));
                        return CommunicationResult.cPkgReSend;

                    case (int)PKG_TYPE.PACK_ACK_3:
                        return CommunicationResult.cSuccess;

                    case (int)PKG_TYPE.CP_MSGBOX_QUERY:
                        {
                            // Layout: type byte, Int32 text length, ASCII text, Int32 caption
                            // length, ASCII caption, with lengths little-endian as BinaryReader
                            // reads them.
                            BinaryReader mPackageReader = new BinaryReader(new MemoryStream(receivedPackage));
                            ASCIIEncoding asciiEncoding = new ASCIIEncoding();

                            mPackageReader.ReadByte();
                            int textLength = mPackageReader.ReadInt32();
                            string textData = asciiEncoding.GetString(mPackageReader.ReadBytes(textLength));

                            int captionLength = mPackageReader.ReadInt32();
                            string captionData = asciiEncoding.GetString(mPackageReader.ReadBytes(captionLength));

                            // Shows a modal box on the calling thread, so receiving is paused
                            // until the user clicks OK.
                            DialogResult userChoice = MessageBoxEx.Show(textData, captionData, MessageBoxButtons.OK);

                            // The caption is compared case-insensitively, so "Error" and "ERROR"
                            // also cancel.
                            if (string.Compare(captionData, "error", true) == 0)
                                return CommunicationResult.cControllerCancelled;
                            return CommunicationResult.cSuccess;
                        }
                    default:
                        return CommunicationResult.cSuccess;
                    }
                }
                // Also ends the loop when the gap measured at the top of this pass exceeds twice
                // timeOut, even if bytes were just read.
                if (ts.TotalMilliseconds > TransferModule.timeOut * 2) {
                    break;
                }
            }

            // No bytes at all gives cTimeOut. Bytes that never formed a complete command give
            // cInvalidPkg.
            if (!Got_Package)
                return CommunicationResult.cTimeOut;
            if (!Cmdsuccess)
                return CommunicationResult.cInvalidPkg;
            return CommunicationResult.cPkgNotSuccess;
        }



        /// <summary>
        /// Sends a file package by package, retrying each one, then sends the end marker and
        /// retries it. It resets the shared status first, and setting FileName there also fills in
        /// FileSize. Each package is built from the file by its index, which lets a resend request
        /// jump back to an earlier package.
        /// </summary>
        public CommunicationResult sendFilePackages(string Filename, FileStream mStream) {
            byte[] b = new byte[1024];
            int n = 0;
            CommunicationResult result = CommunicationResult.cUserCancelled;
            m_trStatus.Reset();
            m_trStatus.FileName = Filename;
            try {
                m_trStatus.Status = "Try to establish connection...";
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    int num = pkgMgr.calculateFilePackages(mStream);
                    MemoryStream pkg;
                    for (int i = 0; i < num; i++) {
                        if (Cancelled) {
                            return CommunicationResult.cUserCancelled;
                        }
                        m_trStatus.Status = "sending Data...";
                        currPackageNum = i;
                        pkg = pkgMgr.createFilePackageByNum(new FileInfo(Filename), mStream, i);
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                        n = 0;
                        // Each package gets up to MAX_RECEIVE_ATTEMPTS extra tries, and each try
                        // resends the current pkg after the pauses below.
                        while (result != CommunicationResult.cSuccess && n < MAX_RECEIVE_ATTEMPTS) {
                            m_trStatus.Status = "Retry ...";
                            n++;
                            if (Cancelled) {
                                return CommunicationResult.cUserCancelled;
                            }
                            if (result == CommunicationResult.cPkgNotSuccess)
                                Thread.Sleep(100);
                            if (result == CommunicationResult.cPkgReSend) {
                                // Rewinds to the requested earlier package. For example, if at i =
                                // 7 the controller asks for 4, package 4 is rebuilt and resent
                                // with i = 4, and after it succeeds the for loop continues with
                                // package 5.
                                if (i > resendPackageNum) {
                                    
                                    pkg = pkgMgr.createFilePackageByNum(new FileInfo(Filename), mStream, resendPackageNum);
                                    i = resendPackageNum;
                                    currPackageNum = i;
                                    Thread.Sleep(100);
                                }
                                else
                                    n--; // skip the retry because this error has nothing to do with the current package 
                            }
                            tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                            result = receiveStream(tmpStream, pkgMgr);
                        }
                        if (result != CommunicationResult.cSuccess) {
                            m_trStatus.Status = "Maximum number of connection attempt reached...";
                            return CommunicationResult.cPkgNotSuccess;
                        }
                        // Counts the framed package length, overhead included, of the package sent
                        // last.
                        m_trStatus.TotalBytesSend += pkg.Length;
                    }

                    // Pause before the end marker that grows with the package count: 10 packages
                    // wait 2000 ms, 59 wait 6900 ms, and 60 or more wait 6000 ms.
                    if (num < 60)
                        Thread.Sleep(100 * num + 1000);
                    else
                        Thread.Sleep(6000);

                    pkg = pkgMgr.constructEndOfMultiPackages();
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    result = receiveStream(tmpStream, pkgMgr);
                    n = 0;
                    while (result != CommunicationResult.cSuccess && n < MAX_RECEIVE_ATTEMPTS) {
                        n++;
                        if (Cancelled) {
                            return CommunicationResult.cUserCancelled;
                        }
                        pkg = pkgMgr.constructEndOfMultiPackages();
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        // Each end-marker retry polls up to 30 times, until the controller answers.
                        // Each poll sleeps 50 ms and can wait up to timeOut in receiveStream.
                        int output_wait_90 = 30;
                        while (output_wait_90 > 0 && result != CommunicationResult.cSuccess) {
                            Thread.Sleep(50);
                            result = receiveStream(tmpStream, pkgMgr);
                            output_wait_90--;
                        }
                    }
                    if (result != CommunicationResult.cSuccess) {
                        m_trStatus.Status = "Maximum number of connection attempt reached...";
                        return CommunicationResult.cPkgNotSuccess;
                    }

                    VgaInfo = pkgMgr.VgaInfo;
                    // Adds the end marker's frame length to the byte count.
                    m_trStatus.TotalBytesSend += pkg.Length;
                    m_trStatus.Status = "Successful.";
                }
            } catch (Exception ex) {
                m_trStatus.Status = "Failed...";
                Console.WriteLine("Error When Sending File Packages:");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }


        /// <summary>
        /// Sends a file like sendFilePackages, but without status updates or cancel checks. Within
        /// a package's retries, it rewrites the package only when a resend is requested; any other
        /// failure just waits for another reply. The CMD argument is not read.
        /// </summary>
        public CommunicationResult sendFilePackagesQuery(string Filename, FileStream mStream, byte CMD) {
            byte[] b = new byte[1024];
            int n = 0;
            CommunicationResult result = CommunicationResult.cUserCancelled;
            try {
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    int num = pkgMgr.calculateFilePackages(mStream);
                    MemoryStream pkg;
                    for (int i = 0; i < num; i++) {
                        currPackageNum = i;
                        pkg = pkgMgr.createFilePackageByNum(new FileInfo(Filename), mStream, i);
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                        n = 0;
                        while (result != CommunicationResult.cSuccess && n < MAX_RECEIVE_ATTEMPTS) {
                            n++;
                            if (result == CommunicationResult.cPkgReSend)
                                tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                            result = receiveStream(tmpStream, pkgMgr);
                        }
                        // Gives up once all MAX_RECEIVE_ATTEMPTS retries have been used.
                        if (!(n < MAX_RECEIVE_ATTEMPTS)) {
                            return CommunicationResult.cPkgNotSuccess;
                        }
                    }
                    pkg = pkgMgr.constructEndOfMultiPackages();
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    result = receiveStream(tmpStream, pkgMgr);
                    n = 0;
                    // Only resend requests are retried here. Any other non-success result falls
                    // through and is returned as result.
                    while (result == CommunicationResult.cPkgReSend && n < MAX_RECEIVE_ATTEMPTS) {
                        n++;
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                    }
                    if (!(n < MAX_RECEIVE_ATTEMPTS)) {
                        return CommunicationResult.cPkgNotSuccess;
                    }

                    VgaInfo = pkgMgr.VgaInfo;
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }

        /// <summary>
        /// Sends mStream as numbered packages with up to MAX_RECEIVE_ATTEMPTS resends each, then
        /// repeats the end marker until the first byte of the reply equals Answer. Every retry
        /// resends the package whatever the failure was.
        /// </summary>
        public CommunicationResult sendMultiPackagesWaitForAns(MemoryStream mStream, byte Answer) {
            byte[] b = new byte[1024];
            int n = 0;
            CommunicationResult result = CommunicationResult.cUserCancelled;
            byte ans = 0;
            try {
                m_trStatus.Status = "Try to establish connection...";
                using (ClientPackageMgr pkgMgr = new ClientPackageMgr()) {
                    m_trStatus.Status = "Sending Data...";
                    int num = pkgMgr.calculateMultiPackages(mStream);
                    MemoryStream pkg;
                    for (int i = 0; i < num; i++) {
                        if (Cancelled) {
                            return CommunicationResult.cUserCancelled;
                        }
                        currPackageNum = i;
                        pkg = pkgMgr.constructMultiPackages(mStream, i);
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                        n = 0;
                        while (result != CommunicationResult.cSuccess && n < MAX_RECEIVE_ATTEMPTS) {
                            if (Cancelled) {
                                return CommunicationResult.cUserCancelled;
                            }
                            tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                            result = receiveStream(tmpStream, pkgMgr);
                            n++;
                        }
                    }
                    pkg = pkgMgr.constructEndOfMultiPackages();
                    tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                    result = receiveStream(tmpStream, pkgMgr);
                    n = 0;
                    // Reads receivedPackage, so if this receive decoded nothing, the byte comes
                    // from an earlier reply. If there has never been a reply, the array is null,
                    // which throws and returns cCommFailure.
                    ans = receivedPackage[0];
                    while ((result != CommunicationResult.cSuccess || ans != Answer) && n < MAX_RECEIVE_ATTEMPTS) {
                        if (Cancelled) {
                            return CommunicationResult.cUserCancelled;
                        }
                        // Waits 100 ms between end-marker retries, giving the controller time to
                        // prepare its answer.
                        Thread.Sleep(100);
                        tmpStream.Write(pkg.ToArray(), 0, (int)pkg.Length);
                        result = receiveStream(tmpStream, pkgMgr);
                        ans = receivedPackage[0];
                        n++;
                    }
                    // This fails if the last reply byte differs from Answer or the last try did
                    // not succeed.
                    if (ans != Answer || result != CommunicationResult.cSuccess) {
                        result = CommunicationResult.cPkgNotSuccess;
                        m_trStatus.Status = "Failed...";
                    } else {
                        m_trStatus.Status = "Successful.";
                        // Only a reply that arrived is handed on.
                        VgaInfo = pkgMgr.VgaInfo;
                    }
                }
            } catch (Exception ex) {
                m_trStatus.Status = "Failed...";
                Console.WriteLine("Error When Sending Multiple Packages:");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                return CommunicationResult.cCommFailure;
            }
            return result;
        }
    }
}
