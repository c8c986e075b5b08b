/*
 * Holds the progress of one transfer: a status text, the command or file name, the file size and
 * byte counts. It also derives an upload speed from the bytes sent and the time since StartTime.
 * Reset restores the same values as the constructor and restarts the clock.
 */
using System;
using System.IO;

namespace GalraNo.VgaCommincation
{
    public class TransferStatus
    {
        private string filePath;
        public double TotalBytesSend { get; set; }
        public double TotalBytesReceive { get; set; }
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Bytes per second since StartTime; for example, 10000 bytes after 4 seconds gives 2500. A
        /// zero or negative elapsed time, such as right after Reset, returns 0 instead of dividing.
        /// </summary>
        public double UploadSpeed()
        {
            TimeSpan st= DateTime.Now.Subtract(StartTime);
            if ((double)st.TotalSeconds <= 0) return 0;
            return TotalBytesSend / (double)st.TotalSeconds;
        }

        public double FileSize { get; set; }
        public string CMDName { get; set; }
        public string Status { get; set; }
        public string FileName
        {
            get
            {
                return (filePath == null) ? "" : filePath;
            }
            // Setting a path also sets FileSize from the file on disk. A missing or invalid path,
            // or null, throws inside the try block and leaves FileSize at 0.
            set
            {
                filePath = value;
                if (filePath == "")
                {
                    FileSize = 0;
                }
                else
                {
                    try
                    {
                        FileInfo fi = new FileInfo(FileName);
                        FileSize = fi.Length;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("FileName Error in FileTransferStatus Class;");
                        Console.WriteLine(ex.StackTrace);
                        FileSize = 0;
                    }
                }
            }
        }

        public TransferStatus()
        {
            TotalBytesSend = 0;
            TotalBytesReceive = 0;
            StartTime = DateTime.Now;
            FileName = "";
            CMDName = "";
            Status = "";
        }

        public void Reset()
        {
            TotalBytesSend = 0;
            TotalBytesReceive = 0;
            StartTime = DateTime.Now;
            FileName = "";
            CMDName = "";
            Status = "";
        }
    }

}
