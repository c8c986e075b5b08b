/*
 * Shows a progress dialog while a worker thread sends a queued list of files through a
 * TClientControl. Callers queue files with AddUploadFile, and the Shown event starts the thread.
 * The worker makes up to three passes, sending only files not yet marked sent, and posts its log
 * lines to the UI through Invoke. A 300 ms timer reads the shared byte counters plus the client's
 * FileSentSize to draw the bar, speed and estimate. It closes the form once the thread has
 * stopped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TokenLibrary;

namespace GalraNo.Remote
{
    public partial class FileSendProgressForm : DevComponents.DotNetBar.Office2007Form
    {
        public long TotalSize {
            get {return totalSize;}
            set {totalSize = value;}
        }
        public long UploadedSize {
            get {return uploadedSize;}
            set {uploadedSize = value;}
        }
        
        /// <summary>
        /// Start of the whole transfer; the timer divides total bytes sent by the time since this
        /// moment to get the average speed behind the estimate.
        /// </summary>
        public DateTime StartTime;
        public System.Threading.Thread uploadThread;

        private List<UploadFile> Filelist;
        private TClientControl uploadCtrl;

        // define in class FileSendProgressForm
        private long totalSize;
        private long uploadedSize;
        /// <summary>
        /// Byte count at the last speed sample, so each sample measures only the bytes sent since
        /// then.
        /// </summary>
        private long sentFileLen = 0;
        /// <summary>
        /// Counts completed files; the label shows this plus one as the file in progress.
        /// </summary>
        private int UploadedFileCount;
        private DateTime lastSpdChkTime;

        private bool DetailShown;
        private bool uploadCancelled;

        public FileSendProgressForm(TClientControl client)
        {
            this.uploadCtrl = client;
            this.uploadThread = new System.Threading.Thread(this.upload);
            InitializeComponent();
            Filelist = new List<UploadFile>();
            UploadedFileCount = 0;
            StartTime = DateTime.Now;
            this.DetailShown = false;
            this.uploadCancelled = false;
            this.lastSpdChkTime = DateTime.Now;

        }
        /// <summary>
        /// Files that do not exist are skipped silently, and the length is read at this point. All
        /// files must be queued before the form is shown, because the worker enumerates the list
        /// and adding to it during enumeration throws.
        /// </summary>
        public void AddUploadFile(string filename,string dest) {
            if(File.Exists(filename)){
                FileInfo fileinfo = new FileInfo(filename);
                TotalSize = TotalSize+fileinfo.Length;
                Filelist.Add(new UploadFile(filename,dest,fileinfo.Length));
            }
        }

        private void FileSendProgressForm_Shown(object sender, EventArgs e)
        {
            uploadThread.Start();
        }

        /// <summary>
        /// Runs on uploadThread, so every change to a control goes through Invoke. A failed file
        /// stays unsent and is tried again on the next of the three passes. On cancel it returns
        /// before setting DialogResult, and the timer closes the form when the thread stops.
        /// </summary>
        private void upload() {
            this.Invoke(new MethodInvoker(delegate() { this.richTextBoxDetail.Text += "Send File Progress Begin:"; }));
            for (int i = 0; i < 3; i++)
            {
                foreach (UploadFile ufile in Filelist)
                {
                    if (this.uploadCancelled) {return;}
                    if (!ufile.Sent)
                    {
                        this.Invoke(new MethodInvoker(delegate() { RichTextBox rbox = this.richTextBoxDetail; rbox.Text += "\n\nSend " + ufile.Filename + ":"; }));
                        // update richTextBoxDetail and wait for 100ms
                        System.Threading.Thread.Sleep(100);
                        if (this.uploadCtrl.SendFile(ufile.Filename, ufile.Destination))
                        {
                            this.UploadedFileCount++;
                            ufile.Sent = true;
                            UploadedSize += ufile.Length;
                            this.Invoke(new MethodInvoker(delegate() { RichTextBox rbox = this.richTextBoxDetail; rbox.Text += "\n<File Sent> "; }));
                        }
                        else
                        {
                            this.Invoke(new MethodInvoker(delegate() { RichTextBox rbox = this.richTextBoxDetail; rbox.Text += "\n<Error> "; }));
                        }
                    }
                }
            }
            bool fileSent = true;
            foreach (UploadFile ufile in Filelist)
            {
                if (!ufile.Sent)
                {
                    fileSent = false;
                }
            }
            // Setting DialogResult on a modal form closes it: OK only if every file was sent, No
            // otherwise.
            this.Invoke(new MethodInvoker(delegate() { if (fileSent) this.DialogResult = DialogResult.OK; else this.DialogResult = DialogResult.No; }));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Whole-file bytes plus the client's FileSentSize, as a clamped percentage. Example: 3
            // MB done, 1 MB of the current file sent, 10 MB total gives 40.
            int percentage = (int)(((double)(UploadedSize + uploadCtrl.FileSentSize) / (double)TotalSize) * 100);
            if (percentage > 100) {
                percentage = 100;
            }
            else if (percentage < 0) {
                percentage = 0;
            }
            ProgressBarUpload.Value = percentage;
            labelUploadInfo.Text = "Sending File: " + (UploadedFileCount + 1).ToString() +" of " + Filelist.Count;

            // Speed is sampled about every 3 s but always divided by 3, so a longer gap reads
            // higher. Example: 3,145,728 bytes since the last sample gives 1024 KB/s.
            if (DateTime.Now.Subtract(this.lastSpdChkTime).TotalSeconds >= 3) {
                int kbps = (int)((UploadedSize + uploadCtrl.FileSentSize - sentFileLen) / 1024 / 3);
                labelTransSpeed.Text =  " " + kbps + " KB/s";
                sentFileLen = UploadedSize + uploadCtrl.FileSentSize;
                this.lastSpdChkTime = DateTime.Now;
            }

            // Average KB/s over the whole transfer, floored to 1 below. The estimate is remaining
            // bytes / that / 1024. Example: 5,242,880 bytes left at 512 gives 10 sec.
            int transSpeed = (int)((UploadedSize + uploadCtrl.FileSentSize) / DateTime.Now.Subtract(StartTime).TotalSeconds / 1024);
            if (uploadThread.ThreadState == System.Threading.ThreadState.Stopped)
            {
                timer1.Enabled = false;
                Close();
            }

            if (!(transSpeed > 0)) transSpeed = 1;
            labelTimeToFinish.Text = ((TotalSize - (UploadedSize + uploadCtrl.FileSentSize)) / transSpeed / 1024).ToString() + " sec";
        }

        private void buttonDetails_Click(object sender, EventArgs e)
        {
            if (!this.DetailShown)
            {
                // The detail text box sits at y=115, so only the taller height shows it.
                this.Height = 260;
                this.DetailShown = true;
            }
            else
            {
                this.Height = 140;
                this.DetailShown = false;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Asks the client to stop the file in transit; the flag then makes the worker return
            // before starting another file.
            this.uploadCtrl.CancelSendFile();
            this.uploadCancelled = true;
        }
        /// <summary>
        /// Per-file queue entry: source path, destination, length at queue time and whether it has
        /// been sent.
        /// </summary>
        private class UploadFile
        {
            private String filename;
            private String destination;
            private bool sent;
            private long length;


            public String Filename
            {
                get { return filename; }
                set { filename = value; }
            }
            public String Destination
            {
                get { return destination; }
                set { destination = value; }
            }
            public bool Sent
            {
                get { return sent; }
                set { sent = value; }
            }
            public long Length
            {
                get { return length; }
                set { length = value; }
            }


            public UploadFile(string file, string dest,long len)
            {
                this.Filename = file;
                this.Destination = dest;
                this.Length = len;
                this.Sent = false;
            }
        }

    }
}
