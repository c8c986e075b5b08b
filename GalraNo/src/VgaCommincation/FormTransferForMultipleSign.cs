/*
 * Shows a dialog that sends one schedule collection to several sign controllers and reports each
 * controller's progress in a grid. SendSchedule builds one grid row and one FileSender per
 * controller, then starts a dispatcher thread that walks the controllers in order. For each
 * controller, the dispatcher waits for a free slot in CommThread before starting a worker that
 * calls SendNewSchedule. A UI timer polls each sender's controller object and copies the status
 * text and percentages into the row cells. The volatile dlgEnd flag, shared by the Cancel handler
 * and the dispatcher, stops dispatching, and Cancel also aborts any running worker.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace GalraNo.VgaCommincation
{
    public class FormTransferForMultipleSign : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXCtrlList;
        private DevComponents.DotNetBar.LabelX LabelList;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn Column4;
        private DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn Column5;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Worker slots: the array has one element, so one controller is sent at a time, and its
        /// length sets how many transfers may run at once.
        /// </summary>
        private System.Threading.Thread[] CommThread = new System.Threading.Thread[1];
        /// <summary>
        /// Binds one grid row to one controller and its connection; Status, CurrentProgress and
        /// TotalProgress read and write row cells 2, 3 and 4 directly, falling back to "" or 0 when
        /// no row is set.
        /// </summary>
        private class FileSender
        {
            #region private Variable Declaration
            private ControllerInfo vgaInfo;
            private DataGridViewRow controllerRow;
            private VgaSignCommController vgaControl;
            private string sendFileName;
            private Thread workThread;
            private VgaSignCommController.ScheduleSendStatus scheduleSendStatus;

            #endregion

            #region Public Variable Declaration

            public DataGridViewRow ControllerRow
            {
                get { return controllerRow; }
                set { controllerRow = value; }
            }

            public VgaSignCommController VgaControl
            {
                get { return vgaControl; }
                set { vgaControl = value; }
            }

            public ControllerInfo ControllerInfo
            {
                get { return vgaInfo; }
                // A null value is ignored, keeping the previous info; a non-null value also fills
                // cell 0 with the name and cell 1 with the IP and port joined by a colon.
                set 
                {
                    if (value != null)
                    {
                        vgaInfo = value;
                        if (ControllerRow != null)
                        {
                            ControllerRow.Cells[0].Value = vgaInfo.Name;
                            ControllerRow.Cells[1].Value = vgaInfo.IPAddr + ":" + vgaInfo.Port;
                        }
                    }
                }
            }

            public string SendFileName
            {
                get { return sendFileName; }
                set { sendFileName = value; }
            }

            public string Status
            {
                get
                {
                    if (ControllerRow != null)
                        return (string)ControllerRow.Cells[2].Value;
                    else
                        return "";
                }
                set
                {
                    if (ControllerRow != null)
                        ControllerRow.Cells[2].Value = value;
                }
            }
            public int CurrentProgress
            {
                get
                {
                    if (ControllerRow != null)
                        return (int)ControllerRow.Cells[3].Value;
                    else
                        return 0;
                }
                set
                {
                    if (ControllerRow != null)
                        ControllerRow.Cells[3].Value = value;
                }
            }

            public int TotalProgress
            {
                get
                {
                    if (ControllerRow != null)
                        return (int)ControllerRow.Cells[4].Value;
                    else
                        return 0;
                }
                set
                {
                    if (ControllerRow != null)
                        ControllerRow.Cells[4].Value = value;
                }
            }

            public Thread WorkThread
            {
                get { return workThread; }
                set { workThread = value; }
            }

            public VgaSignCommController.ScheduleSendStatus ScheduleSendStatus
            {
                get { return scheduleSendStatus; }
                set { scheduleSendStatus = value; }
            }

            #endregion

            #region Constructor

            public FileSender(DataGridViewRow controllerRow)
            {
                this.ControllerRow = controllerRow;
            }

            #endregion

        }

        /// <summary>
        /// Entry i belongs to controllers[i]; the dispatcher depends on this order when it picks
        /// senders by fileIndex.
        /// </summary>
        private List<FileSender> FileSenderList = new List<FileSender>();
        /// <summary>
        /// Volatile so the dispatcher thread sees the write made by the Cancel handler on the UI
        /// thread.
        /// </summary>
        private volatile bool dlgEnd = false;

        public FormTransferForMultipleSign()
        {
            InitializeComponent();
            FileSenderList.Clear();
        }

        public void SendSchedule(List<ControllerInfo> controllers, GalraNo.Scheduler.ScheduleCollection sche)
        { 
            int i;
            int k;
            Thread thrd;
            //initial the frmTransfer
            FileSenderList.Clear();
            dataGridViewXCtrlList.Rows.Clear();
            // Rows were just cleared, so the row index k and the sender index i stay equal.
            for (i = 0; i < controllers.Count; i++)
            {
                k = dataGridViewXCtrlList.Rows.Add();
                FileSenderList.Add(new FileSender(this.dataGridViewXCtrlList.Rows[k]));
                FileSenderList[i].ControllerInfo = controllers[i];
            }

            // Runs dispatching on a background thread so this method returns at once and the
            // dialog stays responsive.
            thrd = new Thread(delegate() { tMultipleSendSchedule(controllers, sche); });
            thrd.Start();

        }

        /// <summary>
        /// fileIndex advances once per dispatched controller, in step with the foreach, so
        /// FileSenderList[fileIndex] is always the row created for ctrl. A dlgEnd break leaves only
        /// the while loop; each remaining controller then breaks again at once, so the method ends
        /// quickly.
        /// </summary>
        void tMultipleSendSchedule(List<ControllerInfo> controllers, GalraNo.Scheduler.ScheduleCollection sche) 
        { 
            int fileIndex = 0;
            bool sendStatus;
            //Send the Schedule
            foreach (ControllerInfo ctrl in controllers)
            {
                sendStatus = false;
                while (sendStatus == false)
                {
                    if (dlgEnd == true)
                        break;

                    // Even the first controller waits 500 ms. With one slot and three controllers,
                    // the second is started only on the first poll after the first worker's
                    // IsAlive turns false.
                    Thread.Sleep(500);
                    if (dlgEnd == true)
                        break;
                    for (int j = 0; j < CommThread.Length; j++)
                    {
                        if ((CommThread[j] == null) || (CommThread[j].IsAlive == false))
                        {
                            // fs is declared inside the loop, so each worker delegate captures its
                            // own sender, not a shared variable.
                            FileSender fs = FileSenderList[fileIndex];
                            fs.ControllerInfo = ctrl;
                            fs.VgaControl = new VgaSignCommController(ctrl.IPAddr, ctrl.Port);
                            CommThread[j] = new System.Threading.Thread(delegate() { tSendNewSchedule(fs, sche); });
                            CommThread[j].Start();
                            // Until WorkThread is set, the timer shows this row as "Wait".
                            fs.WorkThread = CommThread[j];
                            sendStatus = true;
                            fileIndex++;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The result is kept on the sender so the timer can read it after the thread ends. Success
        /// marks the controller synced and On. Any failure clears ScheduleSynced, and only
        /// ErrWakeUp also marks it Off; other errors leave CurrentStatus as it was.
        /// </summary>
        void tSendNewSchedule(FileSender sender, GalraNo.Scheduler.ScheduleCollection sche)
        {
            sender.ScheduleSendStatus = sender.VgaControl.SendNewSchedule(sche);

            if (sender.ScheduleSendStatus == VgaSignCommController.ScheduleSendStatus.Success)
            {
                sender.ControllerInfo.ScheduleSynced = true;
                sender.ControllerInfo.CurrentStatus = ControllerInfo.ControllerStatus.On;
            }
            else
            {
                sender.ControllerInfo.ScheduleSynced = false;
                if (sender.ScheduleSendStatus == VgaSignCommController.ScheduleSendStatus.ErrWakeUp)
                {
                    sender.ControllerInfo.CurrentStatus = ControllerInfo.ControllerStatus.Off;
                }
            }
        }

        /// <summary>
        /// Stores the additional-schedule result on the sender, where the timer reads it the same
        /// way as for a new schedule.
        /// </summary>
        void tSendAdditionalSchedule(FileSender sender, GalraNo.Scheduler.ScheduleCollection sche)
        {
            sender.ScheduleSendStatus = sender.VgaControl.SendAdditionalSchedule(sche);
        }

        /// <summary>
        /// The flag is set first so the dispatcher starts no new worker while live ones are being
        /// aborted; each abort is followed by a 50 ms pause before the next slot is checked.
        /// </summary>
        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            dlgEnd = true;
            for (int i = 0; i < CommThread.Length; i++)
            {
                if (CommThread[i] != null && (CommThread[i].IsAlive == true))
                {
                    CommThread[i].Abort();
                    Thread.Sleep(50);
                }
            }

            this.Close();
        }

        /// <summary>
        /// Runs on the UI thread at the timer's default interval, since none is set. For every
        /// running worker it computes percentages. For example, 3000 bytes already uploaded plus
        /// 1000 sent of the current file, out of 8000 total, gives 50 total; 1000 sent of a
        /// 4000-byte file gives 25 for the file. Both values are capped at 100, and a zero
        /// denominator yields 0.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int successCount = 0;
            foreach (FileSender fileSender in FileSenderList)
            {
                if (fileSender.WorkThread != null)
                {
                    fileSender.Status = fileSender.VgaControl.TransferStatus.Status;
                    // A finished worker reaching Success is set to 100/100 and counted; a failed
                    // one keeps its last percentages and status text.
                    if (fileSender.WorkThread.IsAlive == false)
                    {
                        if (fileSender.ScheduleSendStatus == VgaSignCommController.ScheduleSendStatus.Success)
                        {
                            fileSender.CurrentProgress = 100;
                            fileSender.TotalProgress = 100;
                            successCount++;
                        }
                        else
                        { 
                            //Error
                        }
                    }
                    else
                    {
                        if (fileSender.VgaControl.TotalUploadBytes > 0)
                        {
                            fileSender.TotalProgress = Math.Min(100, (int)Math.Round(
                                ((double)(fileSender.VgaControl.TotalUploadBytesSent + 
                                 fileSender.VgaControl.TransferStatus.TotalBytesSend)
                                / fileSender.VgaControl.TotalUploadBytes) * 100));
                        }
                        else
                            fileSender.TotalProgress = 0;

                        if (fileSender.VgaControl.TransferStatus.FileSize > 0)
                        {
                            fileSender.CurrentProgress = Math.Min(100, (int)Math.Round(
                                (double)fileSender.VgaControl.TransferStatus.TotalBytesSend
                                / fileSender.VgaControl.TransferStatus.FileSize * 100));
                        }
                        else
                        {
                            fileSender.CurrentProgress = 0;
                        }
                    }
                }
                else
                {
                    fileSender.Status = "Wait";
                }
            }

            // Turns to "Done" only when every sender finished with Success; with an empty list, 0
            // equals 0, so it shows at once.
            if (successCount == FileSenderList.Count)
            {
                buttonXCancel.Text = "Done";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns timer1, so disposing it stops the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order here fixes the cell indices 0 to 4 used by FileSender, and the timer is
        /// enabled as soon as the form is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewXCtrlList = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn();
            this.Column5 = new DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn();
            this.LabelList = new DevComponents.DotNetBar.LabelX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXCtrlList)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewXCtrlList
            // 
            this.dataGridViewXCtrlList.AllowUserToAddRows = false;
            this.dataGridViewXCtrlList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXCtrlList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXCtrlList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXCtrlList.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXCtrlList.Location = new System.Drawing.Point(15, 34);
            this.dataGridViewXCtrlList.Name = "dataGridViewXCtrlList";
            this.dataGridViewXCtrlList.Size = new System.Drawing.Size(592, 269);
            this.dataGridViewXCtrlList.TabIndex = 6;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "IP";
            this.Column2.Name = "Column2";
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Status";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "File Progress";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column4.Text = null;
            this.Column4.Width = 150;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Total Progress";
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column5.Text = null;
            this.Column5.Width = 150;
            // 
            // LabelList
            // 
            this.LabelList.BackgroundStyle.Class = "";
            this.LabelList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelList.Location = new System.Drawing.Point(15, 5);
            this.LabelList.Name = "LabelList";
            this.LabelList.Size = new System.Drawing.Size(236, 23);
            this.LabelList.TabIndex = 5;
            this.LabelList.Text = "Controller List:";
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(265, 309);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(92, 33);
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCancel.TabIndex = 4;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormTransferForMultipleSign
            // 
            this.ClientSize = new System.Drawing.Size(623, 348);
            this.Controls.Add(this.dataGridViewXCtrlList);
            this.Controls.Add(this.LabelList);
            this.Controls.Add(this.buttonXCancel);
            this.Name = "FormTransferForMultipleSign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Transfer";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXCtrlList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
