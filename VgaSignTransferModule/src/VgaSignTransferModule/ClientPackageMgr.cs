/*
 * Frames outgoing data into packages and decodes incoming bytes back into commands. A package is
 * five SYNC bytes, then SOH, a UInt16 body length and its bitwise complement, an Int32 package
 * number, the body, and a UInt16 checksum of the body. The construct methods build this in one
 * shared transmit buffer, so each call replaces the last package and returns a copy of it.
 * processRxBuffer is a resumable state machine that keeps its progress in fields between calls.
 * Package -2 is one command, packages 0 upward collect in a scratch file, and -1 parses that file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

/// <summary>
/// analyse the protocol of the communication with the device
/// </summary>
namespace VgaSignTransferModule
{
    class ClientPackageMgr  
    {
        /// <summary>
        /// Every outgoing header starts with five of these bytes, and the decoder needs five in a
        /// row before it looks for SOH.
        /// </summary>
        public static byte SYNC = 0x06;
        public static byte SOH = 0x01;
        public static byte ACK = (byte)0xfe;
        public static byte CMD_S_ResendPackage = 0x04;
        public static byte CMD_S_WakeUp = 0x06;
        public static byte CMD_S_SetSystemTime = 0x08;
        public static byte CMD_S_SetPassword = 0x13;
        public static byte CMD_S_ReturnPassword = 0x14;
        public static byte CMD_S_ShowMessage = 0x15;
        public static byte CMD_S_AccessLevel = (byte)0x16;
        public static byte CMD_S_ForceCancel = (byte)0x17;
        public static byte CMD_S_ACK = (byte)0xfe;

        public static byte CMD_M_CreateFile = 0x01;
        public static byte CMD_M_WriteFile = 0x02;
        public static byte CMD_M_CloseFile = 0x03;
        public static byte CMD_M_ResendAllPkg = 0x05;
        public static byte CMD_M_ReturnPlayInfo = 0x9;
        public static byte CMD_M_ReceivePlayInfo = 0xa;
        public static byte CMD_M_ReturnFileInfo = 0x0b;
        public static byte CMD_M_ReceiveFileInfo = 0x0c,
                    CMD_M_ReturnSignInfo = 0x0d,
                    CMD_M_ReceiveSignInfo = 0x0e,
                    CMD_M_ReceiveDimmerThresholds = 0x0f,
                    CMD_M_ReturnSignVariables = 0x10,
                    CMD_M_ReceiveSignVariables = 0x11;
        public static byte CMD_M_ReceiveCMDFinished = (byte)0xff;
        /// <summary>
        /// This is the largest body length the decoder accepts and the chunk size used when a
        /// stream is split; a full 32768-byte chunk still fits the UInt16 length field.
        /// </summary>
        public static int MAX_PACKAGE_SIZE = 32 * 1024;
        public static int COM_MAX_PACKAGE_SIZE = 512;
       
        private BinaryWriter m_binWriter;
        private BinaryReader m_binReader;
        /// <summary>
        /// Running count of bytes written for the current outgoing package; initTxPackage and
        /// constructPackageHeader reset it.
        /// </summary>
        private int m_intPackageIndex = 0;
        /// <summary>
        /// m_rxBuffer holds the body of the package being decoded; m_txBuffer holds the package
        /// being built and is truncated at each new header.
        /// </summary>
        private MemoryStream m_rxBuffer, m_txBuffer;
        /// <summary>
        /// Counts progress inside the current decode step: SYNC bytes matched, header bytes read or
        /// body bytes received so far.
        /// </summary>
        private int curDecodePackageSubStep = 0;// the sub decode step
        private enum DecodePackageSteps { dSYNC, dSOH, dPKGLEN, dPKGNUM, dBODY, dCRC, dFINISH };// the decoding steps

        private DecodePackageSteps curDeocdePackageStep = DecodePackageSteps.dSYNC;
        private int curDecodePackageLen = 0;
        private int curDecodePackageNum = 0;
        /// <summary>
        /// The next package number that will be appended to rxFileBuffer; numbers out of order or
        /// repeated are dropped.
        /// </summary>
        private int expectedPackageNum = 0;
        private UInt16 curDecodePackageCRC = 0;
        /// <summary>
        /// Reused both for header bytes and as the read chunk for body data, so it is sized to the
        /// largest body.
        /// </summary>
        private byte[] curDecodePackageBufArray = new byte[MAX_PACKAGE_SIZE];
        /// <summary>
        /// Scratch file that gathers the bodies of numbered packages until the -1 package arrives.
        /// </summary>
        private FileStream rxFileBuffer;
        
        /// <summary>
        /// Decoded commands waiting for getRXCMD to take them.
        /// </summary>
        private List<byte[]> m_listRxCMDList;

        public int getRXCMDCount()
        {
            return m_listRxCMDList.Count;
        }
        /// <summary>
        /// Removes the entry as it returns it, so calling with index 0 again and again drains the
        /// list oldest first.
        /// </summary>
        public byte[] getRXCMD(int index)
        {
            byte[] data = m_listRxCMDList[index];            
            m_listRxCMDList.RemoveAt(index);
            return data;
        }

        public ClientPackageMgr()
        {
            initTxPackage();
            m_rxBuffer = new MemoryStream();
            m_txBuffer = new MemoryStream();
            m_binWriter = new BinaryWriter(m_txBuffer);
            m_binReader = new BinaryReader(m_rxBuffer);
            m_listRxCMDList = new List<byte[]>();
            // Tries SendBuffer1.buf, SendBuffer2.buf and so on until one can be created with no
            // sharing, so each instance in the same folder gets its own scratch file.
            int i = 1;
            bool genBufferSuccessful = false;
            while (!genBufferSuccessful)
            {
                try
                {
                    if (File.Exists("SendBuffer" + i.ToString() + ".buf"))
                    {
                        try
                        {
                            File.Delete("SendBuffer" + i.ToString() + ".buf");
                        }
                        catch (Exception ex)
                        {
                            // If an existing file cannot be deleted, move to the next index;
                            // continue skips the increment at the bottom, so the index rises by
                            // exactly one.
                            genBufferSuccessful = false;
                            i++;
                            continue;
                        }
                    }
                    rxFileBuffer = new FileStream("SendBuffer" + i.ToString() + ".buf", FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                    if (rxFileBuffer != null) genBufferSuccessful = true;
                }
                catch (Exception ex)
                {
                    // An access denial ends the search and goes to the caller; any other failure
                    // retries with the next index.
                    if (ex is UnauthorizedAccessException) throw;
                    genBufferSuccessful = false;
                }
                i++;
            }
        }

        /// <summary>
        /// Queues a non-null body as one command and returns 1; null is not queued and gives -1.
        /// </summary>
        public int recordOnePackageCommand(byte[] item)
        {
            if (item != null)
            {
                m_listRxCMDList.Add(item);
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Parses the scratch file from its start as a run of one-byte commands with their
        /// operands, until the end of the file. Create (0x01) stores a name and date, write (0x02)
        /// replaces that file's contents, close (0x03) closes it, 0x0c is rebuilt into a queued
        /// record, and any other byte is queued by itself. It returns -1 in every case.
        /// </summary>
        public int recordMultiPackageCommand(FileStream fstream)
        {
            string fileName="";
            int fileDate = 0;
            int fileOpenLen = 0;
            int fileWriteLen = 0;
            FileStream curWriteFile=null;
            if (fstream != null)
            {
                fstream.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(fstream);
                while (fstream.Length > fstream.Position)
                {
                    byte cmd = reader.ReadByte();
                    switch (cmd)
                    { 
                        case 0x01:
                            // Create has a one-byte name length, that many chars, then an Int32
                            // date, which is the layout createFilePackageByNum puts in package 0.
                            fileOpenLen = reader.ReadByte();
                            fileName = new string(reader.ReadChars(fileOpenLen));
                            fileDate = reader.ReadInt32();
                            break;
                        case 0x02:
                            // The Int32 length and the data are read only after a create has set a
                            // name.
                            if (fileName.Length > 0)
                            {
                                fileWriteLen = reader.ReadInt32();
                                byte[] fileData = reader.ReadBytes(fileWriteLen);
                                // The data is read before the path check, so parsing stays aligned
                                // even when the write is skipped.
                                if (isInsideWorkingFolder(fileName))
                                {
                                    curWriteFile = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
                                    // OpenOrCreate keeps any old bytes, so the length is cut to
                                    // zero first and the file is replaced entirely.
                                    curWriteFile.SetLength(0);
                                    curWriteFile.Write(fileData, 0, fileWriteLen);
                                }
                            }
                            break;
                        case 0x03:
                            if (curWriteFile != null) curWriteFile.Close();
                            break;
                        case 0x0c:
                            // A name length L is followed by L name bytes and two Int32 values, so
                            // L + 8 more bytes are read into a buffer of L + 10, with the code and
                            // L at the front. For L = 5 this makes a 15-byte record, the layout
                            // VgaSignModel.receiveFileInfo expects.
                            fileOpenLen = reader.ReadByte()+10;
                            byte[] dbuf = new byte[fileOpenLen];
                            dbuf[0] = 0x0c;
                            dbuf[1] = (byte)(fileOpenLen - 10);
                            reader.ReadBytes(fileOpenLen-2).CopyTo(dbuf, 2); 
                            recordOnePackageCommand(dbuf);
                            break;
                        default:
                            // Any other code is taken as a command with no operands.
                            byte[] sbuf = {cmd};
                            recordOnePackageCommand(sbuf);
                            break;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Joins the path to the current directory, normalises the result with Path.GetFullPath,
        /// and checks that it still starts with that directory, ignoring case. For example "a.txt"
        /// passes, while "..\x.txt" or an absolute path somewhere else does not.
        /// </summary>
        private static bool isInsideWorkingFolder(string path)
        {
            string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
            // The trailing separator stops a sibling folder such as "work2" from matching a base
            // of "work".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, path));
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Closes the scratch file that the constructor opened.
        /// </summary>
        ~ClientPackageMgr()
        {
            rxFileBuffer.Close();
        }

        /// <summary>
        /// Reads from mbuf's current position and moves the decoder forward. When mbuf runs out it
        /// returns, keeping the step in fields, so the next call resumes mid-package. The return
        /// value shows where it stopped: 0 while looking for SYNC or after a full pass, 1 in SOH, 2
        /// in length or number, 4 in body, 5 in checksum.
        /// </summary>
        public int processRxBuffer(Stream mbuf)
        {
            int value=0;

            while (mbuf.Position < mbuf.Length)
            {
                switch (curDeocdePackageStep)
                {

                    case DecodePackageSteps.dSYNC:
                        // Five SYNC bytes in a row are needed; any other byte resets the count to
                        // zero.
                        while (curDecodePackageSubStep < (int)5)
                        {
                            value = mbuf.ReadByte();
                            if (value == -1)
                                return 0;
                            if (value == SYNC)
                                curDecodePackageSubStep++;
                            else
                            {
                                curDecodePackageSubStep = 0;
                                curDeocdePackageStep = DecodePackageSteps.dSYNC;
                            }
                        }
                        if (curDecodePackageSubStep == (int)5)
                        {

                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep += 1;
                        }

                        break;
                    case DecodePackageSteps.dSOH:
                        value = mbuf.ReadByte();
                        if (value == -1)
                            return 1;
                        // A byte other than SOH leaves the decoder in this step rather than
                        // returning to SYNC, so it keeps waiting for SOH after the sync run.
                        if (value == SOH)
                            curDecodePackageSubStep = 1;
                        else
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep = DecodePackageSteps.dSOH;
                        }
                        if (curDecodePackageSubStep == (int)1)
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep += 1;

                        }
                        break;
                    case DecodePackageSteps.dPKGLEN:

                        while (curDecodePackageSubStep < (int)4)
                        {
                            if (curDecodePackageSubStep == 0)
                                curDecodePackageLen = 0;
                            value = mbuf.ReadByte();
                            if (value == -1)
                                return 2;
                            curDecodePackageBufArray[curDecodePackageSubStep] = (byte)value;
                            curDecodePackageSubStep++;

                        }
                        curDecodePackageLen = (UInt16)BitConverter.ToInt16(curDecodePackageBufArray, 0);
                        // As UInt16 values the length and its complement must add up to 65535; a
                        // length of 16 (0x0010) pairs with 0xFFEF, which is 65519. A mismatch, or
                        // a length above MAX_PACKAGE_SIZE, drops the header and decoding starts
                        // again at SYNC.
                        UInt16 temp = (UInt16)(((UInt16)BitConverter.ToInt16(curDecodePackageBufArray, 0) + (UInt16)BitConverter.ToInt16(curDecodePackageBufArray, 2)));
                        if ((curDecodePackageLen < 0) || curDecodePackageLen > MAX_PACKAGE_SIZE || temp != (int)65535)
                        {
                            curDecodePackageLen = 0;
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep = DecodePackageSteps.dSYNC;
                        }
                        else
                        {
                            curDecodePackageSubStep = 0;
                            curDeocdePackageStep+=1;
                        }
                        break;
                    case DecodePackageSteps.dPKGNUM:
                        while (curDecodePackageSubStep < (int)4)
                        {
                            if (curDecodePackageSubStep == 0)
                                curDecodePackageNum = 0;
                            value = mbuf.ReadByte();
                            if (value == -1)
                                return 2;
                            curDecodePackageBufArray[curDecodePackageSubStep] = (byte)value;
                            curDecodePackageSubStep++;

                        }
                        // Little-endian Int32: -2 is a single command, -1 ends a multi-package
                        // transfer, and 0 and up are numbered chunks.
                        curDecodePackageNum = BitConverter.ToInt32(curDecodePackageBufArray, 0);
                        curDecodePackageSubStep = 0;
                        curDeocdePackageStep+=1;
                        break;
                    case DecodePackageSteps.dBODY:
                        // The body is copied into m_rxBuffer at offset curDecodePackageSubStep, so
                        // a body split over several calls lands in one piece. When one byte or
                        // fewer is left in mbuf, nothing is read and the method returns to wait
                        // for more.
                        m_rxBuffer.Seek((int)curDecodePackageSubStep, SeekOrigin.Begin);
                        if (mbuf.Length - mbuf.Position > 1)
                        {
                            // Reads no more than the bytes this body still lacks, so the checksum
                            // bytes that follow stay in mbuf.
                            int int_read = mbuf.Read(curDecodePackageBufArray, 0, curDecodePackageLen - curDecodePackageSubStep);
                            m_rxBuffer.Write(curDecodePackageBufArray, 0, int_read);
                            curDecodePackageSubStep += int_read;
                            if (curDecodePackageSubStep < curDecodePackageLen)
                                return 4;
                        }
                        else 
                            return 4;
                        curDecodePackageSubStep=(int)0;
                        curDeocdePackageStep=DecodePackageSteps.dCRC;                        
                        break;
                    case DecodePackageSteps.dCRC:
                        while (curDecodePackageSubStep < (int)2)
                        {
                            if (curDecodePackageSubStep == 0)
                                curDecodePackageCRC = 0;
                            value = mbuf.ReadByte();
                            if (value == -1)
                                return 5;
                            curDecodePackageBufArray[curDecodePackageSubStep] = (byte)value;
                            curDecodePackageSubStep++;

                        }
                        curDecodePackageCRC = (UInt16)BitConverter.ToUInt16(curDecodePackageBufArray, 0);
                        // The checksum is worked out again over the first curDecodePackageLen
                        // bytes of m_rxBuffer; a mismatch discards the package with no report, and
                        // decoding goes back to SYNC.
                        byte[] crcBuf = new byte[curDecodePackageLen];
                        m_rxBuffer.Seek(0, SeekOrigin.Begin);
                        m_rxBuffer.Read(crcBuf, 0, curDecodePackageLen);
                        Crc16Ccitt crc = new Crc16Ccitt();
                        
                        if (curDecodePackageCRC == crc.ComputeChecksum(crcBuf))
                        {
                            switch (curDecodePackageNum)
                            { 
                                case -2:
                                    recordOnePackageCommand(crcBuf);
                                    break;
                                case -1:
                                    // On -1 the scratch file is parsed as it stands; it is not
                                    // cleared here, so only a later package 0 starts a new
                                    // transfer.
                                    recordMultiPackageCommand(rxFileBuffer);
                                    break;
                                // Package 0 clears the scratch file and resets the expected
                                // number, then is appended below as the first chunk.
                                case 0:
                                    rxFileBuffer.SetLength(0);
                                    expectedPackageNum = 0;
                                    break;
                            }
                            // Numbered chunks are appended only in order: after 0 and 1, a
                            // repeated 1 or a jump to 3 is dropped and expectedPackageNum stays at
                            // 2.
                            if (curDecodePackageNum >= 0 && curDecodePackageNum == expectedPackageNum)
                            {
                                rxFileBuffer.Seek(0, SeekOrigin.End);
                                rxFileBuffer.Write(crcBuf, 0, curDecodePackageLen);
                                expectedPackageNum++;
                            }

                        }
                        curDecodePackageSubStep=0;
                        curDeocdePackageStep= DecodePackageSteps.dSYNC;                        
                        break;
                    default:
                        curDecodePackageSubStep=0;
                        curDeocdePackageStep= DecodePackageSteps.dSYNC;                        
                        break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Resets the running index and checksum; only constructPackageHeader truncates the
        /// transmit buffer itself.
        /// </summary>
        public void initTxPackage()
        {
            CRC = 0;
            m_intPackageIndex = 0;
        }
        private UInt16 CRC = 0;
        /// <summary>
        /// Wraps the whole stream as one package numbered -2 when it is shorter than
        /// MAX_PACKAGE_SIZE; otherwise it returns an empty stream. The result is a copy, so later
        /// construct calls do not change it.
        /// </summary>
        public System.IO.MemoryStream constructSinglePackage(Stream mStream)
        {
            initTxPackage();
            if (mStream.Length < MAX_PACKAGE_SIZE)
            {
                int curPackNum = -2;
                constructPackageHeader((UInt16)mStream.Length, curPackNum);
                constructPackageBody(mStream);
                constructPackageTail();
            }
            else
                return new System.IO.MemoryStream();
            return new System.IO.MemoryStream(m_txBuffer.ToArray());
        }
        /// <summary>
        /// Gives the number of MAX_PACKAGE_SIZE chunks needed: 70000 bytes gives ceil(2.14) = 3,
        /// and an empty stream gives 0.
        /// </summary>
        public int calculateMultiPackages(Stream mStream)
        {
            int tempPackageNum = (int)(Math.Ceiling((double)mStream.Length / (double)MAX_PACKAGE_SIZE));
            return tempPackageNum;
        }
        /// <summary>
        /// Builds the empty package numbered -1, which makes the receiver parse what it has
        /// gathered.
        /// </summary>
        public System.IO.MemoryStream constructEndOfMultiPackages()
        {
            initTxPackage();
            int curPackNum = -1;
            constructPackageHeader(0, curPackNum);
            constructPackageBody(new MemoryStream(0));
            constructPackageTail();
            return new System.IO.MemoryStream(m_txBuffer.ToArray());
        }

        /// <summary>
        /// Builds chunk num from the stream's current position. num * MAX_PACKAGE_SIZE is used only
        /// to test whether data is left, so chunks must be built in order 0, 1, 2 from a stream
        /// that starts at position 0. When no data is left no header is written, and the returned
        /// bytes are whatever m_txBuffer held last.
        /// </summary>
        public System.IO.MemoryStream constructMultiPackages(Stream mStream, int num)
        {
            initTxPackage();
            byte[] mbuf = new byte[MAX_PACKAGE_SIZE];
            int curPackNum = num;
            int curFilePosition = num * MAX_PACKAGE_SIZE;
            if (curFilePosition < mStream.Length)
            {
                int readLen = mStream.Read(mbuf, 0, MAX_PACKAGE_SIZE);
                using (Stream strm = new MemoryStream(mbuf, 0, readLen))
                {
                    constructPackageHeader((UInt16)strm.Length, curPackNum);
                    constructPackageBody(strm);
                    constructPackageTail();
                }
            }
            return new System.IO.MemoryStream(m_txBuffer.ToArray());
        }

        /// <summary>
        /// Data chunks plus two: package 0 carries the create and write headers and the last
        /// package carries the close. So 70000 bytes gives 3 + 2 = 5 packages, numbered 0 to 4.
        /// </summary>
        public int calculateFilePackages(FileStream mStream)
        {

            int tempPackageNum = (int)(Math.Ceiling((double)mStream.Length / (double)MAX_PACKAGE_SIZE));
            tempPackageNum = tempPackageNum + 2;
            return tempPackageNum;
        }

        /// <summary>
        /// Package 0 holds CMD_M_CreateFile with the name and date, then CMD_M_WriteFile and the
        /// Int32 file length. Packages 1 and up hold raw file bytes, which the receiver appends
        /// right after that length so its write command finds the data. Once (num - 1) *
        /// MAX_PACKAGE_SIZE reaches the file length, a lone CMD_M_CloseFile is sent instead. For
        /// 70000 bytes, package 3 starts at 65536 and carries 4464 bytes, and package 4 starts at
        /// 98304 and is the close.
        /// </summary>
        public System.IO.MemoryStream createFilePackageByNum(System.IO.FileInfo fInfo, FileStream mStream, int num)
        {
            initTxPackage();
            int curPackNum = num;
            int curFilePosition = (num - 1) * MAX_PACKAGE_SIZE;
            MemoryStream pStream = new MemoryStream();
            if (curPackNum == 0)
            {
                BinaryWriter mwr = new BinaryWriter(pStream);
                mwr.Write((byte)CMD_M_CreateFile);
                mwr.Write((byte)fInfo.Name.Length);
                mwr.Write(fInfo.Name.ToCharArray());
                mwr.Write(Utils.DateTimeToDosDateTime(fInfo.LastWriteTime));
                mwr.Write((byte)CMD_M_WriteFile);
                mwr.Write((int)mStream.Length);
                mwr.Flush();
                byte[] tempbuf = pStream.ToArray();

                constructPackageHeader((UInt16)pStream.Length, curPackNum);
                constructPackageBody(pStream);
                constructPackageTail();
                tempbuf = null;
                tempbuf = pStream.ToArray();

            }
            else
                if (curFilePosition >= mStream.Length)
            {
                
                BinaryWriter mwr = new BinaryWriter(pStream);
                mwr.Write((byte)CMD_M_CloseFile);
                mwr.Flush();

                constructPackageHeader((UInt16)pStream.Length, curPackNum);
                constructPackageBody(pStream);
                constructPackageTail();
            }
            else
            {
                int len = 0;
                byte[] mbuf = new byte[MAX_PACKAGE_SIZE];
                // Reads from the current position, not from curFilePosition, so packages must be
                // asked for in order on a stream that starts at 0.
                len = mStream.Read(mbuf, 0, MAX_PACKAGE_SIZE);
                using (Stream strm = new MemoryStream(mbuf, 0, len))
                {
                    constructPackageHeader((UInt16)strm.Length, curPackNum);
                    constructPackageBody(strm);
                    constructPackageTail();
                }
            }
            return new System.IO.MemoryStream(m_txBuffer.ToArray());
        }

        /// <summary>
        /// Truncates the transmit buffer and writes the 14-byte header, little-endian as
        /// BinaryWriter writes it. It must come before constructPackageBody and
        /// constructPackageTail, which append to it.
        /// </summary>
        public void constructPackageHeader(UInt16 packLen, int packNum)
        {
            m_intPackageIndex = 0;
            CRC = 0;
            m_binWriter.Seek(m_intPackageIndex, SeekOrigin.Begin);
            m_txBuffer.SetLength(m_intPackageIndex);
            for (int i = 0; i < 5; i++)
            {
                m_binWriter.Write((byte)SYNC);
                m_intPackageIndex++;
            }
            m_binWriter.Write((byte)SOH);
            m_intPackageIndex++;
            m_binWriter.Write((UInt16)packLen);
            m_intPackageIndex += 2;
            // The receiver checks this complement: a length of 16 is followed by 65519.
            m_binWriter.Write((UInt16)(packLen ^ 0xffff));
            m_intPackageIndex += 2;

            m_binWriter.Write((int)packNum);
            m_intPackageIndex += 4;
        }
        /// <summary>
        /// Appends the whole stream from position 0, wherever its position was before, and stores
        /// its checksum for constructPackageTail.
        /// </summary>
        public void constructPackageBody(Stream inStream)
        {
            inStream.Seek(0, SeekOrigin.Begin);
            byte[] temp = new byte[(int)inStream.Length];
            inStream.Read(temp, 0, (int)inStream.Length);
            m_binWriter.Write(temp, 0, (int)inStream.Length);
            m_intPackageIndex += (int)inStream.Length;
            Crc16Ccitt crc = new Crc16Ccitt();
            CRC = crc.ComputeChecksum(temp);
        }
        /// <summary>
        /// Writes the checksum of the last body, so it must come after constructPackageBody.
        /// </summary>
        public void constructPackageTail()
        {
            m_binWriter.Write((UInt16)CRC);
            m_intPackageIndex += 2;
        }
    }
}
