/*
 * Builds command payloads for the sign and sends each one over its own connection; VgaSignModel
 * parses the replies. Each send method makes a TransferModule for hostName and port (SendWakeUp
 * takes its own host and port), returns early if the connection fails, sends, and closes. Most
 * commands are written to control.cmd in the current directory and sent with sendFilePackages.
 * Variables go through sendMultiPackages, and the two queries use sendMultiPackagesWaitForAns,
 * send an ACK, and store any answer in the shared vgaModel.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using GalraNo.VgaCommincation;
using GalraNo.Utilities;

namespace VgaSignTransferModule
{
    public class VgaSignModel
    { 
        public string FileName = "";
        public string FileDate = "";
        public string FileSize = "";
        /// <summary>
        /// Parses a 0x0c file-info record: byte 1 is the name length L, bytes 2 to L + 1 are the
        /// name, then an Int32 date sits at L + 2 and an Int32 size at L + 6. For "A.BMP" (L = 5)
        /// the date is at offset 7 and the size at 11. FileName is cleared first, but FileDate and
        /// FileSize keep their old values when parsing fails.
        /// </summary>
        public bool receiveFileInfo(byte[] buf)
        {
            if(buf == null) return false;
            FileName = "";
            if (buf.Length > 10 && buf[0] == 0x0c)
            {
                int lenOfName = buf[1];
                for (int i = 0; i < lenOfName; i++)
                {
                    if (i < buf.Length - 1)
                        FileName = FileName + (char)buf[2 + i];
                    else
                        return false;
                }
                FileDate = (BitConverter.ToInt32(buf, lenOfName + 2)).ToString();
                FileSize = (BitConverter.ToInt32(buf, lenOfName + 6)).ToString();
            }
            else
            {
                return false;
            }
            return true;
        }
        internal void receiveSignInfo(byte[] buf)
        { 
        }
    }

    public class VgaSignController
    {
        // the controller that every command but SendWakeUp goes to
        public string hostName;
        public int port;

        /// <summary>
        /// Sends the single byte 6, the same value as ClientPackageMgr.CMD_S_WakeUp, to the given
        /// host and port rather than the stored fields. It returns true only on cSuccess.
        /// </summary>
        public bool SendWakeUp(string hostname, int port)
        { 
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostname;
            mod.port = port;
            if (!mod.TcpConnect())
                return false;
            byte[] fBuf = {6};// send wake up 

            MemoryStream pStream = new MemoryStream(fBuf);
            TransferModule.CommunicationResult ret = mod.sendCMDPackage(pStream);
            mod.TcpClose();
            if (ret == TransferModule.CommunicationResult.cSuccess)
            {
                return true;
            }      
            return false;
        }

        public void SendSignStartUPDisplayInfo(bool signSize, bool signIP, bool signVer)
        { 
             TransferModule mod = new TransferModule(new TransferStatus());
             mod.hostName = hostName;
             mod.port = port;
             if (!mod.TcpConnect())
                 return;
             // Byte 18 is FILECMD_SET_STARTUP_INFO; each flag byte is 0xaa when its argument is
             // true and 0x55 otherwise.
             byte[] fBuf = {18, 0x55, 0x55, 0x55};
             if (signSize) fBuf[1] = 0xaa;
             if (signIP) fBuf[2] = 0xaa;
             if (signVer) fBuf[3] = 0xaa;
             // OpenOrCreate keeps an earlier control.cmd, so SetLength(0) removes the old bytes
             // before the new command is written.
             FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
             fOutStream.SetLength(0);
             fOutStream.Write(fBuf, 0, fBuf.Length);
             fOutStream.Seek(0, SeekOrigin.Begin);
             mod.sendFilePackages("control.cmd", fOutStream);
             fOutStream.Close();
             mod.TcpClose();

        }
        public void SendSignPosAndSize(System.Drawing.Point Pos, System.Drawing.Point Size)
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;
           
            // Byte 3 is FILECMD_SET_POS, followed by size and then position, each coordinate as
            // two bytes, low byte first: a width of 640 becomes 128, 2.
            byte[] fBuf = {3, (byte)(Size.X % 256), (byte)(Size.X / 256 % 256), (byte)(Size.Y % 256), (byte)(Size.Y/256 % 256),
                            (byte)(Pos.X % 256), (byte)(Pos.X / 256 % 256), (byte)(Pos.Y % 256), (byte)(Pos.Y/256 % 256)};
            FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fOutStream.SetLength(0);
            fOutStream.Write(fBuf, 0, fBuf.Length);
            fOutStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages("control.cmd", fOutStream);
            fOutStream.Close();
            mod.TcpClose();
        }

        public void SendVaraible(int num, string var)
        { 
             TransferModule mod = new TransferModule(new TransferStatus());
             mod.hostName = hostName;
             mod.port = port;
             if (!mod.TcpConnect())
                 return;
             // Layout is the command byte, an Int16 count of 1, an Int16 variable number, an Int16
             // byte length, then the ASCII text, so num 3 with "ON" comes to 9 bytes. It is sent
             // from memory with sendMultiPackages, not through control.cmd.
             MemoryStream fBufOutStream = new MemoryStream();
             BinaryWriter fBufWriter = new BinaryWriter(fBufOutStream);
             fBufWriter.Write((byte)0x11);// FILECMD_SET_VARIABLES = 17;
             fBufWriter.Write((short)1);// number of varible to send
             fBufWriter.Write((short)num);
             ASCIIEncoding asEncoding = new ASCIIEncoding(); 
             fBufWriter.Write((short)asEncoding.GetByteCount(var));
             fBufWriter.Write(asEncoding.GetBytes(var));
             fBufOutStream.Seek(0, SeekOrigin.Begin);
             mod.sendMultiPackages(fBufOutStream);
             mod.TcpClose();
        }

        public void SendFile(string FileName)
        { 
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;
            // FileMode.Open throws if the file does not exist; the file is sent under the name it
            // was given.
            System.IO.FileStream fInStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fInStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages(FileName, fInStream);

            fInStream.Close();        
            mod.TcpClose();
        }

        /// <summary>
        /// First payload byte of a control command. SendSignReboot and SendDeleteFilesNotInSchedule
        /// use these fields, while other senders write literal bytes with the same values.
        /// </summary>
        public static int FILECMD_SET_SCHE=1;
        public static int FILECMD_CLEAR_SCHE=2;
        public static int FILECMD_SET_POS=3;
        public static int FILECMD_SAVE_SCHE=4;
        public static int FILECMD_HOTKEY=5;
        public static int FILECMD_RENAME_FILE=6;
        public static int FILECMD_DEL_FILE_NOT_IN_SCHE = 7;
        public static int FILECMD_READ_DATE_TIME = 8;
        public static int FILECMD_EXECUTE_APP =9;
        public static int FILECMD_REQUEST_REG = 10;
        public static int FILECMD_SET_BR=  11;
        public static int FILECMD_RESTART_CONTROLLER = 12;
	    public static int FILECMD_GET_SIGN_INFO = 13;
        public static int FILECMD_SET_PASSWORD = 14;
        public static int FILECMD_SET_VARIABLES = 17;
        public static int FILECMD_SET_STARTUP_INFO = 18;

        public void SendSignReboot()
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;
            byte[] fBuf = { (byte)FILECMD_RESTART_CONTROLLER }; 
            FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fOutStream.SetLength(0);
            fOutStream.Write(fBuf, 0, fBuf.Length);
            fOutStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages("control.cmd", fOutStream);
            fOutStream.Close();      
            mod.TcpClose();
        }

        public void SendDeleteFilesNotInSchedule()
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;
            byte[] fBuf = { (byte)FILECMD_DEL_FILE_NOT_IN_SCHE};
            FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fOutStream.SetLength(0);
            fOutStream.Write(fBuf, 0, fBuf.Length);
            fOutStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages("control.cmd", fOutStream);
            fOutStream.Close();
            mod.TcpClose();
        }

        public void SendQueryFileInfo(string FileName)
        { 
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;
            MemoryStream fBufOutStream = new MemoryStream();
            fBufOutStream.SetLength(0);
            BinaryWriter fBufWriter = new BinaryWriter(fBufOutStream);
            fBufWriter.Write((byte)11);// queryFileInfo
            // Query payload is byte 11, a one-byte name length (so the name must be at most 255
            // chars), then the name chars. The call waits for a 0x0c reply, which receiveFileInfo
            // parses, and the ACK is sent whether or not a reply arrived.
            fBufWriter.Write((byte)FileName.Length);
            fBufWriter.Write(FileName.ToCharArray());
   
            fBufOutStream.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = mod.sendMultiPackagesWaitForAns(fBufOutStream, 0x0c);
            fBufOutStream.Close();
            if (ret == TransferModule.CommunicationResult.cSuccess)
                vgaModel.receiveFileInfo(mod.receivedPackage);
            mod.sendACKPackage();
            mod.TcpClose();
        }
     
        public void SendNewScheduleFile(string FileName, DateTime startDateTime, DateTime endDateTime)
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;

            FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);  
            fOutStream.SetLength(0);
            BinaryWriter fBufWriter = new BinaryWriter(fOutStream);
            // Schedule payload is an index byte, a weekday byte, the start and end dates as
            // converted by GalraNoUtilities, the start and end times as hour, minute and second
            // bytes, then an Int32 length and the ASCII file name. Only the date part goes into
            // the converted values; the time of day is sent separately as three bytes for each
            // end.
            fBufWriter.Write((byte)1); //#01   index of sche
            fBufWriter.Write((byte)127); //#7F,  weekday
            fBufWriter.Write(GalraNoUtilities.DateTimeToTDateTime(startDateTime.Date));
            fBufWriter.Write(GalraNoUtilities.DateTimeToTDateTime(endDateTime.Date));
            
            fBufWriter.Write((byte)startDateTime.Hour); //time
            fBufWriter.Write((byte)startDateTime.Minute); //time
            fBufWriter.Write((byte)startDateTime.Second); //time

            fBufWriter.Write((byte)endDateTime.Hour); //time
            fBufWriter.Write((byte)endDateTime.Minute); //time
            fBufWriter.Write((byte)endDateTime.Second); //time

            ASCIIEncoding asEncoding = new ASCIIEncoding();
            fBufWriter.Write(asEncoding.GetByteCount(FileName));
            fBufWriter.Write(asEncoding.GetBytes(FileName));
            
            fOutStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages("control.cmd", fOutStream);
            fOutStream.Close();
            mod.TcpClose();
        }

        /// <summary>
        /// Same layout as the string overload, with the raw bytes of buf in place of the ASCII
        /// name.
        /// </summary>
        public void SendNewScheduleFile(byte[] buf, DateTime startDateTime, DateTime endDateTime)
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;

            FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);  
            fOutStream.SetLength(0);
            BinaryWriter fBufWriter = new BinaryWriter(fOutStream);
            fBufWriter.Write((byte)1); //#01   index of sche
            fBufWriter.Write((byte)127); //#7F,  weekday
            fBufWriter.Write(GalraNoUtilities.DateTimeToTDateTime(startDateTime.Date));
            fBufWriter.Write(GalraNoUtilities.DateTimeToTDateTime(endDateTime.Date));
            
            fBufWriter.Write((byte)startDateTime.Hour); //time
            fBufWriter.Write((byte)startDateTime.Minute); //time
            fBufWriter.Write((byte)startDateTime.Second); //time

            fBufWriter.Write((byte)endDateTime.Hour); //time
            fBufWriter.Write((byte)endDateTime.Minute); //time
            fBufWriter.Write((byte)endDateTime.Second); //time

            fBufWriter.Write(buf.Length);
            fBufWriter.Write(buf, 0, buf.Length); 
            
            fOutStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages("control.cmd", fOutStream);
            fOutStream.Close();
            mod.TcpClose();
        }

        public void SendManualBrightness(bool hwMode, int temp, byte[] brSchedule)
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;
            FileStream fOutStream = new FileStream("control.cmd", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fOutStream.SetLength(0);

            BinaryWriter fBufWriter = new BinaryWriter(fOutStream);
            // Brightness payload is command 0x0b (FILECMD_SET_BR), an Int32 marker, a mode of 0xAA
            // for hwMode or 0x55, Int32 values 0x23, temp and 100, then the first 12 bytes of
            // brSchedule. An array shorter than 12 makes BinaryWriter throw an ArgumentException.
            fBufWriter.Write((byte)0x0b);
            
            fBufWriter.Write((int)0x55aaff01);//filecmd magic
            if (hwMode)
                fBufWriter.Write((int)0xAA);
            else
                fBufWriter.Write((int)0x55);
            fBufWriter.Write((int)0x23);
            fBufWriter.Write((int)temp);
            fBufWriter.Write(100);
            fBufWriter.Write(brSchedule, 0, 12);

            fOutStream.Seek(0, SeekOrigin.Begin);
            mod.sendFilePackages("control.cmd", fOutStream);
            fOutStream.Close();
            mod.TcpClose();
        }

        /// <summary>
        /// Holds the last parsed reply; both query methods share it, and it carries over between
        /// calls.
        /// </summary>
        VgaSignModel vgaModel = new VgaSignModel();

        public void SendReceiveSignInfo()
        {
            TransferModule mod = new TransferModule(new TransferStatus());
            mod.hostName = hostName;
            mod.port = port;
            if (!mod.TcpConnect())
                return;

            MemoryStream fBufOutStream = new MemoryStream();
            fBufOutStream.SetLength(0);
            BinaryWriter fBufWriter = new BinaryWriter(fBufOutStream);

            // Sends 13, the value of CMD_M_ReturnSignInfo in ClientPackageMgr, and waits for 14
            // (CMD_M_ReceiveSignInfo); the ACK follows in either case.
            fBufWriter.Write((byte)13);// cmd_M_ReturnSignInfo
   
            fBufOutStream.Seek(0, SeekOrigin.Begin);
            TransferModule.CommunicationResult ret = mod.sendMultiPackagesWaitForAns(fBufOutStream, (byte)14);// CMD_M_ReceiveSignInfo
            fBufOutStream.Close();
            if (ret == TransferModule.CommunicationResult.cSuccess)
                vgaModel.receiveSignInfo(mod.receivedPackage);
            mod.sendACKPackage();
            mod.TcpClose();
 
        }
     
      
    }
}
