using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace GalraNo.ProcessMgr
{
    class ProcessManager
    {
        /// <summary>
        /// dowork waits about one second per count, so a process not kept alive for about 30
        /// seconds is asked to close.
        /// </summary>
        public const int LIVE_INTERVAL = 30;
        /// <summary>
        /// File Path of the current process
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// Alias name
        /// </summary>
        public string ProcessName { get; set; }
        /// <summary>
        /// Process Start Time
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                if (process == null)
                    return new DateTime(1900, 1, 1);
                else
                    return process.StartTime;
            }
        }
        Process process;
        Thread workThread;
        /// <summary>
        /// if process alive                
        /// </summary>

        public bool Alive
        {
            get 
            {
                if (process == null)
                    return false;
                else
                    return !process.HasExited;
            }
        }
        /// <summary>
        /// Time to Live
        /// </summary>
        public int TimeToLive = LIVE_INTERVAL;

        public ProcessManager(string filename,string processname)
        {
            FilePath = filename;
            ProcessName = processname;
        }

        /// <summary>
        /// live interval count
        /// </summary>
        public void SetProcessAlive()
        {
            TimeToLive = LIVE_INTERVAL;
        }
        /// <summary>
        /// open process
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            process = new Process();
            // Relative FilePath values resolve against the application's folder rather than
            // whatever the current directory was.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            process.StartInfo.FileName = Path.GetFullPath(FilePath);
            process.StartInfo.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            process.StartInfo.UseShellExecute = true;
            try
            {
                bool success = process.Start();
                // The keep-alive countdown runs beside the process and closes it when it runs out.
                workThread = new Thread(dowork);
                workThread.IsBackground = true;
                workThread.Start();
                // Open blocks until the started process exits, polling once a second, and only
                // then returns the result of Start.
                while (!process.HasExited)
                {
                    process.WaitForExit(1000);
                }
                return success;
            }
            catch (Exception)
            {
            }
            // Any failure to start or wait gives false.
            return false;
        }
        /// <summary>
        /// Stop process
        /// </summary>
        public void Stop()
        {
            // Needs a prior Open, since process is only assigned there.
            TimeToLive = -1;
            process.CloseMainWindow();
        }
        /// <summary>
        /// decrement the time to live.
        /// </summary>
        public void dowork()
        {
            while (TimeToLive > 0)
            {
                process.WaitForExit(1000);
                TimeToLive--;
            }
            // Only a countdown that reaches zero closes the window here. Stop leaves TimeToLive at
            // -1 so this step is skipped.
            if (TimeToLive > -1)
                if (!process.HasExited)
                    process.CloseMainWindow();
        }
    }
}
