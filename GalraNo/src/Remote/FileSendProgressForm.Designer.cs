namespace GalraNo.Remote
{
    partial class FileSendProgressForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.ProgressBarUpload = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelUploadInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.labelTransSpeed = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelTimeToFinish = new System.Windows.Forms.Label();
            this.richTextBoxDetail = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Progress:";
            // 
            // ProgressBarUpload
            // 
            this.ProgressBarUpload.Location = new System.Drawing.Point(77, 38);
            this.ProgressBarUpload.Name = "ProgressBarUpload";
            this.ProgressBarUpload.Size = new System.Drawing.Size(173, 18);
            this.ProgressBarUpload.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(260, 36);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(49, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonDetails
            // 
            this.buttonDetails.Location = new System.Drawing.Point(203, 78);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(106, 24);
            this.buttonDetails.TabIndex = 3;
            this.buttonDetails.Text = "Details";
            this.buttonDetails.UseVisualStyleBackColor = true;
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Send Files:";
            // 
            // labelUploadInfo
            // 
            this.labelUploadInfo.AutoSize = true;
            this.labelUploadInfo.Location = new System.Drawing.Point(77, 18);
            this.labelUploadInfo.Name = "labelUploadInfo";
            this.labelUploadInfo.Size = new System.Drawing.Size(28, 13);
            this.labelUploadInfo.TabIndex = 5;
            this.labelUploadInfo.Text = "--- ---";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Speed:";
            // 
            // labelTransSpeed
            // 
            this.labelTransSpeed.AutoSize = true;
            this.labelTransSpeed.Location = new System.Drawing.Point(77, 64);
            this.labelTransSpeed.Name = "labelTransSpeed";
            this.labelTransSpeed.Size = new System.Drawing.Size(28, 13);
            this.labelTransSpeed.TabIndex = 7;
            this.labelTransSpeed.Text = "--- ---";
            this.labelTransSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Estimate:";
            // 
            // labelTimeToFinish
            // 
            this.labelTimeToFinish.AutoSize = true;
            this.labelTimeToFinish.Location = new System.Drawing.Point(77, 84);
            this.labelTimeToFinish.Name = "labelTimeToFinish";
            this.labelTimeToFinish.Size = new System.Drawing.Size(28, 13);
            this.labelTimeToFinish.TabIndex = 9;
            this.labelTimeToFinish.Text = "--- ---";
            this.labelTimeToFinish.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTextBoxDetail
            // 
            this.richTextBoxDetail.Location = new System.Drawing.Point(12, 115);
            this.richTextBoxDetail.Name = "richTextBoxDetail";
            this.richTextBoxDetail.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxDetail.Size = new System.Drawing.Size(293, 101);
            this.richTextBoxDetail.TabIndex = 10;
            this.richTextBoxDetail.Text = "";
            // 
            // FileSendProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 106);
            this.Controls.Add(this.richTextBoxDetail);
            this.Controls.Add(this.labelTimeToFinish);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelTransSpeed);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelUploadInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonDetails);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.ProgressBarUpload);
            this.Controls.Add(this.label1);
            this.Name = "FileSendProgressForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Files";
            this.Shown += new System.EventHandler(this.FileSendProgressForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar ProgressBarUpload;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelUploadInfo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelTransSpeed;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTimeToFinish;
        private System.Windows.Forms.RichTextBox richTextBoxDetail;
    }
}
