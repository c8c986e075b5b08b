/*
 * Drives a four-step update of a remote sign from a WinForms dialog. It uploads local patch files,
 * waits for the sign to apply them, reads the serial number and gets it activated, then tells the
 * sign to run the uploaded loader. Network work runs on background threads through a
 * VgaSignCommController. The UI timer polls the controller's transfer status and the shared
 * currentStage field, and enables each step's controls the first time its stage is seen. Worker
 * threads move currentStage forward, and so do the Refresh and Active buttons. The timer only
 * starts the next worker when a new stage appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalraNo.EventLog;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Wizard-like form whose result (DialogResult OK only after stage 5) and UserCancelled flag
    /// tell the caller how the update ended.
    /// </summary>
    public class FormSignUpdate : Office2007Form
    {
        private LabelX labelXStep1;
        private LabelX labelXStep2;
        private LabelX labelXStep3;
        private LabelX labelXStep4;
        private ProgressBarX progressBarXUpload;
        private CircularProgress circularProgressStep2;
        private MaskedTextBoxAdv maskedTextBoxAdvActivate;
        private LabelX labelXStep1Done;
        private LabelX labelXStep2Done;
        private LabelX labelXStep3Done;
        private LabelX labelXStep4Done;
        private ButtonX buttonXCancel;
        private System.Windows.Forms.Timer timer1;
        private LabelX labelXSN;
        private ButtonX buttonXRefreshSN;
        private ButtonX buttonXActive;
        private LabelX labelXStep1Response;
        private LabelX labelXStep2Response;
        private LabelX labelXStep3Response;
        private LabelX labelXStep4Response;
        /// <summary>
        /// Single controller shared by the UI thread, the timer and every worker thread; its
        /// VgaInfo and TransferStatus are read from all of them.
        /// </summary>
        private VgaSignCommController vgaCommCtrl;
        /// <summary>
        /// Holds only the most recently started worker; starting a later step replaces the
        /// reference without waiting for the previous thread.
        /// </summary>
        private Thread CommThread;
        private int timeToHold;
        /// <summary>
        /// Stage machine value: 0 before load, 1 uploading, 2 waiting for the sign, 3 serial number
        /// and activation, 4 executing the loader, 5 finished, -1 failed.
        /// </summary>
        private int currentStage;
        private bool updateFailed;
        /// <summary>
        /// Counts timer ticks spent in stage 2; it is never reset, so the wait happens once per
        /// form.
        /// </summary>
        private int timeToWaitForStep2;
        private bool serialNumberReceived;
        private string SerialNumber;

        /// <summary>
        /// Steps 2–4, the serial number controls and the Active button start disabled; the timer
        /// code later uses their Enabled state to detect the first tick of each stage. The timer is
        /// enabled here without an Interval, so it ticks at the WinForms default of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelXStep1 = new DevComponents.DotNetBar.LabelX();
            this.labelXStep2 = new DevComponents.DotNetBar.LabelX();
            this.labelXStep3 = new DevComponents.DotNetBar.LabelX();
            this.labelXStep4 = new DevComponents.DotNetBar.LabelX();
            this.progressBarXUpload = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.circularProgressStep2 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.maskedTextBoxAdvActivate = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.labelXStep1Done = new DevComponents.DotNetBar.LabelX();
            this.labelXStep2Done = new DevComponents.DotNetBar.LabelX();
            this.labelXStep3Done = new DevComponents.DotNetBar.LabelX();
            this.labelXStep4Done = new DevComponents.DotNetBar.LabelX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelXSN = new DevComponents.DotNetBar.LabelX();
            this.buttonXRefreshSN = new DevComponents.DotNetBar.ButtonX();
            this.buttonXActive = new DevComponents.DotNetBar.ButtonX();
            this.labelXStep1Response = new DevComponents.DotNetBar.LabelX();
            this.labelXStep2Response = new DevComponents.DotNetBar.LabelX();
            this.labelXStep3Response = new DevComponents.DotNetBar.LabelX();
            this.labelXStep4Response = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelXStep1
            // 
            this.labelXStep1.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep1.BackgroundStyle.Class = "";
            this.labelXStep1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep1.Location = new System.Drawing.Point(28, 16);
            this.labelXStep1.Name = "labelXStep1";
            this.labelXStep1.Size = new System.Drawing.Size(101, 15);
            this.labelXStep1.TabIndex = 0;
            this.labelXStep1.Text = "Step1: Upload Files.";
            // 
            // labelXStep2
            // 
            this.labelXStep2.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep2.BackgroundStyle.Class = "";
            this.labelXStep2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep2.Enabled = false;
            this.labelXStep2.Location = new System.Drawing.Point(28, 66);
            this.labelXStep2.Name = "labelXStep2";
            this.labelXStep2.Size = new System.Drawing.Size(116, 15);
            this.labelXStep2.TabIndex = 1;
            this.labelXStep2.Text = "Step2: Wait for Update.";
            // 
            // labelXStep3
            // 
            this.labelXStep3.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep3.BackgroundStyle.Class = "";
            this.labelXStep3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep3.Enabled = false;
            this.labelXStep3.Location = new System.Drawing.Point(28, 129);
            this.labelXStep3.Name = "labelXStep3";
            this.labelXStep3.Size = new System.Drawing.Size(143, 15);
            this.labelXStep3.TabIndex = 2;
            this.labelXStep3.Text = "Step3: Set Activation Code. ";
            // 
            // labelXStep4
            // 
            this.labelXStep4.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep4.BackgroundStyle.Class = "";
            this.labelXStep4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep4.Enabled = false;
            this.labelXStep4.Location = new System.Drawing.Point(28, 205);
            this.labelXStep4.Name = "labelXStep4";
            this.labelXStep4.Size = new System.Drawing.Size(173, 15);
            this.labelXStep4.TabIndex = 3;
            this.labelXStep4.Text = "Step4: Finish and Reset Controller.";
            // 
            // progressBarXUpload
            // 
            // 
            // 
            // 
            this.progressBarXUpload.BackgroundStyle.Class = "";
            this.progressBarXUpload.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarXUpload.Location = new System.Drawing.Point(78, 37);
            this.progressBarXUpload.Name = "progressBarXUpload";
            this.progressBarXUpload.Size = new System.Drawing.Size(207, 23);
            this.progressBarXUpload.TabIndex = 4;
            this.progressBarXUpload.Text = "progressBarXUpload";
            // 
            // circularProgressStep2
            // 
            // 
            // 
            // 
            this.circularProgressStep2.BackgroundStyle.Class = "";
            this.circularProgressStep2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgressStep2.Enabled = false;
            this.circularProgressStep2.Location = new System.Drawing.Point(145, 87);
            this.circularProgressStep2.Name = "circularProgressStep2";
            this.circularProgressStep2.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Donut;
            this.circularProgressStep2.ProgressTextVisible = true;
            this.circularProgressStep2.Size = new System.Drawing.Size(40, 36);
            this.circularProgressStep2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgressStep2.TabIndex = 5;
            // 
            // maskedTextBoxAdvActivate
            // 
            // 
            // 
            // 
            this.maskedTextBoxAdvActivate.BackgroundStyle.Class = "TextBoxBorder";
            this.maskedTextBoxAdvActivate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maskedTextBoxAdvActivate.ButtonClear.Visible = true;
            this.maskedTextBoxAdvActivate.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.maskedTextBoxAdvActivate.Enabled = false;
            this.maskedTextBoxAdvActivate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
            this.maskedTextBoxAdvActivate.Location = new System.Drawing.Point(78, 179);
            this.maskedTextBoxAdvActivate.Mask = "AAAA-AAAA-AAAA-AAAA-AAAA";
            this.maskedTextBoxAdvActivate.Name = "maskedTextBoxAdvActivate";
            this.maskedTextBoxAdvActivate.Size = new System.Drawing.Size(228, 20);
            this.maskedTextBoxAdvActivate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.maskedTextBoxAdvActivate.TabIndex = 7;
            this.maskedTextBoxAdvActivate.Text = "";
            this.maskedTextBoxAdvActivate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maskedTextBoxAdvActivate.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            // 
            // labelXStep1Done
            // 
            this.labelXStep1Done.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep1Done.BackgroundStyle.Class = "";
            this.labelXStep1Done.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep1Done.ForeColor = System.Drawing.Color.Green;
            this.labelXStep1Done.Location = new System.Drawing.Point(406, 41);
            this.labelXStep1Done.Name = "labelXStep1Done";
            this.labelXStep1Done.Size = new System.Drawing.Size(32, 15);
            this.labelXStep1Done.TabIndex = 8;
            this.labelXStep1Done.Text = "Done!";
            this.labelXStep1Done.Visible = false;
            // 
            // labelXStep2Done
            // 
            this.labelXStep2Done.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep2Done.BackgroundStyle.Class = "";
            this.labelXStep2Done.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep2Done.ForeColor = System.Drawing.Color.Green;
            this.labelXStep2Done.Location = new System.Drawing.Point(406, 98);
            this.labelXStep2Done.Name = "labelXStep2Done";
            this.labelXStep2Done.Size = new System.Drawing.Size(32, 15);
            this.labelXStep2Done.TabIndex = 9;
            this.labelXStep2Done.Text = "Done!";
            this.labelXStep2Done.Visible = false;
            // 
            // labelXStep3Done
            // 
            this.labelXStep3Done.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep3Done.BackgroundStyle.Class = "";
            this.labelXStep3Done.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep3Done.ForeColor = System.Drawing.Color.Green;
            this.labelXStep3Done.Location = new System.Drawing.Point(406, 182);
            this.labelXStep3Done.Name = "labelXStep3Done";
            this.labelXStep3Done.Size = new System.Drawing.Size(32, 15);
            this.labelXStep3Done.TabIndex = 10;
            this.labelXStep3Done.Text = "Done!";
            this.labelXStep3Done.Visible = false;
            // 
            // labelXStep4Done
            // 
            this.labelXStep4Done.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep4Done.BackgroundStyle.Class = "";
            this.labelXStep4Done.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep4Done.ForeColor = System.Drawing.Color.Green;
            this.labelXStep4Done.Location = new System.Drawing.Point(406, 232);
            this.labelXStep4Done.Name = "labelXStep4Done";
            this.labelXStep4Done.Size = new System.Drawing.Size(32, 15);
            this.labelXStep4Done.TabIndex = 11;
            this.labelXStep4Done.Text = "Done!";
            this.labelXStep4Done.Visible = false;
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(91, 275);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(313, 32);
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXCancel.TabIndex = 12;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelXSN
            // 
            // 
            // 
            // 
            this.labelXSN.BackgroundStyle.Class = "";
            this.labelXSN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSN.Enabled = false;
            this.labelXSN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelXSN.Location = new System.Drawing.Point(78, 150);
            this.labelXSN.Name = "labelXSN";
            this.labelXSN.Size = new System.Drawing.Size(107, 23);
            this.labelXSN.TabIndex = 13;
            this.labelXSN.Text = "SN: ____-____";
            // 
            // buttonXRefreshSN
            // 
            this.buttonXRefreshSN.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRefreshSN.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRefreshSN.Enabled = false;
            this.buttonXRefreshSN.Location = new System.Drawing.Point(191, 151);
            this.buttonXRefreshSN.Name = "buttonXRefreshSN";
            this.buttonXRefreshSN.Size = new System.Drawing.Size(51, 21);
            this.buttonXRefreshSN.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXRefreshSN.TabIndex = 14;
            this.buttonXRefreshSN.Text = "Refresh";
            this.buttonXRefreshSN.Click += new System.EventHandler(this.buttonXRefreshSN_Click);
            // 
            // buttonXActive
            // 
            this.buttonXActive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXActive.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXActive.Enabled = false;
            this.buttonXActive.Location = new System.Drawing.Point(325, 179);
            this.buttonXActive.Name = "buttonXActive";
            this.buttonXActive.Size = new System.Drawing.Size(51, 21);
            this.buttonXActive.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXActive.TabIndex = 15;
            this.buttonXActive.Text = "Active";
            this.buttonXActive.Click += new System.EventHandler(this.buttonXActive_Click);
            // 
            // labelXStep1Response
            // 
            this.labelXStep1Response.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep1Response.BackgroundStyle.Class = "";
            this.labelXStep1Response.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep1Response.Location = new System.Drawing.Point(237, 12);
            this.labelXStep1Response.Name = "labelXStep1Response";
            this.labelXStep1Response.Size = new System.Drawing.Size(0, 0);
            this.labelXStep1Response.TabIndex = 16;
            // 
            // labelXStep2Response
            // 
            this.labelXStep2Response.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep2Response.BackgroundStyle.Class = "";
            this.labelXStep2Response.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep2Response.Location = new System.Drawing.Point(237, 66);
            this.labelXStep2Response.Name = "labelXStep2Response";
            this.labelXStep2Response.Size = new System.Drawing.Size(0, 0);
            this.labelXStep2Response.TabIndex = 17;
            // 
            // labelXStep3Response
            // 
            this.labelXStep3Response.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep3Response.BackgroundStyle.Class = "";
            this.labelXStep3Response.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep3Response.Location = new System.Drawing.Point(237, 129);
            this.labelXStep3Response.Name = "labelXStep3Response";
            this.labelXStep3Response.Size = new System.Drawing.Size(0, 0);
            this.labelXStep3Response.TabIndex = 18;
            // 
            // labelXStep4Response
            // 
            this.labelXStep4Response.AutoSize = true;
            // 
            // 
            // 
            this.labelXStep4Response.BackgroundStyle.Class = "";
            this.labelXStep4Response.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStep4Response.Location = new System.Drawing.Point(237, 205);
            this.labelXStep4Response.Name = "labelXStep4Response";
            this.labelXStep4Response.Size = new System.Drawing.Size(0, 0);
            this.labelXStep4Response.TabIndex = 19;
            // 
            // FormSignUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 319);
            this.Controls.Add(this.labelXStep4Response);
            this.Controls.Add(this.labelXStep3Response);
            this.Controls.Add(this.labelXStep2Response);
            this.Controls.Add(this.labelXStep1Response);
            this.Controls.Add(this.buttonXActive);
            this.Controls.Add(this.buttonXRefreshSN);
            this.Controls.Add(this.labelXSN);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.labelXStep4Done);
            this.Controls.Add(this.labelXStep3Done);
            this.Controls.Add(this.labelXStep2Done);
            this.Controls.Add(this.labelXStep1Done);
            this.Controls.Add(this.maskedTextBoxAdvActivate);
            this.Controls.Add(this.circularProgressStep2);
            this.Controls.Add(this.progressBarXUpload);
            this.Controls.Add(this.labelXStep4);
            this.Controls.Add(this.labelXStep3);
            this.Controls.Add(this.labelXStep2);
            this.Controls.Add(this.labelXStep1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSignUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormSignUpdate";
            this.Load += new System.EventHandler(this.FormSignUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be 
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The timer was created with components as its container, so it is disposed here along
            // with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Constructor


        private IContainer components = null;
        /// <summary>
        /// Set only by the Cancel/Close button, whatever the stage was.
        /// </summary>
        private bool UserCancel = false;

        #endregion


        #region Public Properties

        /// <summary>
        /// Passes through the controller's last sign information, so it reflects whichever query
        /// ran last.
        /// </summary>
        public VgaSignInfo VgaInfo
        {
            get { return vgaCommCtrl.VgaInfo; }
        }

        public bool UserCancelled
        {
            get { return UserCancel; }
        }

        #endregion

        #region Constructor


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public FormSignUpdate(string ip, int port)
        {
            InitializeComponent();
            // The controller only stores the address here; no traffic happens until the form
            // loads.
            this.vgaCommCtrl = new VgaSignCommController(ip, port);
            this.timeToHold = 200;
            this.currentStage = 0;
        }

        
        #endregion

        #region Form Events

        private void FormSignUpdate_Load(object sender, EventArgs e)
        {
            // The upload starts once the window exists, so a missing patch file can close it and
            // the worker can Invoke on it.
            UpdateFilesToSign();
        }
        #endregion

        /// <summary>
        /// Function to kick start the update process by uploading files for the update
        /// </summary>
        private void UpdateFilesToSign()
        {
            // An earlier upload thread is aborted and then spun on until it has really ended, so
            // two uploads never use the controller at once.
            if (this.CommThread != null)
                if (this.CommThread.IsAlive)
                {
                    this.CommThread.Abort();
                    while (this.CommThread.IsAlive) ;
                }

            //Check if file is there that can be updated
            List<string> filelist = new List<string>();
            // SignLoad.exe is required. SignPatch.exe is added only when SignLoad.exe exists, so
            // the list holds one or two files, loader first.
            if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\SignLoad.exe"))
            {
                filelist.Add(Path.GetDirectoryName(Application.ExecutablePath) + "\\SignLoad.exe");

                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\SignPatch.exe"))
                    filelist.Add(Path.GetDirectoryName(Application.ExecutablePath) + "\\SignPatch.exe");
            }

            else
            {
                MessageBoxEx.Show("Patch Files not found! Update process stopped!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Failing before any thread starts; stage -1 makes the timer relabel the button as
                // a failure while the form closes.
                this.currentStage = -1;
                this.Close();
                return;
            }


            // The upload runs off the UI thread. The timer polls the controller for progress
            // instead of being called back.
            // Set before Start, so the worker's own stage changes are kept.
            this.currentStage = 1;
            // The lambda captures this filelist, so the worker owns the list from here on.
            this.CommThread = new Thread(() => pSendSignEndUpdate(filelist));
            this.CommThread.Start();

        }

        /// <summary>
        /// Partial function that does the actual work of sending the update files
        /// </summary>
        /// <param name="filelist"></param>
        private void pSendSignEndUpdate(List<string> filelist)
        {
            string UpdateAssistFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\SignPatch.ver";
            string UpdateFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\SignPatch.exe";
            // Reads the expected file information for SignPatch.exe from the .ver file next to the
            // executable; its FileVersion is later sent to the sign.
            SignPatcher.MEProFileInfo UpdateInfo = SignPatcher.PatchAssistFileMgr.GetFileInfoFromAssistFile(UpdateAssistFile);

            // The patch is checked against the .ver information before anything is sent to the
            // sign.
            if (!SignPatcher.PatchAssistFileMgr.CheckFileAssistInfo(UpdateFile, UpdateInfo))
            {
                Invoke((MethodInvoker)(() =>
                    {
                        MessageBoxEx.Show("The Patch file seems to be corrupted. Update process stopped.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));

                // Invoke blocks until the message box is closed, so stage -1 is set only after the
                // user has seen the error.
                this.currentStage = -1;
                return;
            }

           

            // Fetches the sign's current information into VgaInfo; if that stays null, the
            // activation check is skipped and the upload goes ahead.
            this.vgaCommCtrl.SendReceiveSignInfo();

            if(this.vgaCommCtrl.VgaInfo != null)
            {
                // An empty activation code is sent only to query the activation state.
                if (this.vgaCommCtrl.SendSoftwareActivationCommand(""))
                {
                    if (this.vgaCommCtrl.VgaInfo != null)
                    {
                        if (this.vgaCommCtrl.VgaInfo.Actived == false)
                        {
                            // An inactive sign needs a dialog on the UI thread. If the user backs
                            // out, the stage becomes -1 and nothing is sent.
                            MethodInvoker g = () =>
                            {
                                FormSignActivate A = new FormSignActivate(vgaCommCtrl);
                                if(A.ShowDialog() != DialogResult.OK)
                                {
                                    MessageBoxEx.Show("Sign is not Actived! Can not proceed to next step", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.currentStage = -1;
                                }
                            };
                            // Invoke waits for the dialog to close, so the stage check below sees
                            // the user's choice.
                            this.Invoke(g);
                            if (this.currentStage == -1)
                                return;
                        }
                    }
                }
            }


            // The files are sent with the sign-side target path of the loader and the expected
            // version; a non-negative result means the upload was accepted.
            int sendResultCode = this.vgaCommCtrl.SendSignEndUpdate(filelist, @"Movie\SignLoad.exe", UpdateInfo.FileVersion);

            if (sendResultCode >= 0)
                this.currentStage = 2;
            else
            {

                // Code -5 (sign already at this version) skips the wait in stage 2 and jumps to
                // stage 3. Code -6 and every other negative code end in failure.
                if (sendResultCode == -5)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        MessageBoxEx.Show("The Version on SignEnd is already similar to current version. Update process stopped.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    this.currentStage = 3;
                }
                else if (sendResultCode == -6)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        MessageBoxEx.Show("The Version on SignEnd is higher than current version. Update process stopped.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    this.currentStage = -1;
                }
                else
                    this.currentStage = -1;

                return;
            }
        }


        /// <summary>
        /// Patial function to send Update related command, in step 3 of the update process.
        /// </summary>
        private void pRequestPlayerSN()
        {

            // Runs on a worker thread started by the timer in stage 3; nothing is polled unless
            // the registry command succeeds.
            if (this.vgaCommCtrl.SendUpdateRegistryCommand())
            {
                // Up to five queries, each after a one-second pause, so the sign gets about one to
                // five seconds to answer.
                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(1000);

                    if (this.vgaCommCtrl.SendSoftwareActivationCommand(""))
                    {
                        //Successfully Aquire Player Info, setect player 
                        if (this.vgaCommCtrl.VgaInfo != null)
                        {

                            MethodInvoker Temp = () =>
                            {
                                this.labelXSN.Text = "SN: " + this.vgaCommCtrl.VgaInfo.SerialNumber;
                            };

                            // The label belongs to the UI thread, so this worker must marshal the
                            // update through Invoke.
                            Invoke((MethodInvoker)Temp);

                            // An inactive sign leaves the stage at 3, so the user has to enter a
                            // code and press Active, or press Refresh.
                            if (this.vgaCommCtrl.VgaInfo.Actived)
                            {
                                
                                Thread.Sleep(500);

                                this.currentStage = 4;
                            }

                            // Stops after the first answer that carries sign information, whether
                            // or not the sign is activated.
                            break;

                        }
                    }
                }
            }
        
        }

        /// <summary>
        /// Partial Function to send activation command
        /// </summary>
        private void pSendFinishActivation()
        {

            // Up to five execute attempts with no pause between them; if all fail, the stage stays
            // at 4 and no error is shown.
            for (int i = 0; i < 5; i++)
            {

                if (this.vgaCommCtrl.sendExecuteFileCommand(@"Movie\SignLoad.exe"))
                {
                    // Stage 5 lets the timer mark every step done and makes Cancel return
                    // DialogResult OK.
                    this.currentStage = 5;
                    return;
                }
            }

        }

        public void SendFinishActivation()
        {
            // Called from the timer on the first tick of stage 4.
            this.CommThread = new Thread(() => pSendFinishActivation());
            this.CommThread.Start();
        }

        #region Button Events
        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.UserCancel = true;
            // Cancelling goes to the controller first, so any command still running can stop
            // before the form closes.
            vgaCommCtrl.cancelCmd();

            // Only a completed update (stage 5) closes with OK; closing at any other stage,
            // including after a failure, gives Cancel.
            if (this.currentStage == 5)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Cancel;

            this.Close();
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread every tick. It reflects progress for the current stage and, on the
        /// first tick of stages 3 and 4, starts that stage's worker.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            if (this.vgaCommCtrl == null)
                return;

            // While the controller has no transfer status, nothing is shown and no stage advances,
            // not even the stage-2 countdown.
            if (vgaCommCtrl.TransferStatus == null)
                return;



            // This is a separate if, not part of the chain below, so a failure still refreshes the
            // upload bar and status once more.
            if (this.currentStage == -1)
            {
                try
                {
                    // Bytes from files already finished plus bytes of the current file, as a
                    // percentage of all bytes. For example, 3000 + 500 of 7000 gives 50. Until
                    // a size is known (nothing was uploaded), the bar stays as it is.
                    if (vgaCommCtrl.TotalUploadBytes > 0)
                        progressBarXUpload.Value = (int)Math.Round(((vgaCommCtrl.TotalUploadBytesSent + vgaCommCtrl.TransferStatus.TotalBytesSend) * 100d / vgaCommCtrl.TotalUploadBytes));
                    labelXStep1Response.Text = vgaCommCtrl.TransferStatus.Status;

                    //Close Button
                    buttonXCancel.Text = "Update Process failed, Close.";


                }
                catch (Exception ee)
                {
                    EventLogManager.AddNewLog(new EventLogItem(ee.Message, EventLogItem.LogType.Error, ee.StackTrace, ee.Source));
                }
            }

            //Stage 1, Sending file updated to sign end
            if (this.currentStage == 1)
            {
                try
                {
                    if (vgaCommCtrl.TotalUploadBytes > 0)
                        progressBarXUpload.Value = (int)Math.Round(((vgaCommCtrl.TotalUploadBytesSent + vgaCommCtrl.TransferStatus.TotalBytesSend) * 100d / vgaCommCtrl.TotalUploadBytes));
                    labelXStep1Response.Text = vgaCommCtrl.TransferStatus.Status;

                }
                catch (Exception ee)
                {
                    EventLogManager.AddNewLog(new EventLogItem(ee.Message, EventLogItem.LogType.Error, ee.StackTrace, ee.Source));
                }
            }
            //Stage 2, Waiting for SignEnd to update
            else if (this.currentStage == 2)
            {
                // Entering stage 2 implies the upload finished, so step 1 is marked done here.
                this.labelXStep2Response.Text = vgaCommCtrl.TransferStatus.Status;

                this.labelXStep1Done.Visible = true;

                // The disabled label serves as a run-once flag for enabling this step.
                if (this.labelXStep2.Enabled == false)
                {
                    //Enable Next Step
                    this.labelXStep2.Enabled = true;
                    this.circularProgressStep2.Enabled = true;
                }


                timeToWaitForStep2 += 1;
                // The donut reaches 100 at tick 600. For example, tick 300 shows 50; at the
                // default 100 ms interval the full wait is about a minute.
                this.circularProgressStep2.Value = timeToWaitForStep2 / 6;

                //Waited for 600 ticks for SignEnd to update, proceed to next step
                if (this.timeToWaitForStep2 >= 600)
                {
                    // Moves on after the fixed wait only; the sign is not asked whether it has
                    // finished.
                    this.currentStage = 3;
                }

            }
            //Stage 3, Requesting registry from Sign
            else if (this.currentStage == 3)
            {

                //Sending updating registry command
                this.labelXStep3Response.Text = vgaCommCtrl.TransferStatus.Status;

                // First tick of stage 3: enables the serial number and activation controls and
                // starts the serial number query once.
                if (this.labelXStep3.Enabled == false)
                {
                    this.serialNumberReceived = false;

                    //Enable Next Step
                    this.labelXStep2Done.Visible = true;
                    this.labelXStep3.Enabled = true;
                    this.labelXSN.Enabled = true;
                    this.buttonXRefreshSN.Enabled = true;
                    this.maskedTextBoxAdvActivate.Enabled = true;
                    this.buttonXActive.Enabled = true;

                    CommThread = new Thread(pRequestPlayerSN);
                    CommThread.Start();
                }
                else
                {
                    // Shows SerialNumber only when serialNumberReceived is set, and uses the
                    // prefix without a space.
                    if (this.serialNumberReceived)
                    {
                        if (this.SerialNumber != null)
                        {
                            this.labelXSN.Text = "SN:" + this.SerialNumber;
                        }
                    }
                }
            }
            //Stage 4, Command Sign to execute activated file
            else if (this.currentStage == 4)
            {
                this.labelXStep4Response.Text = vgaCommCtrl.TransferStatus.Status;

                // First tick of stage 4: marks step 3 done and starts the execute worker once.
                if (this.labelXStep4.Enabled == false)
                {
                    //Enable Next Step
                    this.labelXStep3Done.Visible = true;
                    this.labelXStep4.Enabled = true;

                    // Starts the thread that sends the execute command for the uploaded loader.
                    SendFinishActivation();
                }
            }




            //Final stage done.
            if (this.currentStage > 4)
            {

                //Mark all steps Complete if happen to miss out
                if (!this.labelXStep1Done.Visible)
                    this.labelXStep1Done.Visible = true;
                if (!this.labelXStep2Done.Visible)
                    this.labelXStep2Done.Visible = true;
                if (!this.labelXStep3Done.Visible)
                    this.labelXStep3Done.Visible = true;
                if (!this.labelXStep4Done.Visible)
                    this.labelXStep4Done.Visible = true;

                //Close Button
                buttonXCancel.Text = "Update Process Success, Close.";

            }
        }

        /// <summary>
        /// Runs the query on the UI thread, so the dialog does not respond until the controller
        /// returns. The label is set to the bare serial number without the "SN: " prefix.
        /// </summary>
        private void buttonXRefreshSN_Click(object sender, EventArgs e)
        {
            if (this.vgaCommCtrl.SendSoftwareActivationCommand(""))
            {
                //Successfully Aquire Player Info, setect player 
                if (this.vgaCommCtrl.VgaInfo != null)
                {
                    this.labelXSN.Text = new string(this.vgaCommCtrl.VgaInfo.SerialNumber.ToCharArray());

                    if (this.vgaCommCtrl.VgaInfo.Actived)
                    {
                        // The 500 ms pause also blocks the UI thread before stage 4 is entered.
                        Thread.Sleep(500);
                        currentStage = 4;
                    }

                }
            }
        }

        /// <summary>
        /// Sends the typed code, which includes its dashes because TextMaskFormat includes
        /// literals; stage 4 follows only if the sign then reports it is activated.
        /// </summary>
        private void buttonXActive_Click(object sender, EventArgs e)
        {
            if (this.vgaCommCtrl.SendSoftwareActivationCommand(this.maskedTextBoxAdvActivate.Text))
            {
                //Successfully Aquire Player Info, setect player 
                if (this.vgaCommCtrl.VgaInfo != null)
                {

                    MethodInvoker Temp = () =>
                    {
                        this.labelXSN.Text = new string(this.vgaCommCtrl.VgaInfo.SerialNumber.ToCharArray());
                    };

                    // This handler already runs on the UI thread, so Invoke simply runs the
                    // delegate directly.
                    this.Invoke(Temp);

                    if (this.vgaCommCtrl.VgaInfo.Actived)
                    {
                        currentStage = 4;
                    }

                }
            }
        }


    }
}
