/*
 * Frames outgoing data into packages for the VGA side and decodes framed packages coming back.
 * Each package is five SYNC bytes, then SOH, a little-endian 16-bit body length and its bitwise
 * complement, a 32-bit package number, the body, and a CRC-16 CCITT of the body. The construct
 * methods build one package at a time into a shared transmit buffer and return a copy of it.
 * processRxBuffer runs a resumable state machine over incoming bytes. Number -2 queues the body as
 * a command, numbers from 0 upward are appended in order to a temporary file, and -1 makes
 * recordMultiPackageCommand parse that file as tagged records, with reply signals queued for
 * getRXCMDCount and getRXCMD.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.IO;
using System.Security.Cryptography;
using GalraNo.Utilities;
using Crc16Ccitt=GalraNo.Utilities.Crc16Ccitt;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// One instance holds both transmit and receive state in fields, so decoder progress, the
    /// sequence counter and the temp file belong to that instance, and every construct call
    /// overwrites the same transmit buffer.
    /// </summary>
    public class ClientPackageMgr : IDisposable
    {
        #region CMD codes
        /// <summary>
        /// Five of these open every package; the decoder needs five in a row before it looks for
        /// SOH.
        /// </summary>
        public static byte SYNC = 0x06;
        /// <summary>
        /// Follows the SYNC run; extra SYNC bytes before it are skipped because the decoder stays
        /// in its SOH phase until this byte arrives.
        /// </summary>
        public static byte SOH = 0x01;
        public static byte ACK = 0xfe;

        public static byte CMD_S_ResendPackage = 0x04;
        public static byte CMD_S_WakeUp = 0x06;
        public static byte CMD_S_SetSystemTime = 0x08;
        public static byte CMD_S_SetPassword = 0x13;
        public static byte CMD_S_ReturnPassword = 0x14;
        public static byte CMD_S_ShowMessage = 0x15;
        public static byte CMD_S_AccessLevel = 0x16;
        public static byte CMD_S_ForceCancel = 0x17;
        public static byte CMD_S_ACK = 0xfe;
        public static byte CMD_S_ACK1 = 0xfb;

        /// <summary>
        /// Tag bytes in file-transfer bodies; recordMultiPackageCommand matches 0x01, 0x02, 0x03,
        /// 0x0a, 0x0c, 0x0e and 0x11 from this list as literal values.
        /// </summary>
        public static byte CMD_M_CreateFile = 0x01;
        public static byte CMD_M_WriteFile = 0x02;
        public static byte CMD_M_CloseFile = 0x03;
        public static byte CMD_M_ResendAllPkg = 0x05;
        public static byte CMD_M_ReturnPlayInfo = 0x09;
        public static byte CMD_M_ReceivePlayInfo = 0x0a;
        public static byte CMD_M_ReturnFileInfo = 0x0b;
        public static byte CMD_M_ReceiveFileInfo = 0x0c;
        public static byte CMD_M_ReturnSignInfo = 0x0d;
        public static byte CMD_M_ReceiveSignInfo = 0x0e;
        public static byte CMD_M_ReceiveDimmerThresholds = 0x0f;
        public static byte CMD_M_ReturnSignVariables = 0x10;
        public static byte CMD_M_ReceiveSignVariables = 0x11;
        public static byte CMD_M_ReceiveCMDFinished = 0xff;
        #endregion

        #region member properties, vars
        /// <summary>
        /// Largest body per outgoing package and the chunk size for multi-package and file
        /// transfers. The decoder's buffer is a separate 32768-byte array, so raising this value
        /// makes the receiver reject packages longer than that.
        /// </summary>
        public static int MAX_PACKAGE_SIZE = 32768;
        public static int COM_MAX_PACKAGE_SIZE = 512; 

        BinaryWriter m_binWriter = null;
        BinaryReader m_binReader = null;
        /// <summary>
        /// Holds the body of the package being decoded; it is rewritten from offset 0 for each
        /// package and never truncated, so only its first curDecodePackageLen bytes are current.
        /// </summary>
        MemoryStream m_rxBuffer = null;
        /// <summary>
        /// Reused for every outgoing package; constructPackageTail trims it to the bytes just
        /// written.
        /// </summary>
        MemoryStream m_txBuffer = null;
        /// <summary>
        /// Exclusive temporary file that collects numbered packages until package -1 arrives.
        /// </summary>
        FileStream m_rxFileBuffer = null;
        /// <summary>
        /// Queue of received -2 bodies and one-byte reply signals, drained by getRXCMD.
        /// </summary>
        List<byte[]> m_listRxCMDList = null;

        VgaSignInfo m_vgaInfo;
        public VgaSignInfo VgaInfo
        {
            get { return m_vgaInfo; }
            set { m_vgaInfo = value; }
        }
        public int getRXCMDCount()
        {
            return m_listRxCMDList.Count;
        }
        /// <summary>
        /// Removes the entry as it returns it, so reading index 0 repeatedly drains the queue in
        /// arrival order; an index outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        public byte[] getRXCMD(int index)
        {
            byte[] pItem = m_listRxCMDList[index];
            m_listRxCMDList.RemoveAt(index);
            return pItem;
        }
        #endregion

        /// <summary>
        /// Opens the temp file during construction, so this throws if the template directory is
        /// missing or not writable.
        /// </summary>
        public ClientPackageMgr()
        {
            initTxPackage();
            m_rxBuffer = new MemoryStream();
            m_txBuffer = new MemoryStream();
            m_binWriter = new BinaryWriter(m_txBuffer);
            m_binReader = new BinaryReader(m_rxBuffer);
            VgaInfo = new VgaSignInfo();
            m_listRxCMDList = new List<byte[]>();
            m_rxFileBuffer = LocateTmpFile();
        }

        /// <summary>
        /// Tries SendBuffer&lt;n&gt;.buf names in the template directory, starting from a random n
        /// in 0..999 seeded from the time of day. An existing file is deleted first; if that delete
        /// fails, a fresh random n is drawn instead of moving to n+1. The loop ends only when a
        /// file opens or an access or missing-directory error is rethrown.
        /// </summary>
        public FileStream LocateTmpFile()
        {
            FileStream mFileStream = null;
            System.Random seedRand = new Random((int)System.DateTime.Now.TimeOfDay.TotalMilliseconds);
            int ixInt = seedRand.Next(0, 1000);
            bool success = false;
            while (!success)
            {
                try
                {
                    if (File.Exists(GalraNoSettings.TemplateDirectory + "SendBuffer" + ixInt.ToString() + ".buf"))
                    {
                        try { File.Delete(GalraNoSettings.TemplateDirectory + "SendBuffer" + ixInt.ToString() + ".buf"); }
                        catch (Exception e)
                        {
                            System.Console.WriteLine(e.Message);
                            success = false;
                            ixInt = seedRand.Next(0, 1000);
                            continue;
                        }
                    }
                    // FileShare.None keeps the buffer exclusive to this instance. If the open
                    // throws, the next index is tried, unless the folder is missing or not writable.
                    mFileStream = new FileStream(GalraNoSettings.TemplateDirectory + "SendBuffer" + ixInt.ToString() + ".buf", FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                    if (mFileStream != null)
                        success = true;
                }
                catch (Exception e)
                {
                    if (e is UnauthorizedAccessException || e is DirectoryNotFoundException) throw;
                    System.Console.WriteLine(e.Message);
                    success = false;
                }
                ixInt++;
            }
            return mFileStream;
        }

        /// <summary>
        /// Returns 1 when the array is queued and -1 for null; the list stores the array reference
        /// passed in.
        /// </summary>
        public int recordReceivedPackageCommand(byte[] item)
        {
            if (item != null)
            {
                m_listRxCMDList.Add(item);
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Parses the temp file from its start as tagged records: 0x01 is a one-byte name length,
        /// the name's characters and a 4-byte time; 0x02 is a 4-byte size followed by that many
        /// data bytes; 0x03 closes the written file. Reply tags hand the rest of the stream to
        /// VgaInfo. Always returns -1.
        /// </summary>
        public int recordMultiPackageCommand(FileStream fstream)
        {
            string fileName = "";
            int fileAccessTime = 0;
            int packageNum = 0;
            int packageSize = 0;
            FileStream WriteFStream = null;

            if (fstream != null)
            {
                // Rewinds because the decoder leaves the position at the end after appending.
                fstream.Seek(0, SeekOrigin.Begin);
                BinaryReader mBinReader = new BinaryReader(fstream);

                // One array instance is reused for the signal; since every reply tag ends the
                // loop, at most one signal is queued per call.
                byte[] signal = new byte[1];
                bool breaked = false;
                while ((fstream.Length > fstream.Position)&&!breaked)
                {
                    byte temp = mBinReader.ReadByte();

                    // A reply record ends the parse; the file records (create, write) and bytes
                    // that match no tag reset this flag and parsing goes on.
                    breaked = true;
                    switch (temp)
                    {
                        case 0x01:
                            packageNum = (int)mBinReader.ReadByte();
                            // The length byte counts characters, decoded with BinaryReader's
                            // default UTF-8, which matches how createFilePackageByNum writes the
                            // name.
                            fileName = new System.String(mBinReader.ReadChars(packageNum));
                            fileAccessTime = mBinReader.ReadInt32();
                            breaked = false;
                            break;
                        case 0x02:
                            // Without an earlier create record, the size and data are left unread,
                            // so those bytes are scanned as tags.
                            if (fileName.Length > 0)
                            {
                                packageSize = mBinReader.ReadInt32();
                                byte[] fileData = mBinReader.ReadBytes(packageSize);
                                // Names with invalid file-name characters, including directory
                                // separators, are not written. A plain name opens relative to the
                                // process's current directory, and SetLength(0) replaces any
                                // existing contents.
                                if (IsPlainFileName(fileName))
                                {
                                    WriteFStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
                                    WriteFStream.SetLength(0);
                                    WriteFStream.Write(fileData, 0, packageSize);
                                }
                            }
                            breaked = false;
                            break;
                        case 0x03:
                            // Because breaked stays true, this tag also ends the parse.
                            if (WriteFStream != null)
                                WriteFStream.Close();
                            break;
                        case 0x0a:
                            // The VgaInfo reader gets the stream positioned just past the tag byte
                            // and reads its own payload from there.
                            VgaInfo.ReceivePlayInfo(fstream);
                            signal[0] = 0x0a;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x0c:
                            VgaInfo.receiveFileInfo(fstream);
                            signal[0] = 0x0c;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x0e:
                            VgaInfo.receiveSignInfo(fstream);
                            signal[0] = 0x0e;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x11:
                            VgaInfo.receiveVariables(fstream);
                            signal[0] = 0x11;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x13:
                            VgaInfo.receiveActivationInfo(fstream);
                            signal[0] = 0x13;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x15:
                            VgaInfo.receiveTemperatureInfo(fstream);
                            signal[0] = 0x15;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x1d:
                            VgaInfo.receiveFileBuffer(fstream);
                            signal[0] = 0x1d;
                            recordReceivedPackageCommand(signal);
                            break;
                        case 0x2b:
                            VgaInfo.receiveTemperatureProtection(fstream);
                            signal[0] = 0x2b;
                            recordReceivedPackageCommand(signal);
                            break;
                        default:
                            breaked = false;
                            break;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Rejects names containing any character from Path.GetInvalidFileNameChars, which includes
        /// the directory separators, and the two directory aliases.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;
            return name != "." && name != "..";
        }

        #region Dispose and Destructor

        //Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool disposed = false;
        
        /// <summary>
        /// Releases only the temp file stream; calls after the first do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    m_rxFileBuffer.Dispose();
                }
                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Decoder phases in wire order.
        /// </summary>
        private enum DecodePackageSteps
        {
            dSYNC = 0, dSOH, dPKGLEN, dPKGNUM, dBODY, dCRC, dFINISH
        }
        int m_intPackageIndex = 0;
        /// <summary>
        /// Counts bytes already consumed within the current phase, so a phase cut short by the end
        /// of input resumes on the next call.
        /// </summary>
        private int curDecodePackageSubStep = 0;
        private DecodePackageSteps curDeocdePackageStep = DecodePackageSteps.dSYNC;
        private int curDecodePackageLen = 0;
        private int curDecodePackageNum = 0;
        /// <summary>
        /// Number of the next package to append to the temp file; package 0 resets it.
        /// </summary>
        private int expectedPackageNum = 0;
        private UInt16 curDecodePackageCRC = 0;
        /// <summary>
        /// Scratch buffer for header and CRC bytes and body chunks; its 32768-byte length is also
        /// the largest body length the decoder accepts.
        /// </summary>
        byte[] curDecodePackageBufArray = new byte[32768];

        /// <summary>
        /// Consumes all available bytes from mbuf and advances the state kept in fields, so a
        /// package may arrive over several calls. If input runs out mid-package, it returns the
        /// phase: 0 in SYNC, 1 in SOH, 2 in length or number, 4 in body, 5 in CRC. It returns 0
        /// when the stream drains at a phase boundary.
        /// </summary>
        public int processRxBuffer(Stream mbuf)
        {
            int c = 0;
            while (mbuf.Position < mbuf.Length)
            {
                switch (curDeocdePackageStep)
                {
                    case DecodePackageSteps.dSYNC:
                        // Any non-SYNC byte restarts the count, so in 06 06 01 06 06 06 06 06 the
                        // decoder locks on only at the last byte.
                        while (curDecodePackageSubStep < 5)
                        {
                            c = mbuf.ReadByte();
                            if (c == -1)
                                return 0;
                            if (c == ClientPackageMgr.SYNC)
                                curDecodePackageSubStep++;
                            else
                            {
                                curDecodePackageSubStep = 0;
                                curDeocdePackageStep = DecodePackageSteps.dSYNC;
                            }
                        }
                        if (curDecodePackageSubStep == 5)
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep++;
                        }
                        break;
                    case DecodePackageSteps.dSOH:
                        c = mbuf.ReadByte();
                        if (c == -1)
                            return 1;
                        // Any byte other than SOH keeps the decoder in this phase, which skips
                        // extra SYNC bytes.
                        if (c == ClientPackageMgr.SOH)
                            curDecodePackageSubStep = 1;
                        else
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep = DecodePackageSteps.dSOH;
                        }

                        if (curDecodePackageSubStep == 1)
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep++;
                        }
                        break;
                    case DecodePackageSteps.dPKGLEN:
                        while (curDecodePackageSubStep < 4)
                        {
                            if (curDecodePackageSubStep == 0)
                                curDecodePackageLen = 0;

                            c = mbuf.ReadByte();
                            if (c == -1)
                                return 2;
                            curDecodePackageBufArray[curDecodePackageSubStep] = (byte)c;
                            curDecodePackageSubStep++;
                        }
                        // Length and complement must sum to 0xFFFF in 16 bits: length 0x0010 with
                        // 0xFFEF passes, while a corrupted field fails. A failed check or a length
                        // above 32768 drops back to SYNC without rescanning the bytes already
                        // consumed.
                        curDecodePackageLen = BitConverter.ToUInt16(curDecodePackageBufArray,0);
                        UInt16 tv = (UInt16)(BitConverter.ToUInt16(curDecodePackageBufArray,0)+BitConverter.ToUInt16(curDecodePackageBufArray,2));
                        if (curDecodePackageLen < 0 ||
                            curDecodePackageLen > curDecodePackageBufArray.Length ||
                            tv != UInt16.MaxValue)
                        {
                            curDecodePackageLen = 0;
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep = DecodePackageSteps.dSYNC;
                        }
                        else
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep++;
                        }
                        break;
                    case DecodePackageSteps.dPKGNUM:
                        while (curDecodePackageSubStep < 4)
                        {
                            if (curDecodePackageSubStep == 0)
                                curDecodePackageNum = 0;
                            c = mbuf.ReadByte();
                            if (c == -1)
                                return 2;
                            curDecodePackageBufArray[curDecodePackageSubStep] = (byte)c;
                            curDecodePackageSubStep++;
                        }
                        curDecodePackageNum = BitConverter.ToInt32(curDecodePackageBufArray,0);
                        curDecodePackageSubStep = 0;
                        curDeocdePackageStep++;
                        break;
                    case DecodePackageSteps.dBODY:
                        // Writes at the offset already filled, so a body split across calls lands
                        // contiguously. The read asks only for the remaining bytes, which fit the
                        // scratch buffer because of the length check. A zero-length body goes
                        // straight to CRC.
                        m_rxBuffer.Seek(curDecodePackageSubStep, SeekOrigin.Begin);
                        {
                            int readLength = mbuf.Read(curDecodePackageBufArray, 0, curDecodePackageLen - curDecodePackageSubStep);
                            m_rxBuffer.Write(curDecodePackageBufArray,0, readLength);
                            curDecodePackageSubStep += readLength;
                            if (curDecodePackageSubStep < curDecodePackageLen)
                                return 4;
                        }
                        curDecodePackageSubStep = 0;
                        curDeocdePackageStep = DecodePackageSteps.dCRC;
                        break;
                    case DecodePackageSteps.dCRC:
                        while (curDecodePackageSubStep < 2)
                        {
                            if (curDecodePackageSubStep == 0)
                                curDecodePackageCRC = 0;
                            c = mbuf.ReadByte();
                            if (c == -1)
                                return 5;
                            curDecodePackageBufArray[curDecodePackageSubStep] = (byte)c;
                            curDecodePackageSubStep++;
                        }
                        curDecodePackageCRC = BitConverter.ToUInt16(curDecodePackageBufArray,0);
                        // The CRC covers only the body, with a zero initial value, matching
                        // constructPackageBody.
                        byte[] calBuff = new byte[curDecodePackageLen];
                        m_rxBuffer.Seek(0, SeekOrigin.Begin);
                        m_rxBuffer.Read(calBuff, 0, curDecodePackageLen);
                        GalraNo.Utilities.Crc16Ccitt Crc16Instance = new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros);
                        if (curDecodePackageCRC == Crc16Instance.ComputeChecksum(calBuff))
                        {
                            // -2 is a standalone command, -1 ends a transfer and triggers parsing,
                            // and 0 starts a new transfer by emptying the temp file before it is
                            // appended below.
                            switch (curDecodePackageNum)
                            {
                                case -2:
                                    recordReceivedPackageCommand(calBuff);
                                    break;
                                case -1:
                                    recordMultiPackageCommand(m_rxFileBuffer);
                                    break;
                                case 0:
                                    m_rxFileBuffer.SetLength(0);
                                    expectedPackageNum = 0;
                                    break;
                                default:
                                    break;
                            }
                            // Only the expected number is appended, so a repeated or skipped
                            // package is dropped. Example: after 0 and 1 the expected number is 2;
                            // a second copy of 1 is ignored, and a 3 arriving first is dropped
                            // too.
                            if ((curDecodePackageNum >= 0) && (curDecodePackageNum == expectedPackageNum))
                            {
                                m_rxFileBuffer.Seek(0, SeekOrigin.End);
                                m_rxFileBuffer.Write(calBuff, 0, curDecodePackageLen);
                                expectedPackageNum++;
                            }
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep = DecodePackageSteps.dSYNC;
                        }
                        else
                        {
                            // A CRC mismatch discards the body and restarts scanning at SYNC.
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep = DecodePackageSteps.dSYNC;
                        }
                        break;
                    default:
                        curDecodePackageSubStep = 0;
                        curDeocdePackageStep = DecodePackageSteps.dSYNC;
                        break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Body CRC set by constructPackageBody and written by constructPackageTail, so header,
        /// body and tail must be built in that order.
        /// </summary>
        UInt16 CRC = 0;
        /// <summary>
        /// Resets the transmit counters; it does not clear m_txBuffer, which constructPackageHeader
        /// overwrites from offset 0.
        /// </summary>
        public void initTxPackage()
        {
            CRC = 0;
            m_intPackageIndex = 0;
        }
        /// <summary>
        /// Builds one package numbered -2 from the whole stream. A stream of 32768 bytes or more
        /// yields an empty stream. The result is a copy, so later builds do not change it.
        /// </summary>
        public MemoryStream constructSinglePackage(Stream mStream)
        {
            initTxPackage();
            if (mStream.Length < MAX_PACKAGE_SIZE)
            {
                int pNum = -2;
                constructPackageHeader((UInt16)mStream.Length, pNum);
                constructPackageBody(mStream);
                constructPackageTail();
            }
            else { return new MemoryStream(); }
            return new MemoryStream(m_txBuffer.ToArray());
        }
        /// <summary>
        /// calculate How many Packages do we have to send
        /// </summary>
        public int calculateMultiPackages(Stream mStream)
        {
            // Example: 70000 bytes gives ceiling(2.14) = 3 chunks; an empty stream gives 0.
            int mNum = (int)Math.Ceiling(((double)mStream.Length/ClientPackageMgr.MAX_PACKAGE_SIZE));
            return mNum;
        }
        /// <summary>
        /// Terminate a file transmit. Let VGA side close this file.
        /// </summary>
        public MemoryStream constructEndOfMultiPackages()
        {
            // An empty body numbered -1 tells the receiver to parse the packages collected so far.
            initTxPackage();
            int pNum = -1;
            constructPackageHeader((UInt16)0, pNum);
            constructPackageBody(new MemoryStream(0));
            constructPackageTail();
            return new MemoryStream(m_txBuffer.ToArray());
        }
        /// <summary>
        /// Construct the mth Package
        /// </summary>
        public MemoryStream constructMultiPackages(Stream mStream, int num)
        {
            // The offset only tests whether chunk num exists. The bytes come from the stream's
            // current position, so chunks must be requested in order from a stream nothing else
            // reads.
            initTxPackage();
            byte[] mBytes = new byte[ClientPackageMgr.MAX_PACKAGE_SIZE];
            int nextPackage = num;
            int offset = num * ClientPackageMgr.MAX_PACKAGE_SIZE;
            if (offset < mStream.Length)
            {
                int mSize = mStream.Read(mBytes, 0, ClientPackageMgr.MAX_PACKAGE_SIZE);
                using (MemoryStream txMemStream = new MemoryStream(mBytes, 0, mSize, true))
                {
                    constructPackageHeader((ushort)txMemStream.Length, nextPackage);
                    constructPackageBody(txMemStream);
                    constructPackageTail();
                }
            }
            return new MemoryStream(m_txBuffer.ToArray());
        }
        /// <summary>
        /// calculate How many Packages do we have to send a file
        /// </summary>
        public int calculateFilePackages(FileStream mStream)
        {
            // Two extra packages wrap the data: number 0 carries the create record and the last
            // carries the close tag. Example: 70000 bytes gives 3 + 2 = 5 packages, numbered 0 to
            // 4.
            int mNum = (int)Math.Ceiling(((double)mStream.Length / ClientPackageMgr.MAX_PACKAGE_SIZE));
            mNum = mNum + 2;
            return mNum;
        }
        /// <summary>
        /// construct the xth Package of a file
        /// </summary>
        public MemoryStream createFilePackageByNum(FileInfo fInfo,FileStream mStream, int num)
        {
            // Package num maps to file offset (num-1)*32768: 0 sends the header, and the first num
            // whose offset reaches the file's end sends the close tag. With 70000 bytes, package 4
            // has offset 98304 and closes; an empty file yields only packages 0 and 1.
            initTxPackage();
            int nextPackage = num;
            int offset = (num-1) * ClientPackageMgr.MAX_PACKAGE_SIZE;
            MemoryStream mMemStream = new MemoryStream();
            if (nextPackage == 0)
            {//send a file open operation
                // The body is the create record, then a write tag and the total file length. The
                // data packages supply the raw bytes, so the receiver's temp file reads as one
                // 0x02 record whose size matches the data.
                BinaryWriter xx = new BinaryWriter(mMemStream);
                xx.Write(ClientPackageMgr.CMD_M_CreateFile);
                xx.Write((Byte)fInfo.Name.Length);
                xx.Write(fInfo.Name.ToCharArray());
                xx.Write(GalraNoUtilities.DateTimeToDosDateTime(fInfo.LastWriteTime));
                xx.Write(ClientPackageMgr.CMD_M_WriteFile);
                xx.Write((int)mStream.Length);
                xx.Flush();
                constructPackageHeader((ushort)mMemStream.Length, nextPackage);
                constructPackageBody(mMemStream);
                constructPackageTail();
            }
            else if (offset >= mStream.Length)
            {//end of file
                BinaryWriter xx = new BinaryWriter(mMemStream);
                // The receiver's parser closes the file and stops at this tag.
                xx.Write(ClientPackageMgr.CMD_M_CloseFile);
                xx.Flush();
                constructPackageHeader((ushort)mMemStream.Length, nextPackage);
                constructPackageBody(mMemStream);
                constructPackageTail();
            }
            else
            {//first package to end-1 package
                int mSize = 0;
                byte[] mBytes = new byte[ClientPackageMgr.MAX_PACKAGE_SIZE];
                // Seeks explicitly, unlike constructMultiPackages, so file packages can be built
                // in any order or built again.
                mStream.Seek(offset, SeekOrigin.Begin);
                mSize = mStream.Read(mBytes, 0, ClientPackageMgr.MAX_PACKAGE_SIZE);
                using (MemoryStream txMemStream = new MemoryStream(mBytes, 0, mSize))
                {
                    constructPackageHeader((ushort)txMemStream.Length, nextPackage);
                    constructPackageBody(txMemStream);
                    constructPackageTail();
                }
            }
            return new MemoryStream(m_txBuffer.ToArray());
        }

        /// <summary>
        /// Writes the 14-byte header from offset 0 of the transmit buffer: five SYNC bytes, SOH,
        /// length, length XOR 0xFFFF and package number, all little-endian. Example: length 3 gives
        /// 03 00 FC FF.
        /// </summary>
        public void constructPackageHeader(UInt16 packLen, int packNum)
        {
            m_intPackageIndex = 0;
            CRC = 0;
            m_binWriter.Seek(m_intPackageIndex, SeekOrigin.Begin);
            for (int i = 0; i < 5; i++)
            {
                m_binWriter.Write(ClientPackageMgr.SYNC);
                m_intPackageIndex++;
            }
            m_binWriter.Write(ClientPackageMgr.SOH);
            m_intPackageIndex++;
            m_binWriter.Write(packLen);
            m_intPackageIndex += 2;
            m_binWriter.Write((UInt16)(packLen ^ UInt16.MaxValue));
            m_intPackageIndex += 2;
            m_binWriter.Write((Int32)packNum);
            m_intPackageIndex += 4;
        }

        /// <summary>
        /// Copies the whole input from its start, so the stream must be seekable, and stores the
        /// body CRC for constructPackageTail; an empty body still gets the CRC of an empty array.
        /// </summary>
        public void constructPackageBody(Stream inStream)
        {
            inStream.Seek(0, SeekOrigin.Begin);
            byte[] mBuf = new byte[inStream.Length];
            if (inStream.Length != 0)
            {
                inStream.Read(mBuf, 0, (int)inStream.Length);
                m_binWriter.Write(mBuf, 0, (int)inStream.Length);
                m_intPackageIndex += (int)inStream.Length;
            }
            GalraNo.Utilities.Crc16Ccitt Crc16Instance = new Crc16Ccitt(Crc16Ccitt.InitialCrcValue.Zeros);
            CRC = Crc16Instance.ComputeChecksum(mBuf); 
        }

        public void constructPackageTail()
        {
            // Trimming to the exact package length drops the tail of any longer earlier package:
            // after a 100-byte package, a 20-byte one leaves 20 bytes.
            m_binWriter.Write(CRC);
            m_intPackageIndex += 2;
            m_txBuffer.SetLength(m_intPackageIndex);
        }
    }
}
