namespace ezMELibrary
{
    partial class ExportVideoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.chkLibrary = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = "File";
            // 
            // txtFileName
            // 
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Location = new System.Drawing.Point(72, 12);
            this.txtFileName.Size = new System.Drawing.Size(250, 20);
            // 
            // chkLibrary
            // 
            this.chkLibrary.Name = "chkLibrary";
            this.chkLibrary.Location = new System.Drawing.Point(72, 40);
            this.chkLibrary.Size = new System.Drawing.Size(200, 20);
            this.chkLibrary.Text = "Add to the video library";
            this.chkLibrary.Checked = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Location = new System.Drawing.Point(12, 68);
            this.progressBar1.Size = new System.Drawing.Size(310, 20);
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.Location = new System.Drawing.Point(166, 100);
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Close";
            this.btnCancel.Location = new System.Drawing.Point(247, 100);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ExportVideoForm
            // 
            this.ClientSize = new System.Drawing.Size(334, 135);
            this.Text = "Export Movie";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.btnCancel;
            this.Shown += new System.EventHandler(this.ExportVideoForm_Shown);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.chkLibrary);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.label1);
            this.Name = "ExportVideoForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.CheckBox chkLibrary;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
    }
}
