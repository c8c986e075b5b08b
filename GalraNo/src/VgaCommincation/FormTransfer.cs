/*
 * Shows a progress dialog while a VgaSignCommController sends schedules or quick media to the
 * given IP and port. Each public Send method aborts any worker thread still running, then starts a
 * new one. That thread makes one blocking call on the controller and sets dlgEnd when the call
 * returns. A UI timer polls the controller's byte counters and TransferStatus to fill the progress
 * bars, sizes and speeds, and closes the form once dlgEnd is set.
 */
namespace GalraNo.VgaCommincation
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using GalraNo.Scheduler;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class FormTransfer : Office2007Form
    {
        private IContainer components = null;
        /// <summary>
        /// Written by the worker thread and read by timerUpdater_Tick, which closes the form on the
        /// first tick after it turns true.
        /// </summary>
        private bool dlgEnd = false;
        private int m_intCMD;
        private PanelEx panelEx1;
        private LabelX LabelXFileName;
        private LabelX labelX1;
        private ProgressBarX progressBarXCurrentFile;
        private System.Windows.Forms.Timer timerUpdater;
        private LabelX labelX7;
        private LabelX labelX6;
        private LabelX labelX5;
        private LabelX labelX4;
        private ButtonX buttonXAbort;
        private LabelX labelXTotalSpeed;
        private LabelX labelXFileSpeed;
        private LabelX labelX10;
        private LabelX labelX9;
        private LabelX labelX8;
        private LabelX labelX3;
        private ProgressBarX progressBarXTotal;
        private TextBoxX textBoxXSentMB;
        private TextBoxX textBoxXSizeMB;
        /// <summary>
        /// Taken when the form is built, not when a send starts, so the total speed also counts any
        /// idle time before the transfer begins.
        /// </summary>
        private DateTime startDateTime;
        private Thread CommThread;
        /// <summary>
        /// Filled by the schedule workers with the controller's result, so the caller can read it
        /// after the dialog has closed.
        /// </summary>
        public VgaSignCommController.ScheduleSendStatus ScheduleStatus;
        /// <summary>
        /// Starts at 10 so the first tick refreshes the speed labels at once. After that it counts
        /// 1 to 10, so the speeds refresh on every tenth tick. With the default 100 ms timer
        /// interval, that is about once per second.
        /// </summary>
        private int tranSpeedWatch = 10;
        private VgaSignCommController vgaCommCtrl;
        public FormTransfer(string ip,int port)
        {
            this.InitializeComponent();
            this.vgaCommCtrl = new VgaSignCommController(ip,port);
            this.startDateTime = DateTime.Now;

            // Centers the form on the primary screen. For example, a 1920-pixel-wide screen and a
            // 534-pixel-wide form give x = 1386 / 2 = 693.
            int swidth = Screen.PrimaryScreen.Bounds.Width, sheight = Screen.PrimaryScreen.Bounds.Height;
            int x = swidth - this.Width, y = sheight - this.Height;
            this.Location = new Point(x / 2, y / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelEx1 = new PanelEx();
            this.buttonXAbort = new ButtonX();
            this.labelXTotalSpeed = new LabelX();
            this.labelXFileSpeed = new LabelX();
            this.labelX10 = new LabelX();
            this.labelX9 = new LabelX();
            this.labelX8 = new LabelX();
            this.labelX3 = new LabelX();
            this.progressBarXTotal = new ProgressBarX();
            this.textBoxXSentMB = new TextBoxX();
            this.textBoxXSizeMB = new TextBoxX();
            this.labelX7 = new LabelX();
            this.labelX6 = new LabelX();
            this.labelX5 = new LabelX();
            this.labelX4 = new LabelX();
            this.progressBarXCurrentFile = new ProgressBarX();
            this.LabelXFileName = new LabelX();
            this.labelX1 = new LabelX();
            this.timerUpdater = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonXAbort);
            this.panelEx1.Controls.Add(this.labelXTotalSpeed);
            this.panelEx1.Controls.Add(this.labelXFileSpeed);
            this.panelEx1.Controls.Add(this.labelX10);
            this.panelEx1.Controls.Add(this.labelX9);
            this.panelEx1.Controls.Add(this.labelX8);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.progressBarXTotal);
            this.panelEx1.Controls.Add(this.textBoxXSentMB);
            this.panelEx1.Controls.Add(this.textBoxXSizeMB);
            this.panelEx1.Controls.Add(this.labelX7);
            this.panelEx1.Controls.Add(this.labelX6);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.progressBarXCurrentFile);
            this.panelEx1.Controls.Add(this.LabelXFileName);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(534, 232);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Text = "panelEx1";
            // 
            // buttonXAbort
            // 
            this.buttonXAbort.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXAbort.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXAbort.Location = new Point(233, 186);
            this.buttonXAbort.Name = "buttonXAbort";
            this.buttonXAbort.Size = new Size(76, 34);
            this.buttonXAbort.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAbort.TabIndex = 17;
            this.buttonXAbort.Text = "Abort";
            this.buttonXAbort.Click += new EventHandler(this.buttonXAbort_Click);
            // 
            // labelXTotalSpeed
            // 
            this.labelXTotalSpeed.BackgroundStyle.Class = "";
            this.labelXTotalSpeed.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelXTotalSpeed.Location = new Point(429, 128);
            this.labelXTotalSpeed.Name = "labelXTotalSpeed";
            this.labelXTotalSpeed.Size = new Size(75, 23);
            this.labelXTotalSpeed.TabIndex = 16;
            this.labelXTotalSpeed.Text = "0";
            // 
            // labelXFileSpeed
            // 
            this.labelXFileSpeed.BackgroundStyle.Class = "";
            this.labelXFileSpeed.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelXFileSpeed.Location = new Point(429, 70);
            this.labelXFileSpeed.Name = "labelXFileSpeed";
            this.labelXFileSpeed.Size = new Size(75, 23);
            this.labelXFileSpeed.TabIndex = 15;
            this.labelXFileSpeed.Text = "0";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX10.Location = new Point(378, 128);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new Size(45, 23);
            this.labelX10.TabIndex = 14;
            this.labelX10.Text = "Speed:";
            this.labelX10.TextAlignment = StringAlignment.Far;
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX9.Location = new Point(378, 70);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new Size(45, 23);
            this.labelX9.TabIndex = 13;
            this.labelX9.Text = "Speed:";
            this.labelX9.TextAlignment = StringAlignment.Far;
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX8.Location = new Point(42, 128);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new Size(86, 23);
            this.labelX8.TabIndex = 12;
            this.labelX8.Text = "Total:";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(42, 70);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(75, 23);
            this.labelX3.TabIndex = 11;
            this.labelX3.Text = "Progress:";
            // 
            // progressBarXTotal
            // 
            this.progressBarXTotal.BackgroundStyle.Class = "";
            this.progressBarXTotal.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBarXTotal.Location = new Point(42, 157);
            this.progressBarXTotal.Name = "progressBarXTotal";
            this.progressBarXTotal.Size = new Size(448, 23);
            this.progressBarXTotal.TabIndex = 10;
            this.progressBarXTotal.Text = "progressBarX2";
            // 
            // textBoxXSentMB
            // 
            this.textBoxXSentMB.Border.Class = "TextBoxBorder";
            this.textBoxXSentMB.Border.CornerType = eCornerType.Square;
            this.textBoxXSentMB.Location = new Point(307, 41);
            this.textBoxXSentMB.Name = "textBoxXSentMB";
            this.textBoxXSentMB.Size = new Size(100, 20);
            this.textBoxXSentMB.TabIndex = 9;
            // 
            // textBoxXSizeMB
            // 
            this.textBoxXSizeMB.Border.Class = "TextBoxBorder";
            this.textBoxXSizeMB.Border.CornerType = eCornerType.Square;
            this.textBoxXSizeMB.Location = new Point(112, 41);
            this.textBoxXSizeMB.Name = "textBoxXSizeMB";
            this.textBoxXSizeMB.Size = new Size(100, 20);
            this.textBoxXSizeMB.TabIndex = 8;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX7.Location = new Point(413, 41);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(30, 23);
            this.labelX7.TabIndex = 7;
            this.labelX7.Text = "MB";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX6.ImagePosition = eImagePosition.Right;
            this.labelX6.Location = new Point(257, 41);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new Size(44, 23);
            this.labelX6.TabIndex = 6;
            this.labelX6.Text = "Sent:";
            this.labelX6.TextAlignment = StringAlignment.Far;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX5.Location = new Point(218, 41);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new Size(32, 23);
            this.labelX5.TabIndex = 5;
            this.labelX5.Text = "MB";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.ImagePosition = eImagePosition.Right;
            this.labelX4.Location = new Point(63, 41);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(43, 23);
            this.labelX4.TabIndex = 4;
            this.labelX4.Text = "Size:";
            this.labelX4.TextAlignment = StringAlignment.Far;
            // 
            // progressBarXCurrentFile
            // 
            this.progressBarXCurrentFile.BackgroundStyle.Class = "";
            this.progressBarXCurrentFile.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBarXCurrentFile.Location = new Point(42, 99);
            this.progressBarXCurrentFile.Name = "progressBarXCurrentFile";
            this.progressBarXCurrentFile.Size = new Size(448, 23);
            this.progressBarXCurrentFile.TabIndex = 2;
            this.progressBarXCurrentFile.Text = "progressBarX1";
            // 
            // LabelXFileName
            // 
            this.LabelXFileName.BackgroundStyle.Class = "";
            this.LabelXFileName.BackgroundStyle.CornerType = eCornerType.Square;
            this.LabelXFileName.Location = new Point(112, 11);
            this.LabelXFileName.Name = "LabelXFileName";
            this.LabelXFileName.Size = new Size(242, 22);
            this.LabelXFileName.TabIndex = 1;
            this.LabelXFileName.Text = "_";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(42, 11);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(59, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "FileName:";
            this.labelX1.TextAlignment = StringAlignment.Far;
            // 
            // timerUpdater
            // 
            this.timerUpdater.Enabled = true;
            this.timerUpdater.Tick += new EventHandler(this.timerUpdater_Tick);
            // 
            // FormTransfer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 232);
            this.Controls.Add(this.panelEx1);
            this.Name = "FormTransfer";
            this.Text = "Communication";
            this.Load += new EventHandler(this.FormTransfer_Load);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void SendGroupSechdule(List<Schedule> scheList)
        {
            
        }
        public void SendAdditionalSchedule(GalraNo.Scheduler.ScheduleCollection sche)
        {
            // Cancel old communication, if any
            if (CommThread != null && CommThread.IsAlive)
            {
                // Only one worker may use vgaCommCtrl at a time, so the old thread is aborted and
                // waited on until it has ended before a new one starts.
                CommThread.Abort();
                while (CommThread.IsAlive == true) ;
            }
            // The lambda captures sche, so the new thread sends exactly the collection passed to
            // this call.
            CommThread = new Thread(() => this.tSendAdditionalSchedule(sche));
            CommThread.Start();
        }
        public void SendSchedule(GalraNo.Scheduler.ScheduleCollection sche)
        {
            // Cancel old communication, if any
            if (CommThread != null && CommThread.IsAlive)
            {
                CommThread.Abort();
                while (CommThread.IsAlive == true) ;
            }
            CommThread = new Thread(() => this.tSendNewSchedule(sche));
            CommThread.Start();
        }

        public void SendQuickMedia(string FileName, int count)
        {
            // Cancel old communication, if any
            if (CommThread != null && CommThread.IsAlive)
            {
                CommThread.Abort();
                while (CommThread.IsAlive == true) ;
            }
            CommThread = new Thread(() => this.tSendQuickMedia(FileName, count));
            CommThread.Start();
        }

        public void SendQuickMedia(byte[] data, int count)
        {
            // Cancel old communication, if any
            if (CommThread != null && CommThread.IsAlive)
            {
                CommThread.Abort();
                while (CommThread.IsAlive == true) ;
            }
            CommThread = new Thread(() => this.tSendQuickMedia(data, count));
            CommThread.Start();
        }

        private void tSendNewSchedule(GalraNo.Scheduler.ScheduleCollection sche)
        {
            // dlgEnd is set only after the blocking send returns, so the dialog stays open for the
            // whole transfer.
            this.ScheduleStatus = this.vgaCommCtrl.SendNewSchedule(sche);
             this.dlgEnd = true;
        }

        private void tSendAdditionalSchedule(GalraNo.Scheduler.ScheduleCollection sche)
        {
            this.ScheduleStatus = this.vgaCommCtrl.SendAdditionalSchedule(sche);
             this.dlgEnd = true;
        }
        public void tSendQuickMedia(string fileName, int playCount)
        {
            this.vgaCommCtrl.SendQuickMedia(fileName, playCount);
            this.dlgEnd = true;
        }
        public void tSendQuickMedia(byte[] data, int playCount)
        {
            this.vgaCommCtrl.SendQuickMedia(data, playCount);
            this.dlgEnd = true;
        }

        private void buttonXAbort_Click(object sender, EventArgs e)
        {
            // Asks the controller to stop first, so the worker can return on its own and let the
            // timer close the form.
            this.vgaCommCtrl.cancelCmd();

            // The loop spins through ten checks without sleeping. If the worker is still alive
            // after that, it waits 100 ms, then aborts the worker and closes the form. If the
            // worker ends earlier, the form is closed by the timer instead.
            int cntWatch = 10;
            while (CommThread != null && CommThread.IsAlive)
            {
                cntWatch--;
                if (cntWatch <= 0)
                {
                    Thread.Sleep(100);
                    CommThread.Abort();
                    this.Close();
                    break;
                }
            }
        }

        private void FormTransfer_Load(object sender, EventArgs e)
        {
            // Centers the form again, using the same calculation as the constructor.
            int swidth = Screen.PrimaryScreen.Bounds.Width, sheight = Screen.PrimaryScreen.Bounds.Height;
            int x = swidth - this.Width, y = sheight - this.Height;
            this.Location = new Point(x / 2, y / 2);
        }

        private void timerUpdater_Tick(object sender, EventArgs e)
        {
            // Closing does not stop this tick, so the progress fields below are still updated once
            // more.
            if (this.dlgEnd)
                this.Close();
 
            // Overall progress
            if (vgaCommCtrl.TotalUploadBytes > 0)
            {
                // Completed bytes plus the current file's bytes, as a percentage of the total,
                // capped at 100. For example, 3 MB done plus 1 MB of the current file out of 8 MB
                // gives 50.
                progressBarXTotal.Value = Math.Min(100, (int)Math.Round(((double)(vgaCommCtrl.TotalUploadBytesSent + vgaCommCtrl.TransferStatus.TotalBytesSend) / vgaCommCtrl.TotalUploadBytes) * 100));
                if (tranSpeedWatch >= 10)
                {
                    // Average KB per second since startDateTime, over all bytes sent so far.
                    labelXTotalSpeed.Text = (((double)(vgaCommCtrl.TotalUploadBytesSent + vgaCommCtrl.TransferStatus.TotalBytesSend) / 1024.0) / DateTime.Now.Subtract(startDateTime).TotalSeconds).ToString("F2") + "KB";
                }
            }
            else
                progressBarXTotal.Value = 0;
           
            //Current file progress
            if (vgaCommCtrl.TransferStatus.FileSize > 0)
            {
                // Progress of the current file only, for example 2 MB of 4 MB gives 50. A FileSize
                // of zero switches the display to the Waiting state below.
                progressBarXCurrentFile.Value = Math.Min(100, (int)Math.Round((vgaCommCtrl.TransferStatus.TotalBytesSend / (double)vgaCommCtrl.TransferStatus.FileSize) * 100));
                LabelXFileName.Text = vgaCommCtrl.TransferStatus.FileName;
                textBoxXSentMB.Text = (vgaCommCtrl.TransferStatus.TotalBytesSend / 1024.0 / 1024.0).ToString("F2");
                textBoxXSizeMB.Text = (vgaCommCtrl.TransferStatus.FileSize / 1024.0 / 1024.0).ToString("F2");
                if (tranSpeedWatch >= 10)
                    labelXFileSpeed.Text = ((vgaCommCtrl.TransferStatus.UploadSpeed() / 1024.0)).ToString("F2") + "KB";

            }
            else
            {
                progressBarXCurrentFile.Value = 0;
                LabelXFileName.Text = "Waiting";
                textBoxXSentMB.Text = "--";
                textBoxXSizeMB.Text = "--";
                labelXFileSpeed.Text = "0";
            }


            // Resets after a refresh tick, so the counter restarts at 1 and the next refresh comes
            // ten ticks later.
            if (tranSpeedWatch >= 10)
                tranSpeedWatch = 0;
            tranSpeedWatch++;

        }
    }
}
