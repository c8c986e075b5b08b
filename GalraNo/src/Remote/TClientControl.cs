/*
 * Implements the client side of a UDP request/reply protocol for a remote display unit. Each
 * command method frames a payload with SendPackage, records it as the pending request, and in most
 * cases blocks until a matching reply arrives or a failure is reported. A listener thread started
 * by Init feeds raw datagrams to ReceiveBuffer, whose byte-level state machine reassembles
 * packets, checks their CRC16 and passes them to ReceivePackage. ReceivePackage marks the pending
 * request answered only when the reply's command byte equals txCMD. Separately, a 50 ms timer
 * resends the pending packet after Timeout and sets Failure after up to two resends, which is what
 * ends a blocking wait when no reply comes. Fields such as txCMD, rxBuf, mResponded and mFailure
 * are shared between the calling thread, the listener thread and the timer thread, and SendPackage
 * needs the listener and sender that Init creates.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

using GalraNo.Utilities;

namespace GalraNo.Remote
{
    public class TClientControl
    {
        /// <summary>
        /// Bytes 'S','E','V' open every packet built by SendPackage. The 'C','L','I' bytes below
        /// are what ReceiveBuffer requires at the start of each incoming packet, so the two
        /// directions use different markers.
        /// </summary>
        public const byte SERVER_HEADER1 = 0x53; // ('S')
        public const byte SERVER_HEADER2 = 0x45; // ('E')
        public const byte SERVER_HEADER3 = 0x56; // ('V')

        public const byte HEADER1 = 0x43; // ('C')
        public const byte HEADER2 = 0x4C; // ('L')
        public const byte HEADER3 = 0x49; // ('I')

        /// <summary>
        /// Command codes travel as the first payload byte in both directions, and ReceivePackage
        /// matches a reply to the pending request by comparing this byte with txCMD. The value of
        /// CMD_GetFile is also used inside SendFile as the sub-command byte of each data chunk.
        /// </summary>
        public const byte CMD_SendFile = 1;
        public const byte CMD_GetFile = 2;
        public const byte CMD_SendDisplayRect = 3;
        public const byte CMD_GetDisplayRect = 4;
        public const byte CMD_SendFileInfo = 5;
        public const byte CMD_GetFileLength = 6;
        public const byte CMD_SendScoreInfo = 7;
        public const byte CMD_GetScoreInfo = 8;
        public const byte CMD_SendBrightness = 9;
        public const byte CMD_GetBrightness = 10;
        public const byte CMD_SendQuickMedia = 11;
        public const byte CMD_GetSignInfo = 12;
        public const byte CMD_SetScoreBoardOptions = 13;
        public const byte CMD_ECHO = 14;
        public const byte CMD_RefreshLayout = 15;
        public const byte CMD_SwitchDVI = 16;
        public const byte CMD_SwitchCurrentLayoutEvent = 17;
        public const byte CMD_SetTxtVariable = 18;
        
        public const byte CMD_GetDongleStatus = 19;

        //===============================================================

        private bool ctrlStarted = false;
        /// <summary>
        /// Set by Init and cleared by Release. The listener thread loops only while it is true, so
        /// clearing it is how Release stops that thread.
        /// </summary>
        public bool isStarted { get { return ctrlStarted; } }

        /// <summary>
        /// Largest body length ReceiveBuffer accepts in an incoming packet. A header announcing
        /// more is discarded, and parsing restarts at the header.
        /// </summary>
        public const int UDP_SIZE = 512;

        /// <summary>
        /// States of ReceiveBuffer's parser, held in CurrPkgStatus: header bytes first, then rxLen
        /// body bytes, then the two CRC bytes.
        /// </summary>
        public const int PKG_Header = 0;
        public const int PKG_Body = 1;
        public const int PKG_CRC = 2;

        //===============================================================
        private int CurrPkgStatus = 0;
        /// <summary>
        /// Position inside the current parser state: which header byte is expected, how many body
        /// bytes are stored, or which CRC byte comes next. Both fields persist between
        /// ReceiveBuffer calls, so a packet split over several datagrams is still reassembled.
        /// </summary>
        private int CurrPkgSubStatus = 0;

        //===============================================================
        private int txCMD;
        /// <summary>
        /// Packet the retry timer resends on timeout. When it is null there is no resend: the first
        /// timeout sets txRetry to 3, and the next tick reports "Time Out" and Failure. txCMD holds
        /// the pending command byte, or -1 after CleanTxBuffer, which both idles the timer and
        /// makes ReceivePackage drop every reply.
        /// </summary>
        private byte[] txBuf;
        private int txLen;

        /// <summary>
        /// Time of the last send or resend. The timer measures Timeout from this value.
        /// </summary>
        private DateTime txTime;
        /// <summary>
        /// Number of resends done for the pending command; reset by CleanTxBuffer.
        /// </summary>
        private int txRetry;

        private int mCommand = 0;
        public int Command { get { return mCommand; } }

        /// <summary>
        /// Set by ReceivePackage on the listener thread when a reply matches txCMD, and cleared by
        /// CleanTxBuffer before each new command. Blocking commands poll it together with Failure.
        /// </summary>
        private bool mResponded = false;
        public bool Responded { get { return mResponded; } }

        private int rxCMD;
        /// <summary>
        /// Body of the last packet that passed the CRC check, including its leading command byte.
        /// ReceiveBuffer reallocates it for every header it accepts, and the blocking commands read
        /// whatever it holds when their wait ends.
        /// </summary>
        private byte[] rxBuf;
        private int rxLen;
        private int rxTime;
        /// <summary>
        /// Reply payload without the command byte. It is refilled only for the send-file,
        /// display-rect, file-length and sign-info replies, and callers read it through GetRxData.
        /// </summary>
        private Stream rxData;
        private int mTimeout = 300;
        /// <summary>
        /// Wait in milliseconds before a resend. Values outside 100 to 5000 are ignored, keeping
        /// the previous value. With the default 300 and the 50 ms timer, a request that keeps txBuf
        /// is resent at about 300 and 600 ms, and Failure is set at around 900 ms or one tick
        /// later.
        /// </summary>
        public int Timeout { get { return mTimeout; } set { if ((value <= 5000) && (value >= 100)) mTimeout = value; } }

        //===============================================================
        private bool mFailure = false;
        /// <summary>
        /// Set by the timer when retries run out; this flag, not an exception, is how blocking
        /// commands learn that no reply came. AnswerMessage then reads "Time Out".
        /// </summary>
        public bool Failure { get { return mFailure; } }

        private int mProgress = 0;
        public int Progress { get { return mProgress; } }

        //===============================================================
        private ushort rxCRC16;

        //===============================================================
        private System.Threading.Thread UDPListenerThread;
        private UDPTalker udpPackageSender;
        private UDPListener udpPackageListener;

        //===============================================================
        private System.Timers.Timer RespondTimer;

        //===============================================================
        public int FileSentSize;
        //===============================================================
        public string AnswerMessage;
        /// <summary>
        /// Short label of the last command sent. Not every command sets it, so it may still name an
        /// earlier command.
        /// </summary>
        public string SentMessage;
        public enum TClientStatus { Ready, sending, receiving, Done, Released }
        private TClientStatus mClientStatus = TClientStatus.Released;
        public TClientStatus Status { get { return mClientStatus; } }

        //===============================================================
        bool isSendFileCancelled;

        /// <summary>
        /// The respond timer runs from construction, before Init, firing every 50 ms. It does
        /// nothing while txCMD is -1, which the CleanTxBuffer call here sets.
        /// </summary>
        public TClientControl()
        {
            RespondTimer = new System.Timers.Timer();
            RespondTimer.Elapsed += new System.Timers.ElapsedEventHandler(RespondTimer_Elapsed);
            RespondTimer.Interval = 50;
            RespondTimer.Enabled = true;
            CleanTxBuffer();
            rxData = new MemoryStream();
            AnswerMessage = "";
            SentMessage = "";
        }

        /// <summary>
        /// Called at the start of every command. It clears the pending request and the responded
        /// and failure flags, so a reply or timeout from the previous command cannot end the next
        /// wait.
        /// </summary>
        private void CleanTxBuffer()
        {
            txCMD = -1;
            txBuf = null;
            txLen = 0;
            txRetry = 0;
            mFailure = false;
            mResponded = false;
            AnswerMessage = "";
        }

        /// <summary>
        /// Rewinds and returns the shared reply stream itself, not a copy. Its contents are
        /// replaced by the next accepted reply that carries data.
        /// </summary>
        public Stream GetRxData()
        {
            rxData.Seek(0, SeekOrigin.Begin);
            return rxData;
        }

        /// <summary>
        /// Command byte of the last accepted reply. CleanTxBuffer does not reset it, so it can
        /// still hold an earlier command's code.
        /// </summary>
        public int GetRxCMD()
        {
            return this.rxCMD;
        }

        /// <summary>
        /// Sets a flag that SendFile checks before the announce packet, before each chunk and
        /// before the closing packet. SendFile clears the flag when it starts, so a cancel issued
        /// before the call has no effect.
        /// </summary>
        public void CancelSendFile()
        {
            this.isSendFileCancelled = true;
        }

        /// <summary>
        /// Runs on the timer thread. If a request is pending, unanswered and older than Timeout, it
        /// resends txBuf and restarts the clock while fewer than two resends have happened;
        /// otherwise it marks the request failed. The failure branch keeps running on later ticks
        /// until the next CleanTxBuffer.
        /// </summary>
        void RespondTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (txCMD != -1)
            {
                if (!Responded)
                {
                    if (DateTime.Now.Subtract(txTime).TotalMilliseconds > Timeout)
                    {
                        if (txRetry < 2)
                        {
                            if (txBuf != null)
                            {
                                SendPackage(txBuf);
                                txRetry++;
                                txTime = DateTime.Now;
                            }
                            else
                            {
                                // With no stored packet there is nothing to resend, so the counter
                                // is pushed past the limit and the next tick reports the failure.
                                txRetry = 3;
                            }
                        }
                        else
                        {
                            AnswerMessage = "Time Out";
                            mFailure = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at once if already started. Otherwise it opens the listener on rxPort,
        /// starts a thread running Listen, then creates the sender aimed at txAddress and txPort.
        /// On any exception it clears the flag so a started listener loop exits, releases whichever
        /// endpoints exist, logs the error and returns false.
        /// </summary>
        public bool Init(string txAddress, int txPort, int rxPort)
        {
            if (ctrlStarted)
            {
                return false;
            }
            else
            {
                ctrlStarted = true;

                try
                {
                    udpPackageListener = new UDPListener();
                    udpPackageListener.Init(rxPort);

                    UDPListenerThread = new System.Threading.Thread(Listen);
                    UDPListenerThread.Start();

                    udpPackageSender = new UDPTalker(txAddress, txPort);
                }
                catch (Exception ex)
                {
                    ctrlStarted = false;
                    // Short pause after the flag is cleared, so a listener thread that already
                    // started can leave its loop before the endpoints are released.
                    System.Threading.Thread.Sleep(100);

                    if (udpPackageListener != null) udpPackageListener.Release();
                    if (udpPackageSender != null) udpPackageSender.Release();
                    GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Body of the listener thread. Each successful UDPListener.Listen passes its buffer and
        /// sender endpoint to ReceiveBuffer; otherwise the thread sleeps 20 ms. Once ctrlStarted is
        /// false, the thread releases the listener itself.
        /// </summary>
        public void Listen()
        {
            while (ctrlStarted)
            {
                if (udpPackageListener.Listen()) //收包能力在此
                {
                    ReceiveBuffer(udpPackageListener.Buffer, udpPackageListener.RxIPEndPoint);
                }
                else
                {
                    System.Threading.Thread.Sleep(20);
                }
            }
            udpPackageListener.Release();
        }

        /// <summary>
        /// Clears ctrlStarted, then polls up to 30 times at 50 ms, about 1.5 s, for the listener
        /// thread to finish before releasing the sender. Returns false if the client was not
        /// started or if the thread is still alive after the wait.
        /// </summary>
        public bool Release()
        {
            if (!ctrlStarted)
                return false;

            //===============
            ctrlStarted = false;

            int cnt = 0;
            while (UDPListenerThread.IsAlive && cnt < 30)
            {
                System.Threading.Thread.Sleep(50);
                cnt++;
            }
            udpPackageSender.Release();
            return UDPListenerThread.IsAlive ? false : true;
        }

        #region -- Commands ---------------------------------------------

        //=========================================
        public bool SendDisplayRect(UInt16 x, UInt16 y, UInt16 w, UInt16 h)
        {
            // Sends x, y, width and height as four little-endian 16-bit values and returns true
            // without waiting; the reply only sets AnswerMessage. For example, x = 1920 becomes
            // bytes 128 and 7, since 1920 = 7 × 256 + 128.
            CleanTxBuffer();

            byte[] txbuf = new byte[9];
            txbuf[0] = CMD_SendDisplayRect;
            txbuf[1] = (byte)(x % 256);
            txbuf[2] = (byte)(x / 256);
            txbuf[3] = (byte)(y % 256);
            txbuf[4] = (byte)(y / 256);
            txbuf[5] = (byte)(w % 256);
            txbuf[6] = (byte)(w / 256);
            txbuf[7] = (byte)(h % 256);
            txbuf[8] = (byte)(h / 256);
            SendPackage(txbuf);

            // Keeping the packet in txBuf lets the timer resend it if no reply arrives within
            // Timeout.
            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 9;
            txTime = DateTime.Now;
            SentMessage = "Display Rect";

            return true;
        }
        //=========================================

        public System.Drawing.Rectangle GetDisplayRect()
        {
            // Sends only the command byte and blocks until a reply or Failure. Returns a
            // zero-sized rectangle when no reply came or the reply is shorter than 9 bytes;
            // otherwise it decodes the same little-endian layout that SendDisplayRect writes.
            CleanTxBuffer();

            byte[] txbuf = new byte[1];
            txbuf[0] = CMD_GetDisplayRect;
            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 1;
            txTime = DateTime.Now;
            SentMessage = "Get Display Rect";

            System.Drawing.Rectangle r = new System.Drawing.Rectangle();
            r.Width = 0;
            r.Height = 0;

            // The loop ends only through ReceivePackage setting Responded or the timer setting
            // Failure. Because txBuf is kept, the packet is sent at most three times.
            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }
            if (Responded && rxBuf.Length >= 9 && rxBuf[0] == CMD_GetDisplayRect)
            {
                // Example: rxBuf[1] = 128 and rxBuf[2] = 7 give X = 128 + 7 × 256 = 1920.
                r.X = rxBuf[1] + rxBuf[2] * 256;
                r.Y = rxBuf[3] + rxBuf[4] * 256;
                r.Width = rxBuf[5] + rxBuf[6] * 256;
                r.Height = rxBuf[7] + rxBuf[8] * 256;
            }

            return r;
        }

        //=========================================

        public bool SendEchoCommand()
        {
            // Sends the command byte followed by 0xAA and 0x55. Returns true once a reply starting
            // with CMD_ECHO arrives, and false when the timer reports failure; the reply's bytes
            // after the command are not checked.
            CleanTxBuffer();

            byte[] txbuf = new byte[3];
            txbuf[0] = CMD_ECHO;
            txbuf[1] = 0xaa;
            txbuf[2] = 0x55;

            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 9;
            txTime = DateTime.Now;
            SentMessage = "Echo";

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }
            if (Responded && rxBuf[0] == CMD_ECHO)
            {
                return true;
            }
            return false;
        }

        //=========================================

        public bool SendScoreInfo(Stream s)
        {
            // Sends the whole stream, rewound, after the command byte, and returns true without
            // waiting. Because txBuf is left null, a missing reply is never resent, and the
            // request fails about one Timeout plus one timer tick later. A stream longer than 499
            // bytes makes SendPackage refuse the packet, and its result is not checked here.
            CleanTxBuffer();

            byte[] txbuf = new byte[s.Length + 1];
            txbuf[0] = CMD_SendScoreInfo;
            s.Seek(0, SeekOrigin.Begin);

            s.Read(txbuf, 1, (int)s.Length);
            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = null;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "Score Info";

            return true;
        }

        //=========================================
        public bool SendQuickMedia(int i)
        {
            // Sends i as two little-endian bytes and returns true without waiting. The byte casts
            // keep only the low 8 bits, so 70000 goes out as 112 and 17 (70000 = 273 × 256 + 112,
            // and 273 keeps 17).
            CleanTxBuffer();

            byte[] txbuf = new byte[3];
            txbuf[0] = CMD_SendQuickMedia;
            txbuf[1] = (byte)(i % 256);
            txbuf[2] = (byte)(i / 256);
            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = txbuf;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "Hotkey";

            return true;
        }

        //=========================================

        public bool SendScoreBoardOption(Stream s)
        {
            // Uses the same framing as SendScoreInfo but with CMD_SetScoreBoardOptions. Here txBuf
            // keeps the packet, so the timer can resend it up to twice. Returns true without
            // waiting.
            CleanTxBuffer();

            byte[] txbuf = new byte[1 + s.Length];
            txbuf[0] = CMD_SetScoreBoardOptions;

            // Rewinds first, as SendScoreInfo does.
            s.Seek(0, SeekOrigin.Begin);
            s.Read(txbuf, 1, (int)s.Length);
            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = txbuf;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "Basic Settings";

            return true;
        }

        //=========================================

        public bool GetSignInfo()
        {
            // Requests sign information without waiting. The caller must poll Responded or
            // Failure, then read the payload through GetRxData, which ReceivePackage fills for
            // this command.
            CleanTxBuffer();

            byte[] txbuf = {CMD_GetSignInfo};
            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = txbuf;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "Sign Info";
            return true;
        }

        //=========================================

        public bool SendBrightness(bool brMode, byte brLevel)
        {
            // brMode true is sent as 0xAA and false as 0x55, followed by the raw level byte.
            // Returns true without waiting.
            CleanTxBuffer();

            byte[] txbuf = new byte[3];
            txbuf[0] = CMD_SendBrightness;
            if (brMode) txbuf[1] = 0xAA; else txbuf[1] = 0x55;
            txbuf[2] = brLevel;
            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = txbuf;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "Brightness";

            return true;
        }

        //=========================================

        public int GetBrightness()
        {
            // Blocks for the reply and returns its second byte, 0 to 255. Returns -1 when there
            // was no reply, the reply was shorter than two bytes, or it carried another command.
            CleanTxBuffer();

            byte[] txbuf = new byte[1];
            txbuf[0] = CMD_GetBrightness;
            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = txbuf;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "Get Brightness";

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }

            if (Responded && rxBuf.Length >= 2 && rxBuf[0] == CMD_GetBrightness)
            {
                return rxBuf[1];
            }

            return -1;
        }

        //=========================================

        public bool GetMediaFileLength(string FileName)
        {
            // Sends the name as UTF-16 little-endian bytes after a two-byte little-endian byte
            // count; "a.mp4" is 10 bytes, giving a 13-byte payload. Returns true without waiting,
            // and the reply payload is read through GetRxData. Names over 497 bytes push the
            // payload past 500, and SendPackage then sends nothing.
            CleanTxBuffer();

            UnicodeEncoding ue = new UnicodeEncoding();
            int len = ue.GetByteCount(FileName);

            byte[] txbuf = new byte[3 + len];

            txbuf[0] = CMD_GetFileLength;
            txbuf[1] = (byte)(len % 256);
            txbuf[2] = (byte)(len / 256);

            Array.Copy(ue.GetBytes(FileName), 0, txbuf, 3, len);

            SendPackage(txbuf);

            txCMD = txbuf[0];
            txBuf = txbuf;
            txLen = txbuf.Length;
            txTime = DateTime.Now;
            SentMessage = "File Info";

            return true;
        }

        //=========================================

        public bool SendFile(string FileName, string path)
        {
            // Transfers a file in three awaited stages: an announce packet, numbered 494-byte
            // chunks each acknowledged by the server, and a closing packet with the file's
            // last-write time. Returns true only when the closing packet is acknowledged with
            // status 1. A missing file, a refused announce, 30 consecutive failed chunk attempts
            // or a cancel all return false.
            this.isSendFileCancelled = false;
            FileSentSize = 0;
            //====== Verify File Exists ============================
            if (!System.IO.File.Exists(FileName))
                return false;

            //====== Check Progress =================================
            int cnt = 0;

            //====== Get File Info ==================================
            long LastWriteTime = System.IO.File.GetLastWriteTime(FileName).ToBinary();

            // The finally block below disposes this stream on every return path after it is
            // opened.
            System.IO.FileStream fs = new FileStream(FileName, System.IO.FileMode.Open, FileAccess.Read);
            try
            {
                // One 500-byte buffer is reused for every stage. Six header bytes plus 494 data
                // bytes fill it exactly, matching SendPackage's 500-byte limit, and the announce
                // and closing packets are also sent at this full length.
                byte[] txbuf = new byte[500];
                fs.Seek(0, System.IO.SeekOrigin.Begin);
                Int64 fileLength = fs.Length;

                CRC32 cc = new CRC32();
                // The chunk loop seeks explicitly before each read, so the stream position left
                // after computing this checksum does not matter.
                byte[] crcFile = cc.ComputeHash(fs);

                //Unicode
                FileName = path + "\\" + Path.GetFileName(FileName);

                UnicodeEncoding ue = new UnicodeEncoding();
                // Announce layout: command, sub-command 0x01, the name's byte count, the UTF-16
                // name built from path plus the file's own name, the 8-byte length from
                // BitConverter in machine byte order, then the 4-byte CRC32 of the contents. The
                // count is stored in a single byte.
                byte FileNameLen = (byte)ue.GetByteCount(FileName);
                byte[] FileNameBytes = ue.GetBytes(FileName);

                if (this.isSendFileCancelled) return false;
                CleanTxBuffer();
                txbuf[0] = CMD_SendFile;
                txbuf[1] = 0x01;
                txbuf[2] = FileNameLen;
                Array.Copy(FileNameBytes, 0, txbuf, 3, FileNameLen);
                Array.Copy(BitConverter.GetBytes(fileLength), 0, txbuf, 3 + FileNameLen, 8);
                Array.Copy(crcFile, 0, txbuf, 3 + FileNameLen + 8, 4);
                SendPackage(txbuf);

                txCMD = CMD_SendFile;
                txBuf = txbuf;
                txLen = txbuf.Length;
                txTime = DateTime.Now;
                cnt = 0;
                // The announce reply is waited for until the retry timer gives up.
                while (!Responded && !Failure)
                {
                    System.Threading.Thread.Sleep(20);
                }
                // To accept the file, the server must echo the command and sub-command 0x01 and
                // put 1 in the third byte. Any other answer, or a timeout, falls through to the
                // false return.
                if (Responded && rxBuf.Length >= 3 && rxBuf[0] == CMD_SendFile && rxBuf[1] == 0x01)
                {
                    if (rxBuf[2] == 0x01)  //Server Ready to receive
                    {
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                        int pkgCnt = 0;

                        // 这个地方‘round up',
                        pkgCnt = Convert.ToInt32(Math.Ceiling(fs.Length / (double)494));

                        int retryCnt = 0;
                        for (int i = 0; i < pkgCnt; i++)
                        {
                            if (this.isSendFileCancelled) return false;

                            // Pending state is cleared for each chunk, and the index check below
                            // rejects an acknowledgement that belongs to a different chunk.
                            CleanTxBuffer();
                            txbuf[0] = CMD_SendFile;
                            txbuf[1] = CMD_GetFile;
                            // Chunk index as four little-endian bytes; index 300 is written as 44,
                            // 1, 0, 0.
                            txbuf[2] = (byte)(i % 256);
                            txbuf[3] = (byte)((i / 256) % 256);
                            txbuf[4] = (byte)((i / 65536) % 256);
                            txbuf[5] = (byte)((i / 65536 / 256));

                            // Seeking by index lets the i-- retry below reread the same chunk.
                            // Chunk 3, for example, starts at byte 1482.
                            fs.Seek(i * 494, System.IO.SeekOrigin.Begin);
                            //OK, Here, Read 494 Byte Files.
                            int readBytes = fs.Read(txbuf, 6, 494);

                            // Here, the Sent bytes are counted.
                            FileSentSize += readBytes;

                            // A full chunk goes out as the whole 500-byte buffer. A short final
                            // chunk is copied into an exact-size array so leftover bytes from the
                            // previous chunk are not sent.
                            if (readBytes == 494)
                                SendPackage(txbuf);
                            else
                            {
                                byte[] tmpbuf = new byte[readBytes + 6];
                                Array.Copy(txbuf, tmpbuf, readBytes + 6);
                                SendPackage(tmpbuf);
                            }

                            txCMD = CMD_SendFile;
                            // With no stored packet the timer does not resend chunks. A lost chunk
                            // or acknowledgement fails after about Timeout plus one tick, and this
                            // loop then retries it.
                            txBuf = null;
                            txLen = readBytes + 6;
                            txTime = DateTime.Now;
                            SentMessage = "File Body";

                            while (!Responded && !Failure)
                            {
                                System.Threading.Thread.Sleep(5);
                            }
                            // A valid acknowledgement echoes the command, the chunk sub-command,
                            // status 1, and the four index bytes of this chunk.
                            if (Responded && rxBuf.Length >= 7 && rxBuf[0] == CMD_SendFile && rxBuf[1] == CMD_GetFile
                                && rxBuf[2] == 0x01 && rxBuf[3] == txbuf[2] && rxBuf[4] == txbuf[3] && rxBuf[5] == txbuf[4] && rxBuf[6] == txbuf[5])
                            {
                                retryCnt = 0;
                            }
                            else
                            {
                                // Up to 30 consecutive failures of a chunk are retried after a 100
                                // ms pause by stepping i back. Any success resets the count, and
                                // the 31st consecutive failure aborts the transfer.
                                if (retryCnt < 30)
                                {
                                    i--;
                                    retryCnt++;
                                    System.Threading.Thread.Sleep(100);
                                }
                                else return false;
                            }
                        }

                        System.Threading.Thread.Sleep(1000);
                        //sent files end, send file head.

                        if (this.isSendFileCancelled) return false;

                        // Closing packet, sent after a one-second pause: command, sub-command
                        // 0x03, and the 8-byte DateTime.ToBinary value of the last-write time read
                        // before the file was opened. Because txBuf is set, the timer may resend
                        // it.
                        CleanTxBuffer();
                        txbuf[0] = CMD_SendFile;
                        txbuf[1] = 0x03;
                        Array.Copy(BitConverter.GetBytes(LastWriteTime), 0, txbuf, 2, 8);

                        SendPackage(txbuf);

                        txCMD = CMD_SendFile;
                        txBuf = txbuf;
                        txLen = 10;
                        txTime = DateTime.Now;
                        while (!Responded && !Failure)
                        {
                            System.Threading.Thread.Sleep(20);
                        }
                        // Success requires an echo of sub-command 0x03 with status 1 in the third
                        // byte.
                        if (Responded && rxBuf.Length >= 3 && rxBuf[0] == CMD_SendFile && rxBuf[1] == 0x03)
                        {
                            if (rxBuf[2] == 0x01)
                            {
                                this.AnswerMessage = "File Sent";
                                FileSentSize = 0;

                                return true;
                            }
                        }

                    }
                }
                FileSentSize = 0;

                return false;
            }
            finally
            {
                // Closes the file whether the transfer succeeded, failed, was cancelled or threw.
                if (fs != null)
                    fs.Dispose();
            }
        }

        //========================================================

        public bool RefreshLayout()
        {
            // Sends the command followed by 0xAA and 0x55. Returns true on any reply whose first
            // byte is CMD_RefreshLayout and false on timeout; this command does not set
            // SentMessage.
            CleanTxBuffer();

            byte[] txbuf = new byte[3];
            txbuf[0] = CMD_RefreshLayout;
            txbuf[1] = 0xAA;
            txbuf[2] = 0x55;

            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = txbuf.Length;
            txTime = DateTime.Now;

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }
            if (Responded && rxBuf[0] == CMD_RefreshLayout)
            {
                return true;
            }
            return false;
        }

        //==================================================
        public byte SwitchDVIOutput(byte dvi)
        {
            // Blocks for the reply and returns the byte the server puts second, or 0xFF when no
            // usable reply came. ReceivePackage treats a reported 0xFF as a missing switch in
            // AnswerMessage.
            CleanTxBuffer();

            byte[] txbuf = new byte[2];
            txbuf[0] = CMD_SwitchDVI;
            txbuf[1] = dvi; 
            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 9;
            txTime = DateTime.Now;
            SentMessage = "Switch DVI Output";

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }
            if (Responded && rxBuf.Length >= 2 && rxBuf[0] == CMD_SwitchDVI)
            {
                return rxBuf[1];
            }
            return 0xFF;
        }

        //================================================ 
        public bool SwitchCurrentLayout(UInt16 layout)
        {
            // Sends the layout number as two little-endian bytes and returns true for any matching
            // reply, whatever status it holds. Only a status byte of 1 updates AnswerMessage.
            CleanTxBuffer();

            byte[] txbuf = new byte[3];
            txbuf[0] = CMD_SwitchCurrentLayoutEvent;
            txbuf[1] = (byte)(layout % 256); 
            txbuf[2] = (byte)(layout / 256);
            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 10;
            txTime = DateTime.Now;
            SentMessage = "Switch Current Layout";

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }

            if (Responded && rxBuf[0] == CMD_SwitchCurrentLayoutEvent)
            {
                return true;
            }

            return false;
        }

        //===================================================== 
        public bool SendTxtVariable(UInt16 ID, string str)
        {
            // Fixed 300-byte payload: command, little-endian ID, text byte count, then UTF-16 text
            // followed by zero padding. Text over 255 bytes returns false before anything is sent;
            // "Home", for example, takes 8 bytes. Otherwise the method blocks and reports whether
            // a matching reply arrived.
            CleanTxBuffer();

            byte[] txbuf = new byte[300];
            txbuf[0] = CMD_SetTxtVariable;

            UnicodeEncoding ue = new UnicodeEncoding();
            txbuf[1] = (byte)(ID % 256); 
            txbuf[2] = (byte)(ID / 256);

            if (ue.GetByteCount(str) > 255)
            {
                return false;
            }
            txbuf[3] = (byte)ue.GetByteCount(str);

            byte[] cbyte = ue.GetBytes(str);

            Array.Copy(cbyte, 0, txbuf, 4, cbyte.Length);
            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 300;
            txTime = DateTime.Now;
            SentMessage = "Send Text Variable";

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }
            if (Responded && rxBuf[0] == CMD_SetTxtVariable)
            {
                return true;
            }
            return false;
        }


        public byte[] GetDongleInfo()
        {
            // Blocks for the reply and returns a separate copy of the whole reply body, with the
            // command byte at index 0. Returns null when no matching reply came.
            CleanTxBuffer();

            byte[] txbuf = new byte[1];
            txbuf[0] = CMD_GetDongleStatus;            
            SendPackage(txbuf);

            txBuf = txbuf;
            txCMD = txbuf[0];
            txLen = 1;
            txTime = DateTime.Now;
            SentMessage = "Retrieve Dongle Info";

            while (!Responded && !Failure)
            {
                System.Threading.Thread.Sleep(20);
            }

            if (Responded && rxBuf[0] == CMD_GetDongleStatus)
            {
                byte[] orig = new byte[rxBuf.Length];
                Array.Copy(rxBuf, orig, rxBuf.Length);
                return orig;
            }
            return null;
        }

        //===================================================== 
        #endregion

        #region -- PackageParser ----

        public void ResetRxStatus()
        {
            // Returns ReceiveBuffer's parser to waiting for the first header byte.
            CurrPkgStatus = 0;
            CurrPkgSubStatus = 0;
        }

        /// <summary>
        /// Runs on the listener thread for each packet that passed its CRC. A reply is accepted
        /// only when its command byte equals txCMD; otherwise it is dropped, and the waiting caller
        /// continues until the timer sets Failure. Accepting a reply sets rxCMD and Responded and,
        /// for some commands, rxData and AnswerMessage. Unknown codes and the empty cases are
        /// ignored.
        /// </summary>
        public void ReceivePackage(byte[] buf)
        {
            if (buf == null || buf.Length == 0)
                return;

            switch (buf[0])
            {
                case CMD_SendFile:
                    // When called from ReceiveBuffer, buf and rxBuf are the same array, so copying
                    // from rxBuf here stores this reply's payload after the command byte.
                    if (txCMD == CMD_SendFile)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        rxData.SetLength(0);
                        rxData.Write(rxBuf, 1, rxBuf.Length - 1);
                    }
                    break;

                case CMD_GetFile:

                    break;

                case CMD_SendDisplayRect:
                    if (txCMD == CMD_SendDisplayRect)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        rxData.SetLength(0);
                        mResponded = true;
                        AnswerMessage = "Server received new Display Rect.";
                    }
                    break;

                case CMD_GetDisplayRect:
                    if (txCMD == CMD_GetDisplayRect)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        rxData.SetLength(0);
                        rxData.Write(rxBuf, 1, rxBuf.Length - 1);
                        mResponded = true;
                        AnswerMessage = "Server returned Display Rect.";
                    }
                    break;

                case CMD_SendFileInfo:

                    break;

                case CMD_GetFileLength:
                    if (txCMD == CMD_GetFileLength)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        rxData.SetLength(0);
                        rxData.Write(rxBuf, 1, rxBuf.Length - 1);
                        mResponded = true;
                    }
                    break;

                case CMD_SendScoreInfo:
                    if (txCMD == CMD_SendScoreInfo)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        AnswerMessage = "Server received Current Score Info.";
                    }
                    break;

                case CMD_GetScoreInfo:
                    break;

                case CMD_SendBrightness:
                    if (txCMD == CMD_SendBrightness)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        rxData.SetLength(0);
                        mResponded = true;
                        AnswerMessage = "Server received Brightness Settings.";
                    }
                    break;

                case CMD_GetBrightness:
                    if (txCMD == CMD_GetBrightness)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        rxData.SetLength(0);
                        mResponded = true;
                        AnswerMessage = "Server returned Brightness Settings.";
                    }
                    break;

                case CMD_SendQuickMedia:
                    if (txCMD == CMD_SendQuickMedia)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        AnswerMessage = "Server Received Hotkey.";
                    }
                    break;

                case CMD_GetSignInfo:
                    if (txCMD == CMD_GetSignInfo)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        rxData.SetLength(0);
                        rxData.Write(rxBuf, 1, rxBuf.Length - 1);
                        mResponded = true;
                        AnswerMessage = "Server returned Sign Info.";
                    }
                    break;

                case CMD_SetScoreBoardOptions:
                    if (txCMD == CMD_SetScoreBoardOptions)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        AnswerMessage = "Server Received basic options.";
                    }
                    break;

                case CMD_ECHO:
                    if (txCMD == CMD_ECHO)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                    }
                    break;

                case CMD_RefreshLayout:
                    if (txCMD == CMD_RefreshLayout)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        AnswerMessage = "Server Responded New Score Board Layout.";
                    }
                    break;
                case CMD_SwitchDVI:
                    if (txCMD == CMD_SwitchDVI)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        // A reply with no second byte, or with 0xFF there, still counts as
                        // answered but sets the error message. SwitchDVIOutput returns 0xFF in
                        // both cases.
                        if(buf.Length < 2 || buf[1] == 0xff)
                        AnswerMessage = "Error, Server did not find DVI Switch!";
                        else
                            AnswerMessage = "Server Responded Swith DVI Output CMD.";
                    }
                    break;

                case CMD_SwitchCurrentLayoutEvent:
                    if (txCMD == CMD_SwitchCurrentLayoutEvent)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        mResponded = true;
                        if(buf.Length > 1 && buf[1]==1)
                        AnswerMessage = "Layout Switched!";
                    }
                    break;

                case CMD_SetTxtVariable:
                    if (txCMD == CMD_SetTxtVariable)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        AnswerMessage = "Variable Received!";
                        mResponded = true;
                    }
                    break;

                case CMD_GetDongleStatus:
                    if (txCMD == CMD_GetDongleStatus)
                    {
                        rxCMD = buf[0];
                        ResetRxStatus();
                        AnswerMessage = "Dongle Info Received!";
                        mResponded = true;
                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Frames a payload of at most 500 bytes as: 'SEV', the local listening port as two
        /// little-endian bytes, the same two bytes complemented (255 minus each), the payload
        /// length as two little-endian bytes, the payload, and its CRC16-CCITT with a zero initial
        /// value. Port 5000 gives 136, 19, 119, 236. Returns false for an oversized payload or any
        /// exception, which is printed to the console.
        /// </summary>
        public bool SendPackage(byte[] s)
        {
            if (s.Length > 500)
            {
                return false;
            }
            try
            {
                // Nine header bytes plus two CRC bytes, so a 500-byte payload gives a 511-byte
                // datagram.
                int pkgSize = 9 + s.Length + 2;
                byte[] buf = new byte[9];
                //Header 'SEV',该标头对应到 此变量定义中 public const Byte SERVER_HEADER? 。
                buf[0] = TClientControl.SERVER_HEADER1;
                buf[1] = TClientControl.SERVER_HEADER2;
                buf[2] = TClientControl.SERVER_HEADER3;

                // Fill Port and Content Length into Package.
                buf[3] = (byte)(udpPackageListener.Port % 256);
                buf[4] = (byte)(udpPackageListener.Port / 256);
                buf[5] = (byte)(255 - udpPackageListener.Port % 256);
                buf[6] = (byte)(255 - udpPackageListener.Port / 256);
                buf[7] = (byte)(s.Length % 256);
                buf[8] = (byte)(s.Length / 256);

                //生成的包，最后面还有 crc16 值。                
                Crc16Ccitt crc = new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros);
                // The checksum covers only the payload, not the header. Its two bytes go last, in
                // the order ComputeChecksumBytes returns them.
                byte[] crcVal = crc.ComputeChecksumBytes(s);

                //为了后续将包装好的数据包写入Stream，先创建一个包容器Buv
                byte[] Buf = new byte[pkgSize];
                //先将 9位的Header，放到 Buf中。
                Array.Copy(buf, Buf, buf.Length);
                //再将Pkg 数据放倒 Buf中。
                Array.Copy(s, 0, Buf, buf.Length, s.Length);
                //把校验和加到后面去。
                Array.Copy(crcVal, 0, Buf, pkgSize - 2, 2);

                udpPackageSender.Send(Buf);

            }
            catch (Exception ex)
            {
                Console.WriteLine("<Error> Error when sending pacakage");
                Console.WriteLine(ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same framing as SendPackage(byte[]), but the datagram goes to the given endpoint instead
        /// of the address set in Init. The header still carries the port this client listens on.
        /// </summary>
        public bool SendPackage(byte[] s, IPEndPoint ip)
        {

            if (s.Length > 500)
            {
                return false;
            }
            try
            {
                int pkgSize = 9 + s.Length + 2;
                byte[] buf = new byte[9];
                //Header 'SEV',该标头对应到 此变量定义中 public const Byte SERVER_HEADER? 。
                buf[0] = TClientControl.SERVER_HEADER1;
                buf[1] = TClientControl.SERVER_HEADER2;
                buf[2] = TClientControl.SERVER_HEADER3;

                // Fill Port and Content Length into Package.
                buf[3] = (byte)(udpPackageListener.Port % 256);
                buf[4] = (byte)(udpPackageListener.Port / 256);
                buf[5] = (byte)(255 - udpPackageListener.Port % 256);
                buf[6] = (byte)(255 - udpPackageListener.Port / 256);
                buf[7] = (byte)(s.Length % 256);
                buf[8] = (byte)(s.Length / 256);

                //生成的包，最后面还有 crc16 值。                
                Crc16Ccitt crc = new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros);
                byte[] crcVal = crc.ComputeChecksumBytes(s);

                //为了后续将包装好的数据包写入Stream，先创建一个包容器
                byte[] Buf = new byte[pkgSize];
                //先将 9位的Header，放到 Buf中。
                Array.Copy(buf, Buf, buf.Length);
                //再将Pkg 数据放倒 Buf中。
                Array.Copy(s, 0, Buf, buf.Length, s.Length);
                //把校验和加到后面去。
                Array.Copy(crcVal, 0, Buf, pkgSize - 2, 2);

                udpPackageSender.Send(Buf, ip);

            }
            catch (Exception ex)
            {
                Console.WriteLine("<Error> Error when sending pacakage");
                Console.WriteLine(ex.StackTrace);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Parses one received datagram byte by byte, continuing from the state left by earlier
        /// calls. Incoming framing differs from outgoing framing: 'CLI', two little-endian length
        /// bytes, the body, then a CRC16 with its low byte first. A mismatched header byte restarts
        /// the header search with the next byte, and a failed checksum drops the packet without
        /// notice.
        /// </summary>
        public void ReceiveBuffer(Stream s, IPEndPoint ip)
        {
            int bufLen = (int)s.Length;
            byte[] rxRawBuffer = new byte[bufLen];
            s.Seek(0, SeekOrigin.Begin);
            s.Read(rxRawBuffer, 0, bufLen);

            // Get package from Data.
            for (int i = 0; i < bufLen; i++)
            {
                switch (CurrPkgStatus)
                {
                    #region CurrPkgStatus = PKG_Header
                    case PKG_Header:
                        switch (CurrPkgSubStatus)
                        {
                            case 0:
                                if (rxRawBuffer[i] == HEADER1)
                                    CurrPkgSubStatus++;
                                else
                                    ResetRxStatus();
                                break;

                            case 1:
                                if (rxRawBuffer[i] == HEADER2)
                                    CurrPkgSubStatus++;
                                else
                                    ResetRxStatus();
                                break;


                            case 2:
                                if (rxRawBuffer[i] == HEADER3)
                                    CurrPkgSubStatus++;
                                else
                                    ResetRxStatus();
                                break;

                            case 3:
                                rxLen = 0;
                                rxLen += rxRawBuffer[i];
                                CurrPkgSubStatus++;
                                break;

                            case 4:
                                rxLen += rxRawBuffer[i] * 256;

                                // A length above UDP_SIZE discards the header. For example, bytes
                                // 0x01 and 0x02 give 1 + 2 × 256 = 513 and are rejected.
                                if (rxLen > TClientControl.UDP_SIZE)
                                {
                                    ResetRxStatus();
                                }
                                else
                                {
                                    rxBuf = new byte[rxLen];
                                    CurrPkgStatus = PKG_Body;
                                    CurrPkgSubStatus = 0;
                                }
                                break;
                        }
                        break;
                    #endregion

                    #region CurrPkgStatus = PKG_Body

                    // Stores body bytes until rxLen are held, then switches to reading the
                    // checksum.
                    case PKG_Body:
                        if (CurrPkgSubStatus < rxLen)
                        {
                            rxBuf[CurrPkgSubStatus++] = rxRawBuffer[i];
                        }

                        if (CurrPkgSubStatus >= rxLen)
                        {
                            CurrPkgSubStatus = 0;
                            CurrPkgStatus = PKG_CRC;
                        }
                        break;
                    #endregion

                    #region CurrPkgStatus = PKG_CRC
                    case PKG_CRC:
                        if (CurrPkgSubStatus == 0)
                        {
                            rxCRC16 = 0;
                            rxCRC16 = rxRawBuffer[i];
                            CurrPkgSubStatus++;
                        }
                        else if (CurrPkgSubStatus == 1)
                        {
                            // The second CRC byte is the high byte: 0x34 followed by 0x12 gives
                            // 0x1234. The packet goes to ReceivePackage only when this matches the
                            // checksum over the body, and the parser resets in either case.
                            rxCRC16 += (ushort)(rxRawBuffer[i] * 256);
                            Crc16Ccitt crc = new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros);
                            if (rxCRC16 == crc.ComputeChecksum(rxBuf))
                            {
                                // Checksum matches, the package is complete.
                                ReceivePackage(rxBuf);
                            }
                            ResetRxStatus();
                        }
                        break;
                    #endregion

                    default:
                        ResetRxStatus();
                        break;
                }
            }
        }
        #endregion
    }
}
