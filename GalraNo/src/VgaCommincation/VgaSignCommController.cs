/*
 * Drives a sign controller over TCP. Most public methods build a fresh TransferModule from the
 * stored host and port, connect, usually wake the controller, send one binary command and close.
 * Commands are packed with BinaryWriter, which is always little-endian, into either an in-memory
 * stream or a scratch file named control.cmd. That file is truncated and rewritten on each use,
 * then rewound and handed to the transfer module. The private helpers (pWakeUpController,
 * pSendPlayFile, pSendFile, pSendQueryFileInfo, pReceiveFile) work on whatever connection the
 * transfer field holds, so they run only after a public method has connected it. Replies arrive in
 * transfer.VgaInfo and are copied into VgaInfo, progress counters track long uploads and
 * downloads, and one cancel flag stops the retry loops once set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using DalmeRio.GPCControls;
using DalmeRio.Token;
using System.Windows.Forms;
using GalraNo.Scheduler;
using GalraNo.VariableManager;
using GalraNo.Utilities;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Every connecting call replaces the transfer field, and cancelCmd acts on whichever
    /// TransferModule the latest call stored there.
    /// </summary>
    public class VgaSignCommController
    {
        //Members
        private VgaSignInfo bl;
        /// <summary>
        /// bm and bn back hostName and hostPort; each connecting method copies them into its new
        /// TransferModule, so a change affects only later calls.
        /// </summary>
        private string bm;
        private int bn;
        /// <summary>
        /// bo, bp, bq and bs back the four progress counters below, held as doubles so large byte
        /// totals add without int overflow.
        /// </summary>
        private double bo;
        private double bp;
        private double bq;
        private double bs;
        /// <summary>
        /// myStatus is created once per instance and passed to every TransferModule, so
        /// TransferStatus shows the same object across all connections.
        /// </summary>
        private TransferStatus myStatus;
        /// <summary>
        /// Holds the connection of the most recent call; the private helpers and cancelCmd act on
        /// it.
        /// </summary>
        private TransferModule transfer;
        
        /// <summary>
        /// Written as its 8 ASCII bytes at the head of every sequence block that
        /// SendAdditionalSchedule builds.
        /// </summary>
        public static string SequenceSignature = "~~~SEQ~~";
        /// <summary>
        /// Command codes go in the first byte of a command, and the expected reply is usually the
        /// code plus one. Other codes are written as offsets: FILECMD_READ_DATE_TIME + 3 gives 11
        /// for pSendQueryFileInfo, FILECMD_REQUEST_REG + 5 gives 15 for the dimmer table,
        /// FILECMD_SET_PASSWORD + 4 gives 18 for activation, and FILECMD_SET_VARIABLES - 1 gives 16
        /// for reading variables; literals 20, 22, 28, 42 and 44 appear below.
        /// </summary>
        public static int FILECMD_SET_SCHE = 1;
        public static int FILECMD_CLEAR_SCHE = 2;
        public static int FILECMD_SET_POS = 3;
        public static int FILECMD_SAVE_SCHE = 4;
        public static int FILECMD_HOTKEY = 5;
        public static int FILECMD_RENAME_FILE = 6;
        public static int FILECMD_DEL_FILE_NOT_IN_SCHE = 7;
        public static int FILECMD_READ_DATE_TIME = 8;
        public static int FILECMD_EXECUTE_APP = 9;
        public static int FILECMD_REQUEST_REG = 10;
        public static int FILECMD_SET_BR = 11;
        public static int FILECMD_RESTART_CONTROLLER = 12;
        public static int FILECMD_GET_SIGN_INFO = 13;
        public static int FILECMD_SET_PASSWORD = 14;
        public static int FILECMD_SET_VARIABLES = 17;
        public static int FILECMD_SET_STARTUP_INFO = 18;

        /// <summary>
        /// Overwritten after each query with the transfer module's reply object, so it reflects
        /// only the latest answer.
        /// </summary>
        public VgaSignInfo VgaInfo
        {
            get { return bl; }
            set { bl = value; }
        }        
        public string hostName
        {
            get { return bm; }
            set { bm = value; }
        }
        public int hostPort
        {
            get { return bn; }
            set { bn = value; }
        }
        /// <summary>
        /// Read-only; the object behind it is shared with every TransferModule this instance
        /// creates.
        /// </summary>
        public TransferStatus TransferStatus
        {
            get { return myStatus; }
        }
        /// <summary>
        /// TotalUploadBytes is the planned total set before an upload, and TotalUploadBytesSent
        /// grows as each file finishes; their ratio gives the fraction done.
        /// </summary>
        public double TotalUploadBytes
        {
            get
            {
                return bo;
            }
            set
            {
                bo = value;
            }
        }

        public double TotalUploadBytesSent
        {
            get
            {
                return bp;
            }
            set
            {
                bp = value;
            }
        }

        /// <summary>
        /// TotalDownloadBytes is set from the remote file size by SendReceiveCurrentSchedule, and
        /// TotalDownloadBytesReceived grows by each chunk that pReceiveFile writes.
        /// </summary>
        public double TotalDownloadBytes
        {
            get
            {
                return bq;
            }
            set
            {
                bq = value;
            }
        }

        public double TotalDownloadBytesReceived
        {
            get
            {
                return bs;
            }
            set
            {
                bs = value;
            }
        }

        ////////////////////////////////////////////////////
        public VgaSignCommController()
        {
            // The default constructor targets a fixed host and port, and the second constructor
            // takes them as arguments; each creates the status object once.
            hostName = "192.168.0.218";
            hostPort = 8331;
            myStatus = new TransferStatus();
        }

        public VgaSignCommController(string name, int port)
        {
            hostName = name;
            hostPort = port;
            myStatus = new TransferStatus();
        }

        /// <summary>
        /// Set by cancelCmd. No method in this class sets it back to false, so after a cancel every
        /// later wake-up, file send and retry loop on this instance stops at its next check.
        /// </summary>
        private bool Cancelled = false;
        /// <summary>
        /// Asks the current transfer to cancel if any call has created one, then raises the flag
        /// that the loops poll.
        /// </summary>
        public void cancelCmd()
        {
            if( transfer != null )
                transfer.Cancel();
            Cancelled = true;
        }
        
        ////////////////////////////////////////////////////
        public TransferModule.CommunicationResult SendWakeUp()
        {
            // A one-shot wake-up on its own connection: one single-byte command, sent once,
            // without the retries of pWakeUpController. Returns cCommFailure when no connection is
            // made, otherwise the result of the send.
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            //Check Whether Server is alive
            if (!transfer.TcpConnect())
            {
                return TransferModule.CommunicationResult.cCommFailure;
            }
            
            byte[] data = { 6 };
            MemoryStream inbuf = new MemoryStream(data);
            TransferModule.CommunicationResult ret = transfer.sendCMDPackage(inbuf);
            transfer.TcpClose();

            return ret;
        }

        /// <summary>
        /// Sends the one-byte wake command on the already-open connection until it succeeds. After
        /// each failure it sleeps one second and uses one retry, so with nRetry at 10 there are at
        /// most 11 sends, about 11 seconds, before it returns false. It also returns false whenever
        /// Cancelled is set once the loop ends.
        /// </summary>
        private bool pWakeUpController()
        {
            int nRetry = 10;
            byte[] data = { 6 };
            MemoryStream inbuf = new MemoryStream(data);
            while (transfer.sendCMDPackage(inbuf) != TransferModule.CommunicationResult.cSuccess && !Cancelled)
            {
                //Wait For Sign Program is completed
                System.Threading.Thread.Sleep(1000);
                if (nRetry > 0)
                    nRetry--;
                else
                    return false;
                // Rewinds so the next send reads the same byte again; without it the stream would
                // already sit at its end.
                inbuf.Seek(0, SeekOrigin.Begin);
            }

            if (Cancelled)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Each flag changes one byte of a fixed four-byte command from one fixed value to another,
        /// and a FILECMD_SAVE_SCHE byte follows. A failed connection returns silently, and the
        /// result of the send is not reported.
        /// </summary>
        public void SendSignStartUPDisplayInfo(bool signSize, bool signIP, bool signVer)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return;
            }
            
            byte[] data = { 0x12, 0x55, 0x55, 0x55 };

            if (signSize)
                data[1] = 0xAA;
            if (signIP)
                data[2] = 0xAA;
            if (signVer)
                data[3] = 0xAA;
            
            // OpenOrCreate followed by SetLength(0) reuses the file while dropping any longer
            // earlier content, so no tail of a previous command goes out.
            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            fileout.Write(data, 0, data.Length);
            fileout.WriteByte(Convert.ToByte(FILECMD_SAVE_SCHE));
            // Rewinds after writing so that sendFilePackages reads from the first byte.
            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// After code 3 (FILECMD_SET_POS), packs size width, size height, position x and position y
        /// as 16-bit low/high byte pairs. The % 256 and / 256 steps give the low and high bytes, so
        /// a width of 1920 gives 128 and 7. Only values from 0 to 65535 come through whole.
        /// </summary>
        public void SendSignPosAndSize(System.Drawing.Point Pos, System.Drawing.Point Size)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return;
            }


            byte[] data = { 3, (byte)(Size.X % 256), (byte)((Size.X / 256) % 256), (byte)(Size.Y % 256), (byte)((Size.Y / 256) % 256), 
                                            (byte)(Pos.X % 256), (byte)((Pos.X / 256) % 256), (byte)(Pos.Y % 256), (byte)((Pos.Y / 256) % 256) };
            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            fileout.Write(data, 0, data.Length);
            fileout.WriteByte(Convert.ToByte(FILECMD_SAVE_SCHE));
            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// One-variable form of SendVaraibles: code 17, a short count of 1, the id as a short, then
        /// a short byte count and the ASCII text. A null text goes out as an empty string of length
        /// 0, and ASCIIEncoding replaces non-ASCII characters with '?'. It sends from memory, with
        /// no wake-up and no wait for a reply.
        /// </summary>
        public void SendVaraible(int num, string var)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;
            MemoryStream memcmd = new MemoryStream();
            BinaryWriter outparam = new BinaryWriter(memcmd);
            outparam.Write((byte)FILECMD_SET_VARIABLES);
            outparam.Write((short)1);       //One Variable
            outparam.Write((short)num);
            ASCIIEncoding encoding = new ASCIIEncoding();
            if (var == null)
                var = "";
            outparam.Write((short)encoding.GetByteCount(var));
            outparam.Write(encoding.GetBytes(var));
            memcmd.Seek(0, SeekOrigin.Begin);
            transfer.sendMultiPackages(memcmd);
            transfer.TcpClose();
        }

        /// <summary>
        /// Uploads a local file under the path it was given, on the open connection, then sends an
        /// ACK package whatever the result. When cancel is set it returns cUserCancelled without
        /// opening the file; otherwise the file must exist or the FileStream constructor throws.
        /// </summary>
        private TransferModule.CommunicationResult pSendFile(string FileName)
        {
            if (Cancelled)
                return TransferModule.CommunicationResult.cUserCancelled;

            FileStream file = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            file.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = transfer.sendFilePackages(FileName, file);
            file.Close();

            transfer.sendACKPackage();
            return ret;
        }

        /// <summary>
        /// Writes three date-time records into control.cmd. Each holds code 8, a flag byte, the
        /// current UTC time from DateTimeToTDateTime, a flag byte, the same value floored to drop
        /// its fraction, a flag byte, and the raw bytes of the given zone as a
        /// TIME_ZONE_INFORMATION structure. The records differ only in their flag bytes, and UtcNow
        /// is read six times, so the time values can differ slightly.
        /// </summary>
        public void SendDateTime(TimeZoneInfo timeZone)
        {
            GalraNoUtilities.TIME_ZONE_INFORMATION tz = GalraNoUtilities.TimeZoneInfoToWin32TimeZoneInfo(timeZone);
                       
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);
            outparam.Write((byte)FILECMD_READ_DATE_TIME );
            outparam.Write((byte)(0) );
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow));
            outparam.Write((byte)0);
            outparam.Write(Math.Floor(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow)));
            outparam.Write((byte)1);            
            outparam.Write(GalraNoUtilities.StructureToByteArray(tz));

            outparam.Write((byte)FILECMD_READ_DATE_TIME);
            outparam.Write((byte)(1));
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow));
            outparam.Write((byte)0);
            outparam.Write(Math.Floor(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow)));
            outparam.Write((byte)0);
            outparam.Write(GalraNoUtilities.StructureToByteArray(tz));

            outparam.Write((byte)FILECMD_READ_DATE_TIME);
            outparam.Write((byte)(0));
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow));
            outparam.Write((byte)1);
            outparam.Write(Math.Floor(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow)));
            outparam.Write((byte)0);
            outparam.Write(GalraNoUtilities.StructureToByteArray(tz));

            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// Sends the lone code 12 (FILECMD_RESTART_CONTROLLER) as control.cmd, with no wake-up
        /// first and no result returned.
        /// </summary>
        public void SendSignReboot()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            byte[] data = { 12 };
            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            fileout.Write(data, 0, data.Length);
            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// Same pattern as SendSignReboot, with the lone code 7 (FILECMD_DEL_FILE_NOT_IN_SCHE).
        /// </summary>
        public void SendDeleteFilesNotInSchedule()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;
            byte[] data = { 7 };
            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            fileout.Write(data, 0, data.Length);
            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// Queries one remote file name: code 11, the name length in one byte, then the name
        /// characters. BinaryWriter writes the char array in its default UTF-8, so ASCII names take
        /// one byte per character and match the length byte; names over 255 characters wrap that
        /// byte. Waits for reply 12, sends an ACK, then copies the reply into VgaInfo, whose
        /// FileDate and FileSize the callers read.
        /// </summary>
        private TransferModule.CommunicationResult pSendQueryFileInfo(string FileName)
        {            
            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);

            outparam.Write((byte)(FILECMD_READ_DATE_TIME + 3));
            outparam.Write((byte)FileName.Length);
            outparam.Write(FileName.ToCharArray());
            memcmd.Seek(0, SeekOrigin.Begin);

            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, 12);
            memcmd.Close();
            transfer.sendACKPackage();
            VgaInfo = transfer.VgaInfo;
            return ret;
        }

        /// <summary>
        /// Builds one FILECMD_SET_SCHE record for a single named file played every day: start and
        /// end dates, start and end times as hour, minute and second bytes, then an int byte count
        /// and the ASCII name. No FILECMD_SAVE_SCHE byte is appended here, and an ACK follows the
        /// file.
        /// </summary>
        public void SendNewSingleFileSchedule(string FileName, DateTime startDateTime, DateTime endDateTime)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return;
            }

            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);

            outparam.Write((byte)FILECMD_SET_SCHE);
            outparam.Write((byte)127);          // All 7 days of the week
            // .Date drops the time of day, which goes separately in the six bytes below.
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(startDateTime.Date));
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(endDateTime.Date));
            outparam.Write((byte)startDateTime.Hour);
            outparam.Write((byte)startDateTime.Minute);
            outparam.Write((byte)startDateTime.Second);
            outparam.Write((byte)endDateTime.Hour);
            outparam.Write((byte)endDateTime.Minute);
            outparam.Write((byte)endDateTime.Second);

            ASCIIEncoding encoding = new ASCIIEncoding();
            outparam.Write(encoding.GetByteCount(FileName));
            outparam.Write(encoding.GetBytes(FileName));

            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.sendACKPackage();
            transfer.TcpClose();
        }

        /// <summary>
        /// Keeps one media file on the controller in step with the local copy. It wakes the
        /// controller and queries the remote file's DOS date and size, then uploads only when the
        /// dates differ by more than 2 seconds or the sizes differ; otherwise it returns true
        /// without sending. A missing local file also returns true, so the callers' retry loops
        /// move on to the next item.
        /// </summary>
        private bool pSendPlayFile(string filePath)
        {
            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                return false;
            }

            if (Cancelled)
            {
                System.Console.WriteLine("Force Cancelled");
                return false;
            }

            if (!File.Exists(filePath))
            {
                Console.WriteLine("Send Falled! File not exist.");
                return true;
            }

            DateTime dsk_datetime = File.GetLastWriteTime(filePath);
            FileInfo fi = new FileInfo(filePath);
            // The local length is compared as an int with the controller's FileSize.
            int fsize = (int)(fi.Length);

            if (pSendQueryFileInfo(System.IO.Path.GetFileName(filePath)) == TransferModule.CommunicationResult.cSuccess)
            {
                // DOS timestamps hold even seconds only. A local write time of 10:00:01 against a
                // remote 10:00:00 differs by 1 s, so with equal sizes the file counts as
                // unchanged.
                if ( Math.Abs(GalraNoUtilities.DosDateTimeToDateTime(VgaInfo.FileDate).Subtract(dsk_datetime).TotalSeconds) > 2.0
                    || VgaInfo.FileSize != fsize)
                {
                    // Wakes the controller again before the upload; if that fails or cancel is
                    // set, it returns false so the caller may try again.
                    if (!pWakeUpController())
                    {
                        System.Console.WriteLine("Unable to Wakeup Controller");
                        return false;
                    }

                    if (Cancelled)
                        return false;

                    if (pSendFile(filePath) == TransferModule.CommunicationResult.cSuccess)
                    {
                        // Gives the controller a second after the upload, then waits (one round of
                        // wake-up retries) until the controller answers.
                        System.Threading.Thread.Sleep(1000);
                        return pWakeUpController();
                    }
                    else
                        return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                System.Console.WriteLine("Unable to Get Queried File.");
                return false;
            }

        }

        #region Calculate_Bytes_Schedule
        /// <summary>
        /// Estimates the upload size for progress: 50 bytes of header plus, for each file-backed
        /// item that exists locally, twice its path length and its file size. Token and GPC items
        /// add nothing. One 20-character path to a 1000-byte file gives 50 + 40 + 1000 = 1090, and
        /// an item repeated across schedules is counted each time.
        /// </summary>
        private double calculateTotalBytesSchedule(ScheduleCollection schelist)
        {
            double dTotal = 50; //Header with padding
            foreach (Schedule sche in schelist.ListSchedule)
            {
                foreach (MediaItem mdi in sche.contents)
                {
                    if (mdi.MediaType != MediaItem.ContentType.Token && mdi.MediaType != MediaItem.ContentType.GPC)
                    {
                        if (File.Exists(mdi.strFilePath))
                        {
                            dTotal += mdi.strFilePath.Length * 2;
                            FileInfo fi = new FileInfo(mdi.strFilePath);
                            dTotal += fi.Length;
                        }
                    }
                }
            }
            return dTotal;
        }

        /// <summary>
        /// The same sum for one schedule, without the File.Exists check.
        /// </summary>
        private double calculateTotalBytesSchedule(Schedule sche)
        {
            double dTotal = 50; //Header with padding
            foreach (MediaItem mdi in sche.contents)
            {
                if (mdi.MediaType != MediaItem.ContentType.Token && mdi.MediaType != MediaItem.ContentType.GPC)
                {
                    dTotal += mdi.strFilePath.Length * 2;
                    FileInfo fi = new FileInfo(mdi.strFilePath);
                    dTotal += fi.Length;
                }
            }
            return dTotal;
        }
        #endregion
        /// <summary>
        /// Replaces the controller's schedule set. In order it sets the progress totals, connects
        /// and wakes the controller, then uploads every existing file-backed media item through
        /// pSendPlayFile, which skips files the controller already matches. It then wakes the
        /// controller again and sends one control file holding FILECMD_CLEAR_SCHE, each schedule's
        /// binary form, FILECMD_SAVE_SCHE and a date-time record. Media go first, so the referenced
        /// files are on the controller when the schedule arrives.
        /// </summary>
        public ScheduleSendStatus SendNewSchedule(ScheduleCollection schelist)
        {
            TotalUploadBytes = calculateTotalBytesSchedule(schelist);
            TotalUploadBytesSent = 0;

            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return ScheduleSendStatus.ErrWakeUp;
            }

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return ScheduleSendStatus.ErrWakeUp;
            }

            // First, Upload all the media
            foreach (Schedule sche in schelist.ListSchedule)
            {
                foreach (MediaItem mdi in sche.contents)
                {
                    // Token and GPC items are not uploaded as files, and items whose local file is
                    // gone are passed over.
                    if (mdi.MediaType != MediaItem.ContentType.Token && mdi.MediaType != MediaItem.ContentType.GPC && File.Exists(mdi.strFilePath))
                    {
                        // The counter is checked after every call, so once six calls have been
                        // made the whole send stops with ErrSendFile. A cancel ends the loop with
                        // bFinished false and shows up at the next wake-up.
                        int nTimes = 0;
                        bool bFinished = false;
                        while (!bFinished && !Cancelled)
                        {
                            bFinished = pSendPlayFile(mdi.strFilePath);
                            nTimes++;
                            if (nTimes > 5)
                            {
                                System.Console.WriteLine("Maximal retry attemped. Send file failed.");
                                Thread.Sleep(1000);                                
                                transfer.TcpClose();
                                return ScheduleSendStatus.ErrSendFile;
                            }
                        }
                        // Adds only the file length, not the path allowance that the estimate
                        // includes.
                        if (bFinished)
                            TotalUploadBytesSent += new FileInfo(mdi.strFilePath).Length;
                    }
                }
            }
            // Next, Upload the schedule
            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                // A wake-up that failed because of a cancel is reported as Cancelled rather than
                // as a send error.
                return Cancelled ? ScheduleSendStatus.Cancelled : ScheduleSendStatus.ErrSendSchedule;
            }
            
            if (Cancelled)
            {
                System.Console.WriteLine("Force Canceled");
                transfer.TcpClose();
                return ScheduleSendStatus.Cancelled;
            }

            // This control file lives in a per-host folder under the template directory, so sends
            // from this method to different hosts use separate files.
            string dirpath = GalraNoSettings.TemplateDirectory + hostName + "\\";
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }
            string filepath = dirpath + "control.cmd";

            FileStream fileout = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);
            outparam.Write(Convert.ToByte(FILECMD_CLEAR_SCHE));
            foreach (Schedule sche in schelist.ListSchedule)
            {
                // Each schedule serialises itself, and the blocks are written back to back with no
                // separator or count between them.
                outparam.Write(sche.GenerateBinarySchedule().ToArray());
            }
            outparam.Write(Convert.ToByte(FILECMD_SAVE_SCHE));

            // This date-time record uses the local time zone rather than a caller-supplied one,
            // and its three flag bytes are set in their own order.
            GalraNoUtilities.TIME_ZONE_INFORMATION tz = GalraNoUtilities.TimeZoneInfoToWin32TimeZoneInfo(TimeZoneInfo.Local);
            outparam.Write((byte)FILECMD_READ_DATE_TIME);
            outparam.Write((byte)(0));
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow));            
            outparam.Write((byte)(1));
            outparam.Write(Math.Floor(GalraNoUtilities.DateTimeToTDateTime(DateTime.UtcNow)));
            outparam.Write((byte)(0));
            outparam.Write(GalraNoUtilities.StructureToByteArray(tz));            

            fileout.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult commResult = transfer.sendFilePackages(filepath, fileout);
            fileout.Close();
            transfer.TcpClose();

            // On success the control file's length is added to the sent counter; on failure the
            // media bytes already counted stay counted and ErrSendSchedule is returned.
            if (commResult == TransferModule.CommunicationResult.cSuccess)
                TotalUploadBytesSent += new FileInfo(filepath).Length;
            else                
                return ScheduleSendStatus.ErrSendSchedule;

            return ScheduleSendStatus.Success;             
        }


        /// <summary>
        /// Adds schedules without clearing the existing set. It uploads media exactly as
        /// SendNewSchedule does, then writes one FILECMD_SET_SCHE record per schedule, each
        /// followed by FILECMD_SAVE_SCHE. It uses the shared control.cmd in the working directory
        /// and sends no date-time record.
        /// </summary>
        public ScheduleSendStatus SendAdditionalSchedule(ScheduleCollection schelist)
        {
            TotalUploadBytes = calculateTotalBytesSchedule(schelist);
            TotalUploadBytesSent = 0;

            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return ScheduleSendStatus.ErrWakeUp;
            }

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return ScheduleSendStatus.ErrWakeUp;
            }
                        
            // First, Upload all the media
            foreach (Schedule sche in schelist.ListSchedule)
            {
                foreach (MediaItem mdi in sche.contents)
                {
                    if (mdi.MediaType != MediaItem.ContentType.Token && mdi.MediaType != MediaItem.ContentType.GPC && File.Exists(mdi.strFilePath))
                    {
                        int nTimes = 0;
                        bool bFinished = false;
                        while (!bFinished && !Cancelled)
                        {
                            bFinished = pSendPlayFile(mdi.strFilePath);
                            nTimes++;
                            if (nTimes > 5)
                            {
                                System.Console.WriteLine("Maximal retry attemped. Send file failed.");
                                Thread.Sleep(1000);
                                transfer.TcpClose();
                                return ScheduleSendStatus.ErrSendFile;
                            }
                        }
                        if (bFinished)
                            TotalUploadBytesSent += new FileInfo(mdi.strFilePath).Length;
                    }
                }
            }

            // Next, Upload the schedule
            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return Cancelled ? ScheduleSendStatus.Cancelled : ScheduleSendStatus.ErrSendSchedule;
            }
            
            if (Cancelled)
            {
                System.Console.WriteLine("Force Canceled");
                transfer.TcpClose();
                return ScheduleSendStatus.Cancelled;
            }
            
            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);

            foreach (Schedule sche in schelist.ListSchedule)
            {
                // Per-schedule record: the code, the remapped day mask, start and end dates, six
                // time bytes, then an int length and the sequence block.
                outparam.Write((byte)FILECMD_SET_SCHE);
                // Remaps the schedule's day mask before sending. The mask is shifted right by one,
                // and bit 0 moves up to bit 6; the & 0x7F drops what moves past bit 6. For
                // example, DaysOfWeek 1 gives 64, and 4 gives 2.
                outparam.Write((byte)(((sche.DaysOfWeek>>1) | (sche.DaysOfWeek << 6)) & 0x7F));
                outparam.Write(GalraNoUtilities.DateTimeToTDateTime(sche.startDateTime.Date));
                outparam.Write(GalraNoUtilities.DateTimeToTDateTime(sche.endDateTime.Date));
                outparam.Write((byte)sche.startDateTime.Hour);
                outparam.Write((byte)sche.startDateTime.Minute);
                outparam.Write((byte)sche.startDateTime.Second);
                outparam.Write((byte)sche.endDateTime.Hour);
                outparam.Write((byte)sche.endDateTime.Minute);
                outparam.Write((byte)sche.endDateTime.Second);

                // The sequence block holds the signature, an int length and the ASCII schedule
                // name, the int item count, then an int length and a payload for each item. File
                // items carry their path text, Token items their raw data, and GPC items are first
                // converted to token-list data.
                ASCIIEncoding encoding = new ASCIIEncoding();
                MemoryStream sequence = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(sequence);
                writer.Write(encoding.GetBytes(SequenceSignature));
                writer.Write(encoding.GetByteCount(sche.scheName));
                writer.Write(encoding.GetBytes(sche.scheName));
                // Every item falls into exactly one branch below and writes one entry, so this
                // count matches the entries written.
                writer.Write(sche.contents.Count);
                foreach (MediaItem mdi in sche.contents)
                {
                    if (mdi.MediaType != MediaItem.ContentType.Token && mdi.MediaType != MediaItem.ContentType.GPC)
                    {
                        writer.Write(encoding.GetByteCount(mdi.strFilePath));
                        writer.Write(encoding.GetBytes(mdi.strFilePath));
                    }
                    else if (mdi.MediaType == MediaItem.ContentType.Token)
                    {
                        writer.Write(mdi.Data.Length);
                        writer.Write(mdi.Data);
                    }
                    else if (mdi.MediaType == MediaItem.ContentType.GPC)
                    {
                        GPCContent gpccontent = new GPCContent();
                        gpccontent.setData(mdi.Data);
                        TokenListContent tkContent = gpccontent.ToTokenListContent();
                        byte[] data = tkContent.getData();
                        writer.Write(data.Length);
                        writer.Write(data);
                    }
                }
                // The block's int length is written before the block bytes, and sequence.Length is
                // cast to int for both.
                outparam.Write((int)sequence.Length);
                outparam.Write(sequence.ToArray(), 0, (int)sequence.Length);
                outparam.Write(Convert.ToByte(FILECMD_SAVE_SCHE));
            }            
            fileout.Seek(0, SeekOrigin.Begin);
            
            TransferModule.CommunicationResult commResult = transfer.sendFilePackages("control.cmd", fileout);                
            fileout.Close();
            transfer.TcpClose();

            if (commResult == TransferModule.CommunicationResult.cSuccess)
                TotalUploadBytesSent += new FileInfo("control.cmd").Length;
            else                
                return ScheduleSendStatus.ErrSendSchedule;

            return ScheduleSendStatus.Success;             
        }

        /// <summary>
        /// A single-schedule record like SendNewSingleFileSchedule, but the payload is the caller's
        /// byte block with an int length, and it ends with FILECMD_SAVE_SCHE. A null buf throws at
        /// buf.Length.
        /// </summary>
        public void SendNewFileSchedule( byte[] buf, DateTime startDateTime, DateTime endDateTime )
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return;
            }

            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);

            outparam.Write((byte)FILECMD_SET_SCHE);
            outparam.Write((byte)127);          // All 7 days of the week
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(startDateTime.Date));
            outparam.Write(GalraNoUtilities.DateTimeToTDateTime(endDateTime.Date));
            outparam.Write((byte)startDateTime.Hour);
            outparam.Write((byte)startDateTime.Minute);
            outparam.Write((byte)startDateTime.Second);
            outparam.Write((byte)endDateTime.Hour);
            outparam.Write((byte)endDateTime.Minute);
            outparam.Write((byte)endDateTime.Second);

            outparam.Write(buf.Length);
            outparam.Write(buf,0,buf.Length);
            outparam.Write(Convert.ToByte(FILECMD_SAVE_SCHE));            

            fileout.Seek(0, SeekOrigin.Begin);
            transfer.sendFilePackages("control.cmd", fileout);
            fileout.Close();
            transfer.TcpClose();
        }


        public void SendAutoBrightness(bool hwMode, byte[] brSchedule)
        {
        }

        public void SendScheduledBrightness(bool hwMode, byte[] brSchedule)
        {
        }

        /// <summary>
        /// Builds a brightness command: code 11, then five 4-byte ints (a fixed value, one of two
        /// fixed values chosen by hwMode, a fixed value, temp, another fixed value), the first 12
        /// bytes of brSchedule and FILECMD_SAVE_SCHE. That is 1 + 20 + 12 + 1 = 34 bytes.
        /// brSchedule needs at least 12 bytes or the write throws ArgumentException, and any later
        /// bytes are ignored.
        /// </summary>
        public void SendManualBrightness(bool hwMode, int temp, byte[] brSchedule)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);
            outparam.Write((byte)FILECMD_SET_BR);
            outparam.Write(1437269761);
            if (hwMode)
                outparam.Write(170);
            else
                outparam.Write(85);

            outparam.Write(35);
            outparam.Write(temp);
            outparam.Write(100);
            outparam.Write(brSchedule, 0, 12);
            outparam.Write(Convert.ToByte(FILECMD_SAVE_SCHE));

            fileout.Seek(0, SeekOrigin.Begin);            
            transfer.sendFilePackages("control.cmd", fileout);            
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// Asks for sign information with code 13, waits for reply 14, and on success sends the
        /// finished command. VgaInfo is copied from the transfer module even when the request
        /// fails.
        /// </summary>
        public void SendReceiveSignInfo()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                
            }

            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            outparam.Write((byte)FILECMD_GET_SIGN_INFO);
            memcmd.Seek(0, SeekOrigin.Begin);

            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, (byte)(FILECMD_GET_SIGN_INFO + 1));
            memcmd.Close();
            if( ret == TransferModule.CommunicationResult.cSuccess )
                transfer.sendCommandFinishedCommand();            
            VgaInfo = transfer.VgaInfo;
            transfer.TcpClose();
        }

        /// <summary>
        /// Plays a caller-supplied block at once: code 5 (FILECMD_HOTKEY), an int length, the data
        /// and an int play count. It gives up quietly if connecting or waking fails, and the result
        /// of the send is not used.
        /// </summary>
        public void SendQuickMedia(byte[] data, int playcount)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            if (!pWakeUpController())
            {
                transfer.TcpClose();
                return;
            }            
            
            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);
            outparam.Write((byte)FILECMD_HOTKEY);
            ASCIIEncoding encoding = new ASCIIEncoding();
            outparam.Write(data.Length);
            outparam.Write(data);
            outparam.Write(playcount);
            
            fileout.Seek(0, SeekOrigin.Begin);
            if (transfer.sendFilePackages("control.cmd", fileout) == TransferModule.CommunicationResult.cSuccess)
            {
            }
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// File form: if the local file exists, it is first brought in step through pSendPlayFile,
        /// given one second, and the controller is woken again. The hotkey command then carries the
        /// file path text in place of data and goes out whatever the sync returned.
        /// </summary>
        public void SendQuickMedia(string FileName, int playcount)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            if (!pWakeUpController())
            {
                transfer.TcpClose();
                return;
            }

            if (File.Exists(FileName))
            {
                pSendPlayFile(FileName);
                System.Threading.Thread.Sleep(1000);
                if (!pWakeUpController())
                {
                    transfer.TcpClose();
                    return;
                }
            }

            FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(fileout);
            outparam.Write((byte)FILECMD_HOTKEY);
            ASCIIEncoding encoding = new ASCIIEncoding();
            outparam.Write(encoding.GetByteCount(FileName));
            outparam.Write(encoding.GetBytes(FileName));
            outparam.Write(playcount);

            fileout.Seek(0, SeekOrigin.Begin);
            if (transfer.sendFilePackages("control.cmd", fileout) == TransferModule.CommunicationResult.cSuccess)
            {
            }
            fileout.Close();
            transfer.TcpClose();
        }

        /// <summary>
        /// Sends a bare code 9 and waits for reply 10, then sends an ACK and copies the reply into
        /// VgaInfo. The same code carries a file name in pSendExecuteFileCommand; here it has no
        /// payload.
        /// </summary>
        public void SendReceivePlayInfo()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                
            }
            
            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            outparam.Write((byte)FILECMD_EXECUTE_APP);
            memcmd.Seek(0, SeekOrigin.Begin);

            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, (byte)(FILECMD_EXECUTE_APP + 1));
            memcmd.Close();
            transfer.sendACKPackage();
            VgaInfo = transfer.VgaInfo;
            transfer.TcpClose();
        }

        /// <summary>
        /// Writes code 9, an int byte count and the ASCII file name to control.cmd and sends it on
        /// the current connection, which must already be connected and woken. The using blocks
        /// close the writer and the file on both returns.
        /// </summary>
        private bool pSendExecuteFileCommand(string filename)
        {
            using (FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                fileout.SetLength(0);
                using (BinaryWriter outparam = new BinaryWriter(fileout))
                {
                    outparam.Write((byte)FILECMD_EXECUTE_APP);
                    System.Text.Encoding encoding = new System.Text.ASCIIEncoding();

                    byte[] buf = encoding.GetBytes(filename);
                    outparam.Write(buf.Length);
                    outparam.Write(buf, 0, buf.Length);
                    // Pushes the written bytes into the file before rewinding, so the send sees
                    // all of them.
                    outparam.Flush();
                    fileout.Seek(0, SeekOrigin.Begin);
                    if (transfer.sendFilePackages("control.cmd", fileout) == TransferModule.CommunicationResult.cSuccess)
                        return true;
                    else
                        return false;
                }
            }            
        }

        /// <summary>
        /// A one-byte command, code 10 (FILECMD_REQUEST_REG), sent as control.cmd on the current
        /// connection; returns whether that send succeeded.
        /// </summary>
        private bool pSendUpdateRegistryCommand()
        {
            using (FileStream fileout = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                fileout.SetLength(0);
                using (BinaryWriter outparam = new BinaryWriter(fileout))
                {
                    fileout.WriteByte(Convert.ToByte(FILECMD_REQUEST_REG));
                    fileout.Seek(0, SeekOrigin.Begin);
                    if (transfer.sendFilePackages("control.cmd", fileout) == TransferModule.CommunicationResult.cSuccess)
                        return true;
                    else
                        return false;
                }
            }            
        }
        /// <summary>
        /// Sends byte 18, the code's length in one byte and its ASCII bytes, then waits for reply
        /// 19. A code over 255 bytes wraps the length byte. Returns true only on success, and
        /// VgaInfo is copied after the connection is closed.
        /// </summary>
        public bool SendSoftwareActivationCommand(string code)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
                return false;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return false;
            }

            MemoryStream outstream = new MemoryStream();
            outstream.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(outstream);
            outparam.Write((byte)(FILECMD_SET_PASSWORD + 4));

            Encoding encoding = new ASCIIEncoding();
            byte[] buf = encoding.GetBytes(code);
            outparam.Write((byte)buf.Length);
            outparam.Write(buf, 0, buf.Length);
            
            outstream.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(outstream, (byte)(FILECMD_SET_PASSWORD + 5));
            outstream.Close();
            transfer.TcpClose();
            VgaInfo = transfer.VgaInfo;
            if (ret == TransferModule.CommunicationResult.cSuccess)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Send Patch files and request update
        /// </summary>
        /// <remarks>
        /// Return Value : 0 - Success, -1 - Invalid File List, -2 - Unable to wakeup controller, 
        /// -3 - Unable to get sign info, -4 - Unable to wakeup controller during upload,
        /// -6 - Controller version is newer than the patch, -7 - Operation failed
        /// </remarks>
        public int SendSignEndUpdate(List<string> FileList, string FileToExecute, Version patchVersion)
        {
            // Checks the list, connects, wakes the controller and reads sign info (code 13, reply
            // 14). It then compares versions, uploads each file and finally asks the controller to
            // run FileToExecute. If the sign-info request fails, the version block is skipped and
            // -7 is returned.
            bool bBreak = false;

            if (FileList == null || FileList.Count <= 0)
                return -1;      //Invalid file list

            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
                return -2;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return -2;
            }

            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            outparam.Write((byte)FILECMD_GET_SIGN_INFO);
            memcmd.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, (byte)(FILECMD_GET_SIGN_INFO + 1));
            memcmd.Close();
            if (ret == TransferModule.CommunicationResult.cSuccess)
            {
                VgaInfo = transfer.VgaInfo;
                transfer.sendCommandFinishedCommand();
                // Keeps processing window messages during a wait of about one second, 100 rounds
                // of 10 ms, after the finished command.
                for (int i = 0; i < 100; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                Version localVersion = new Version(System.Windows.Forms.Application.ProductVersion);
                if (VgaInfo == null)
                {
                    System.Console.WriteLine("Unable to Get SignEnd info");
                    transfer.TcpClose();
                    return -3;
                }

                double remoteValue = ((VgaInfo.SoftSigninfo.versionMajor * 100 + VgaInfo.SoftSigninfo.versionMinor) * 100 + VgaInfo.SoftSigninfo.versionRelease) * 10000 + VgaInfo.SoftSigninfo.versionBuild;
                double localValue = ((patchVersion.Major * 100 + patchVersion.Minor) * 100 + patchVersion.Build) * 10000 + patchVersion.Revision;

                
                // Goes ahead only when the controller's version is not newer than the patch; equal
                // versions are accepted.
                if (remoteValue <= localValue)
                {
                    bool bOperationSuccess = true;

                    // The total is 50 plus each file's size. FileInfo.Length throws for a missing
                    // file here, before any upload starts.
                    double totalFileBytes = 50;

                    foreach (string filename in FileList)
                    {
                        FileInfo fi = new FileInfo(filename);
                        totalFileBytes += fi.Length;
                        TotalUploadBytes = totalFileBytes;
                    }

                    // Each file gets its own wake-up first, and a failed wake-up returns -4 even
                    // after earlier files have gone out.
                    foreach (string filename in FileList)
                    {
                        if (!pWakeUpController())
                        {
                            System.Console.WriteLine("Unable to Wakeup Controller");
                            transfer.TcpClose();
                            return -4;
                        }

                        string tempFileName = filename;

                        // Up to five attempts per file. Any result but success triggers a retry,
                        // and the last attempt decides.
                        for (int n = 0; n < 5; n++)
                        {
                            bOperationSuccess = pSendFile(tempFileName) == TransferModule.CommunicationResult.cSuccess;
                            if (!bOperationSuccess)
                            {
                                //Communication failed
                            }
                            else
                            {
                                //Send File Success
                                break;
                            }
                        }

                        // Stops at the first file that failed all five attempts. bOperationSuccess
                        // stays false, so the execute command is skipped and -7 is returned.
                        if (!bOperationSuccess)
                        {
                            //Send only files successful
                            break;
                        }

                        FileInfo fi = new FileInfo(tempFileName);
                        TotalUploadBytesSent += fi.Length;
                    }

                    // Only the send of the execute command is checked; nothing waits for it to
                    // run.
                    if (bOperationSuccess)
                    {
                        if (pSendExecuteFileCommand(FileToExecute))
                            bBreak = true;
                    }
                }
                else if (remoteValue > localValue)
                {
                    //Not allowed (remote value must be eq or less than local)
                    transfer.TcpClose();
                    return -6;
                }
            }

            transfer.TcpClose();
            if (bBreak)
                return 0;       //Success, waiting for sign reboot
            else
                return -7;      //Operation failed
        }

        /// <summary>
        /// Request Registry Info to the sign controller
        /// </summary>
        /// <remarks>
        /// Returns true if the request was sent to the controller.
        /// </remarks>
        public bool SendUpdateRegistryCommand()
        {
            // Connects, wakes the controller, sends the one-byte request through
            // pSendUpdateRegistryCommand and closes; no reply is read.
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
                return false;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return false;
            }
                        
            if (!pSendUpdateRegistryCommand())
            {
                System.Console.WriteLine("Unable to Send Registration Request Controller");
                transfer.TcpClose();
                return false;
            }

            transfer.TcpClose();

            return true;
        }

        /// <summary>
        /// Request for file gpcExchange to execute
        /// </summary>
        public bool sendExecuteFileCommand(string filename)
        {
            // The same sequence, with pSendExecuteFileCommand carrying the file name.
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) {
                return false;
            }

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return false;
            }

            if (!pSendExecuteFileCommand(filename))
            {
                System.Console.WriteLine("Unable to Send Registration Request Controller");
                transfer.TcpClose();
                return false;
            }

            transfer.TcpClose();

            return true;
        }

        /// <summary>
        /// Code 20 with reply 21. The finished command follows only a success, and VgaInfo is
        /// copied either way.
        /// </summary>
        public void SendReceiveTemperatureInfo()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return;
            }

            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            const byte CMD_READ_TEMPERATURE = 20;
            outparam.Write((byte)CMD_READ_TEMPERATURE);
            memcmd.Seek(0, SeekOrigin.Begin);

            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, CMD_READ_TEMPERATURE + 1);
            memcmd.Close();
            if (ret == TransferModule.CommunicationResult.cSuccess)
                transfer.sendCommandFinishedCommand();            
            VgaInfo = transfer.VgaInfo;
            transfer.TcpClose();
        }

        /// <summary>
        /// Code 44, then onoff as one byte (BinaryWriter writes a bool as 0 or 1), then the trigger
        /// temperature and minimum brightness as ints, 10 bytes in all. It waits for reply 254
        /// rather than the code plus one, and returns true and sends the finished command only on
        /// success.
        /// </summary>
        public bool SendSetTemperatureProtection(bool onoff, int triggertemperature, int minbr)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return false;
            }

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return false;
            }

            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            //For CMD_SET_TEMPPROT = 44
            const byte CMD_SET_TEMPPROT = 44;
            outparam.Write((byte)CMD_SET_TEMPPROT);
            outparam.Write(onoff);
            outparam.Write(triggertemperature);
            outparam.Write(minbr);
            memcmd.Seek(0, SeekOrigin.Begin);

            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, 254);
            memcmd.Close();
            if (ret == TransferModule.CommunicationResult.cSuccess)
                transfer.sendCommandFinishedCommand();
            else
            {
                VgaInfo = transfer.VgaInfo;
                transfer.TcpClose();
                return false;
            }
            VgaInfo = transfer.VgaInfo;
            transfer.TcpClose();
            return true;
        }

        /// <summary>
        /// Code 22 followed by the offset as an 8-byte IEEE double; the call waits for reply 21.
        /// </summary>
        public void SendSetTemperatureOffset(double offset)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) return;

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return;
            }

            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            const byte CMD_SET_OFFSET = 22;
            outparam.Write((byte)CMD_SET_OFFSET);
            outparam.Write(offset);
            memcmd.Seek(0, SeekOrigin.Begin);

            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, CMD_SET_OFFSET - 1);
            memcmd.Close();
            if (ret == TransferModule.CommunicationResult.cSuccess)
                transfer.sendCommandFinishedCommand();            
            VgaInfo = transfer.VgaInfo;
            transfer.TcpClose();
        }

        /// <summary>
        /// Downloads a remote file into destpath chunk by chunk over the current connection, which
        /// the caller must have opened and woken. An existing destination file is deleted first; if
        /// that fails, the error is logged and false is returned. Chunks arrive in
        /// transfer.VgaInfo.ReceivedBuf and are appended in order. Returns true only once at least
        /// filesize bytes have arrived, and on failure the partial file remains.
        /// </summary>
        public bool pReceiveFile(string filepath, string destpath, int filesize)
        {
            try
            {
                if (File.Exists(destpath))
                {
                    File.Delete(destpath);
                }
            }
            catch (Exception exp)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(exp.Message, GalraNo.EventLog.EventLogItem.LogType.Error, exp.StackTrace, exp.Source));
                Console.WriteLine("Cannot remove file");
                return false;
            }

            FileStream fileout = new FileStream(destpath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fileout.SetLength(0);

            MemoryStream memcmd = new MemoryStream();
            memcmd.SetLength(0);
            BinaryWriter outparam = new BinaryWriter(memcmd);
            int startpos = 0;
            ASCIIEncoding encoding = new ASCIIEncoding();
            int nRetry = 0;
            // Each request (code 28, reply 29) asks for data from startpos onward. The loop runs
            // until the offset reaches filesize. A success with data resets the retry count, so
            // five failures (or empty chunks) in a row are needed to give up.
            while (startpos < filesize && nRetry < 5)
            {
                // On a MemoryStream, SetLength(0) also pulls the position back to zero, so each
                // request is built afresh with the current startpos.
                memcmd.SetLength(0);
                outparam.Write((byte)28);
                byte[] buf = encoding.GetBytes(filepath);
                outparam.Write(buf.Length);
                outparam.Write(buf, 0, buf.Length);

                outparam.Write(startpos);
                memcmd.Seek(0, SeekOrigin.Begin);

                // Request code 28 expects reply 29. A success counts only if it also brought a
                // non-empty buffer.
                TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memcmd, 29);
                if (ret == TransferModule.CommunicationResult.cSuccess && transfer.VgaInfo.ReceivedBuf != null && transfer.VgaInfo.ReceivedBuf.Length > 0)
                {
                    nRetry = 0;
                    {
                        fileout.Write(transfer.VgaInfo.ReceivedBuf, 0, transfer.VgaInfo.ReceivedBuf.Length);
                        // startpos advances by the bytes actually received: chunks of 1024, 1024
                        // and 500 bytes complete a 2548-byte file in three requests.
                        startpos += transfer.VgaInfo.ReceivedBuf.Length;
                        TotalDownloadBytesReceived += transfer.VgaInfo.ReceivedBuf.Length;
                    }
                }
                else
                {
                    nRetry++;
                }
                
                // A 300 ms pause follows every request, whether it succeeded or not.
                Thread.Sleep(300);
            }
            memcmd.Close();
            fileout.Close();

            VgaInfo = transfer.VgaInfo;

            if (nRetry > 0 || startpos < filesize)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fetches the controller's "/CURRSCHE" file. It connects, wakes the controller, reads the
        /// file size through pSendQueryFileInfo, sets TotalDownloadBytes, then downloads the file
        /// into destPath with pReceiveFile. A size of zero or less counts as failure, and the
        /// connection is closed on every path.
        /// </summary>
        public bool SendReceiveCurrentSchedule(string destPath)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) {
                return false;
            }

            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return false;
            }

            if (Cancelled)
            {
                System.Console.WriteLine("Force Cancelled");
                transfer.TcpClose();
                return false;
            }

            if (pSendQueryFileInfo("/CURRSCHE") != TransferModule.CommunicationResult.cSuccess)
            {
                System.Console.WriteLine("Can not find schedule file.");
                transfer.TcpClose();
                return false;
            }

            DateTime sigindt = GalraNoUtilities.DosDateTimeToDateTime(VgaInfo.FileDate);

            int fsize = VgaInfo.FileSize;
            if (fsize <= 0)
            {
                System.Console.WriteLine("Empty Schedule file.");
                transfer.TcpClose();
                return false;
            }

            TotalDownloadBytes = fsize;

            if (!pReceiveFile("/CURRSCHE", destPath, fsize))
            {
                transfer.TcpClose();
                return false;
            }

            transfer.TcpClose();
            return true;
        }

        /// <summary>
        /// Sends a 10-entry dimmer table: code 15, a length byte of 30, then ten 2-byte ushort
        /// thresholds (20 bytes) and ten level bytes, which together make the 30. Arrays of any
        /// other length are refused before connecting. Returns whether the send succeeded; no reply
        /// is awaited.
        /// </summary>
        public bool sendDimmerThresholdTable(ushort[] threshold, byte[] level)
        {
            if (threshold.Length != 10)
                return false;
            if (level.Length != 10)
                return false;
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect()) {
                return false;
            }
            if (!pWakeUpController())
            {
                System.Console.WriteLine("Unable to Wakeup Controller");
                transfer.TcpClose();
                return false;
            }

            TransferModule.CommunicationResult ret;

            using (MemoryStream memout = new MemoryStream())
            {
                memout.SetLength(0);
                BinaryWriter outparam = new BinaryWriter(memout);
                outparam.Write((byte)(FILECMD_REQUEST_REG + 5));
                byte llength = 30;
                outparam.Write(llength);
                for (int i = 0; i < 10; i++)
                    outparam.Write(threshold[i]);
                outparam.Write(level, 0, 10);
                memout.Seek(0, SeekOrigin.Begin);

                ret = transfer.sendMultiPackages(memout);

            }
            transfer.TcpClose();
            if (ret == TransferModule.CommunicationResult.cSuccess)
                return true;
            return false;
        }

        /// <summary>
        /// Sends all variables in one command: code 17, a short count, then for each variable its
        /// ID, a short byte count and its ASCII text. Null texts are replaced with "" on the
        /// caller's own items. The ID is written with whichever BinaryWriter overload its type
        /// selects.
        /// </summary>
        public void SendVaraibles(List<VariableItem> vars)
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return;
            }

            MemoryStream memout = new MemoryStream();
            BinaryWriter outparam = new BinaryWriter(memout);
            outparam.Write((byte)FILECMD_SET_VARIABLES);
            outparam.Write((short)vars.Count);
            for (int i = 0; i < vars.Count; i++)
            {
                outparam.Write(vars[i].ID);
                ASCIIEncoding encoding = new ASCIIEncoding();
                if (vars[i].Text == null)
                {
                    vars[i].Text = "";
                }
                outparam.Write((short)encoding.GetByteCount(vars[i].Text));
                outparam.Write(encoding.GetBytes(vars[i].Text));
            }
            memout.Seek(0, SeekOrigin.Begin);
            transfer.sendMultiPackages(memout);
            transfer.TcpClose();
        }

        /// <summary>
        /// Requests variables 1 to 512: code 16, a short count of 512, then the 512 ids as shorts,
        /// 1 + 2 + 1024 = 1027 bytes. Waits for reply 17 and copies the reply into VgaInfo, with no
        /// wake-up sent first.
        /// </summary>
        public bool ReceiveSignVariables()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return false;
            }

            MemoryStream memout = new MemoryStream();
            BinaryWriter outparam = new BinaryWriter(memout);
            outparam.Write((byte)(FILECMD_SET_VARIABLES - 1));
            outparam.Write((short)512);
            for (int i = 0; i < 512; i++)
            {
                outparam.Write((short)(i + 1));
            }
            memout.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memout, (byte)FILECMD_SET_VARIABLES);
            transfer.TcpClose();
            VgaInfo = transfer.VgaInfo;
            if (ret == TransferModule.CommunicationResult.cSuccess)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Code 42 with reply 43, without a wake-up. The reply is copied into VgaInfo, and true is
        /// returned on success.
        /// </summary>
        public bool SendGetTemperatureProtectionInfo()
        {
            transfer = new TransferModule(myStatus);
            transfer.hostName = hostName;
            transfer.port = hostPort;
            if (!transfer.TcpConnect())
            {
                return false;
            }

            MemoryStream memout = new MemoryStream();
            BinaryWriter outparam = new BinaryWriter(memout);
            outparam.Write((byte)42);
            memout.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = transfer.sendMultiPackagesWaitForAns(memout, 43);
            transfer.TcpClose();
            VgaInfo = transfer.VgaInfo;
            if (ret == TransferModule.CommunicationResult.cSuccess)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returned by SendNewSchedule and SendAdditionalSchedule to tell at which step the send
        /// stopped.
        /// </summary>
        public enum ScheduleSendStatus
        {
            Success,
            Cancelled,
            ErrWakeUp,
            ErrQueryFileInfo,
            ErrSendFile,
            ErrSendSchedule
        }
    }
}
