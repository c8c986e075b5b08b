/*
 * Shows the progress of a schedule download from a sign controller at a given IP and port.
 * ReceiveScheduleFile runs the transfer on a background thread, and success sets allDownloaded. A
 * 300 ms UI timer polls the controller's status text and byte counters and redraws the labels,
 * progress bar and speed. The Abort button returns OK once the download has finished and Cancel
 * otherwise, cancels the controller's command, and may abort the worker and close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Threading;

namespace GalraNo.VgaCommincation
{
    public class FormReceiveFile : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX buttonXAbort;
        private DevComponents.DotNetBar.LabelX labelXTotalSpeed;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarXTotal;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXReceivedMB;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXSizeMB;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX LabelXFileName;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.Timer timerUpdate;
        private LabelX labelXResponse;
        private LabelX labelX3;
        private VgaSignCommController vgaCommCtrl;
        private DateTime startDateTime;
        /// <summary>
        /// Holds at most one transfer thread, because ReceiveScheduleFile aborts any live one
        /// before replacing it.
        /// </summary>
        private Thread CommThread;
        public VgaSignCommController.ScheduleSendStatus ScheduleStatus;
  
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonXAbort = new DevComponents.DotNetBar.ButtonX();
            this.labelXTotalSpeed = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.progressBarXTotal = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.textBoxXReceivedMB = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXSizeMB = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.LabelXFileName = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.labelXResponse = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // buttonXAbort
            this.buttonXAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonXAbort.Location = new System.Drawing.Point(120, 142);
            this.buttonXAbort.Name = "buttonXAbort";
            this.buttonXAbort.Size = new System.Drawing.Size(262, 32);
            this.buttonXAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAbort.TabIndex = 34;
            this.buttonXAbort.Text = "Abort";
            this.buttonXAbort.Click += new System.EventHandler(this.buttonXAbort_Click);
            // labelXTotalSpeed
            this.labelXTotalSpeed.BackgroundStyle.Class = "";
            this.labelXTotalSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalSpeed.Location = new System.Drawing.Point(387, 84);
            this.labelXTotalSpeed.Name = "labelXTotalSpeed";
            this.labelXTotalSpeed.Size = new System.Drawing.Size(89, 23);
            this.labelXTotalSpeed.TabIndex = 33;
            this.labelXTotalSpeed.Text = "0";
            // labelX10
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(336, 84);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(45, 23);
            this.labelX10.TabIndex = 31;
            this.labelX10.Text = "Speed:";
            this.labelX10.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelX8
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(28, 84);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(86, 23);
            this.labelX8.TabIndex = 29;
            this.labelX8.Text = "Total:";
            // progressBarXTotal
            this.progressBarXTotal.BackgroundStyle.Class = "";
            this.progressBarXTotal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarXTotal.Location = new System.Drawing.Point(27, 113);
            this.progressBarXTotal.Name = "progressBarXTotal";
            this.progressBarXTotal.Size = new System.Drawing.Size(448, 23);
            this.progressBarXTotal.TabIndex = 27;
            this.progressBarXTotal.Text = "progressBarX2";
            // textBoxXReceivedMB
            this.textBoxXReceivedMB.Border.Class = "TextBoxBorder";
            this.textBoxXReceivedMB.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXReceivedMB.Location = new System.Drawing.Point(311, 58);
            this.textBoxXReceivedMB.Name = "textBoxXReceivedMB";
            this.textBoxXReceivedMB.Size = new System.Drawing.Size(100, 20);
            this.textBoxXReceivedMB.TabIndex = 26;
            // textBoxXSizeMB
            this.textBoxXSizeMB.Border.Class = "TextBoxBorder";
            this.textBoxXSizeMB.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXSizeMB.Location = new System.Drawing.Point(105, 58);
            this.textBoxXSizeMB.Name = "textBoxXSizeMB";
            this.textBoxXSizeMB.Size = new System.Drawing.Size(100, 20);
            this.textBoxXSizeMB.TabIndex = 25;
            // labelX7
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(417, 57);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(30, 23);
            this.labelX7.TabIndex = 24;
            this.labelX7.Text = "MB";
            // labelX6
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.labelX6.Location = new System.Drawing.Point(249, 57);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(56, 23);
            this.labelX6.TabIndex = 23;
            this.labelX6.Text = "Received:";
            this.labelX6.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelX5
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(211, 57);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(32, 23);
            this.labelX5.TabIndex = 22;
            this.labelX5.Text = "MB";
            // labelX4
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.labelX4.Location = new System.Drawing.Point(56, 57);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(43, 23);
            this.labelX4.TabIndex = 21;
            this.labelX4.Text = "Size:";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            // LabelXFileName
            this.LabelXFileName.BackgroundStyle.Class = "";
            this.LabelXFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelXFileName.Location = new System.Drawing.Point(105, 37);
            this.LabelXFileName.Name = "LabelXFileName";
            this.LabelXFileName.Size = new System.Drawing.Size(369, 15);
            this.LabelXFileName.TabIndex = 19;
            this.LabelXFileName.Text = "_";
            // labelX1
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(39, 37);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(53, 15);
            this.labelX1.TabIndex = 18;
            this.labelX1.Text = "FileName:";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // timerUpdate
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 300;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // labelXResponse
            this.labelXResponse.BackgroundStyle.Class = "";
            this.labelXResponse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXResponse.Location = new System.Drawing.Point(105, 16);
            this.labelXResponse.Name = "labelXResponse";
            this.labelXResponse.Size = new System.Drawing.Size(369, 15);
            this.labelXResponse.TabIndex = 35;
            // labelX3
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(26, 16);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(66, 15);
            this.labelX3.TabIndex = 36;
            this.labelX3.Text = "Receive File:";
            // FormReceiveFile
            this.ClientSize = new System.Drawing.Size(502, 186);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelXResponse);
            this.Controls.Add(this.buttonXAbort);
            this.Controls.Add(this.labelXTotalSpeed);
            this.Controls.Add(this.labelX10);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.progressBarXTotal);
            this.Controls.Add(this.textBoxXReceivedMB);
            this.Controls.Add(this.textBoxXSizeMB);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.LabelXFileName);
            this.Controls.Add(this.labelX1);
            this.Name = "FormReceiveFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormReceiveFile";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Written by the worker thread and read by the timer on the UI thread.
        /// </summary>
        private bool allDownloaded = false;
        /// <summary>
        /// Starts at 10 so the first tick already refreshes the speed label.
        /// </summary>
        private int tranSpeedWatch = 10;

        public FormReceiveFile(string ip, int port)
        {
            InitializeComponent();

            vgaCommCtrl = new VgaSignCommController(ip, port);
            // Speed is averaged over the time since construction, so any delay before
            // ReceiveScheduleFile is called lowers it.
            startDateTime = DateTime.Now;
        }

        private void buttonXAbort_Click(object sender, EventArgs e)
        {
            if (allDownloaded)
                DialogResult = System.Windows.Forms.DialogResult.OK;
            else
                DialogResult = System.Windows.Forms.DialogResult.Cancel;

            vgaCommCtrl.cancelCmd();
            // Counts checks of the worker; once ten checks find it still alive, it sleeps 100 ms,
            // aborts the worker and closes the form.
            int TO_count = 10;
            while (CommThread != null && CommThread.IsAlive)
            {
                TO_count--;
                if (TO_count <= 0)//Forced Cleanup
                {
                    Thread.Sleep(100);
                    CommThread.Abort();
                    Close();
                    return;
                }
            }
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (!allDownloaded)
            {
                this.labelXResponse.Text = vgaCommCtrl.TransferStatus.Status;
                if (vgaCommCtrl.TotalDownloadBytes > 0)
                {
                    this.progressBarXTotal.Value =
                        (int)Math.Round((vgaCommCtrl.TotalDownloadBytesReceived / vgaCommCtrl.TotalDownloadBytes) * 100);
                    this.textBoxXReceivedMB.Text =
                        (vgaCommCtrl.TotalDownloadBytesReceived / 1024 / 1024).ToString("F2");
                    this.textBoxXSizeMB.Text =
                        (vgaCommCtrl.TotalDownloadBytes / 1024 / 1024).ToString("F2");
                    // Gives kilobytes per second: 3,072,000 bytes received 10 s after construction
                    // shows 300.00KB.
                    if (tranSpeedWatch >= 10)
                        this.labelXTotalSpeed.Text =
                            (vgaCommCtrl.TotalDownloadBytesReceived / 1024 / (DateTime.Now.Subtract(startDateTime).TotalSeconds)).ToString("F2") + "KB";
                }
                else
                {
                    this.progressBarXTotal.Value = 0;
                    this.textBoxXReceivedMB.Text = "--";
                    this.textBoxXSizeMB.Text = "--";
                    this.labelXTotalSpeed.Text = "0";
                }
            }
            else
            {
                // After success the counters are no longer read, and the received box mirrors the
                // last size shown.
                this.textBoxXReceivedMB.Text = this.textBoxXSizeMB.Text;
                this.buttonXAbort.Text = "All Files Are Downloaded, Close";
                this.progressBarXTotal.Value = 100;
                this.labelXResponse.Text = "Downloaded!";
            }

            // After an update the counter resets to 0 and is incremented to 1. It reaches 10 again
            // after nine more ticks, so the speed refreshes every tenth tick, about every 3 s.
            if (tranSpeedWatch >= 10)
                tranSpeedWatch = 0;
            tranSpeedWatch++;
        }

        private void tReceiveSchedule(string filepath)
        {
            // Runs on CommThread; a false result leaves allDownloaded unset, so the timer keeps
            // showing controller status.
            if (vgaCommCtrl.SendReceiveCurrentSchedule(filepath))
                allDownloaded = true;
        }

        public void ReceiveScheduleFile(string filepath)
        {
            if (CommThread != null && CommThread.IsAlive)
            {
                CommThread.Abort();
                // Spins until the aborted thread has ended, so the new transfer does not start
                // while the old one is still alive.
                do { } while (CommThread.IsAlive);
            }
            LabelXFileName.Text = "Sign Schedule";
            CommThread = new Thread(() => tReceiveSchedule(filepath));
            CommThread.Start();
        }
    }
}
