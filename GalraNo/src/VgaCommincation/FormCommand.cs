/*
 * Runs one sign command per call on a background thread and shows its progress in a small dialog.
 * Each public command method stops any worker still running by aborting it and spinning until it
 * ends, sets the caption, then starts a new thread that calls the matching method on the
 * VgaSignCommController built in the constructor. A timer, enabled in the designer, copies the
 * controller's TransferStatus text into the result label and closes the form once the worker has
 * finished and a countdown has run out. Cancel asks the controller to stop, waits briefly, aborts
 * the thread if needed, and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GalraNo.VariableManager;

using System.Net.Sockets;

namespace GalraNo.VgaCommincation
{
    public partial class FormCommand : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Reads through to the controller's VgaInfo on each access, so it reflects whatever the
        /// worker thread has parsed so far.
        /// </summary>
        public VgaSignInfo VgaInfo
        {
            get { return vgaCommCtrl.VgaInfo; }
        }

        /// <summary>
        /// True only after the Cancel button was pressed; the timer closing the form does not set
        /// it.
        /// </summary>
        public Boolean UserCancelled
        {
            get { return UserCancel; }
        }


        private Boolean UserCancel = false;

        /// <summary>
        /// The controller is built here, so every command sent from this form goes to the same ip
        /// and port.
        /// </summary>
        public FormCommand(string ip, int port)
        {
            InitializeComponent();
            vgaCommCtrl = new VgaSignCommController(ip,port);
            // Counted in timer ticks; with the default WinForms Timer interval of 100 ms, 20 ticks
            // keeps the result visible about two seconds after the worker ends.
            timeToHold = 20;
        } 

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            UserCancel = true;
            // Cancelling in the controller first gives the worker a chance to end by itself before
            // any abort.
            vgaCommCtrl.cancelCmd();
            // tryy runs 9, 8, … 0, -1, so the loop sleeps up to eleven times, about 1.1 seconds,
            // before it aborts a thread that is still alive.
            int tryy = 10;
            while (CommThread != null && CommThread.IsAlive)
            {
                tryy--;
                // This sleep runs on the UI thread, so the timer does not tick during the wait.
                Thread.Sleep(100);
                if (tryy < 0)
                {
                    CommThread.Abort();
                    break;
                }
            }
            this.Close();
        }
        
        VgaSignCommController vgaCommCtrl;
        /// <summary>
        /// Holds the only worker; every command method replaces it, so at most one command runs at
        /// a time.
        /// </summary>
        Thread CommThread;

        /// <summary>
        /// Decremented only on ticks where the worker has finished, and never reset, so a second
        /// command on the same form shares what is left of it.
        /// </summary>
        int timeToHold;

        public void SendSignStartUPDisplayInfo(Boolean signSize, Boolean signIP, Boolean signVer)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }


            // Unlike the other commands this one leaves LabelCMD unchanged, so the caption shows
            // the previous command or the designer's "???".
            CommThread = new Thread(() => vgaCommCtrl.SendSignStartUPDisplayInfo(signSize, signIP, signVer));
            CommThread.Start();
        }

        public void SendSignPosAndSize(Point Pos, Point Size)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }

            this.LabelCMD.Text = "Set Sign Position and Size:";

            CommThread = new Thread(() => vgaCommCtrl.SendSignPosAndSize(Pos, Size));
            CommThread.Start();
        }

        public void SendVaraible(int num, string strvar)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }

            this.LabelCMD.Text = "Set Variable:";

            // Replaced before the lambda is built, so the worker sees an empty string instead of
            // null.
            if (strvar == null)
                strvar = "";
            CommThread = new Thread(() => vgaCommCtrl.SendVaraible(num, strvar));
            CommThread.Start();
        }

        public void SendVaraibles(List<VariableItem> vars)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }

            this.LabelCMD.Text = "Set Variables:";

            // The list itself is captured, not a copy, so changes the caller makes while the
            // thread runs are visible to the controller.
            CommThread = new Thread(() => vgaCommCtrl.SendVaraibles(vars));
            CommThread.Start();
        }

        public void ReceiveVaraibles()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }

            this.LabelCMD.Text = "Receive Variables:";

            CommThread = new Thread(() => vgaCommCtrl.ReceiveSignVariables());
            CommThread.Start();
        }
        public void SendDateTime(TimeZoneInfo timeZone)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            LabelCMD.Text = "Sync Time Zone and DateTime";

            CommThread = new Thread(() => vgaCommCtrl.SendDateTime(timeZone));
            CommThread.Start();
        }

        public void SendSignReboot()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            LabelCMD.Text = "Send Reboot command";
            CommThread = new Thread(() => vgaCommCtrl.SendSignReboot());
            CommThread.Start();
        }

        public void SendDeleteFilesNotInSchedule()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Delete Files Not In Schedule";
            CommThread = new Thread(() => vgaCommCtrl.SendDeleteFilesNotInSchedule());
            CommThread.Start();
        }

        public void SendManualBrightness(bool hwMode, int temp, byte[] brSchedule)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Set Brightness";
            // brSchedule is captured by reference like any array, so the caller should not change
            // it while the worker runs.
            CommThread = new Thread(() => vgaCommCtrl.SendManualBrightness(hwMode, temp, brSchedule));
            CommThread.Start();
        }

        public void SendReceiveSignInfo()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Receive Sign Info";
            CommThread = new Thread(() => vgaCommCtrl.SendReceiveSignInfo());
            CommThread.Start();
        }

        public void SendReceivePlayInfo()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Receive Play Info";
            CommThread = new Thread(() => vgaCommCtrl.SendReceivePlayInfo());
            CommThread.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (vgaCommCtrl == null) return;
            // Until the controller has a TransferStatus the countdown does not start, even if the
            // worker has ended.
            if (vgaCommCtrl.TransferStatus == null) return;
            this.labelXResult.Text = vgaCommCtrl.TransferStatus.Status;
            // If no command was ever started CommThread stays null and the timer never closes the
            // form.
            if (CommThread != null)
            {
                if (CommThread.IsAlive == false)
                {
                    timeToHold--;
                    if (timeToHold <= 0)
                        this.Close();
                }
            }

        }

        private void FormCommand_Load(object sender, EventArgs e)
        {

            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;
            // Centres on the primary screen using the outer form size; for example a
            // 1920-pixel-wide screen and a 374-pixel-wide form give an x of (1920 − 374) / 2 =
            // 773.
            int left = width - this.Width;
            int top = height - this.Height;
            this.Location = new Point(left / 2, top / 2);

        }

        internal void SendSignPassword()
        {
        }

        public void SendGetTemperature()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Get Temperature";
            CommThread = new Thread(() => vgaCommCtrl.SendReceiveTemperatureInfo());
            CommThread.Start();
        }

        public void SendSetTemperatureOffset(double offset)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Set Temperature Offset";
            CommThread = new Thread(() => vgaCommCtrl.SendSetTemperatureOffset(offset));
            CommThread.Start();
        }

        public void SendSetTemperatureProtection(bool onoff, int temp, int br)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Set Temperature Protection";
            CommThread = new Thread(() => vgaCommCtrl.SendSetTemperatureProtection(onoff, temp, br));
            CommThread.Start();
        }

        public void SendReceiveScheduleCommand()
        {

        }

        public void SendDimmerThresholdTableCommand(UInt16[] threshold, byte[] level)
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Set Dimmer & Threshold Table";
            CommThread = new Thread(() => vgaCommCtrl.sendDimmerThresholdTable(threshold, level));
            CommThread.Start();
        }

        public void SendGetTemperatureProtection()
        {
            if (CommThread != null)
                if (CommThread.IsAlive)
                {
                    CommThread.Abort();
                    do { } while (CommThread.IsAlive);
                }
            this.LabelCMD.Text = "Get Temperature Protection";
            CommThread = new Thread(() => vgaCommCtrl.SendGetTemperatureProtectionInfo());
            CommThread.Start();
        }
    }
}
