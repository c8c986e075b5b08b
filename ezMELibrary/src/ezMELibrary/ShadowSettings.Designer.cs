namespace ezMELibrary
{
    partial class ShadowSettings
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
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Horizontal";
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(70, 20);
            // 
            // numX
            // 
            this.numX.Name = "numX";
            this.numX.Location = new System.Drawing.Point(90, 12);
            this.numX.Size = new System.Drawing.Size(60, 20);
            this.numX.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numX.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numX.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Vertical";
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Size = new System.Drawing.Size(70, 20);
            // 
            // numY
            // 
            this.numY.Name = "numY";
            this.numY.Location = new System.Drawing.Point(90, 38);
            this.numY.Size = new System.Drawing.Size(60, 20);
            this.numY.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numY.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numY.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Location = new System.Drawing.Point(75, 72);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ShadowSettings
            // 
            this.ClientSize = new System.Drawing.Size(162, 108);
            this.Text = "Shadow Offset";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShadowSettings_FormClosing);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.numY);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numX);
            this.Controls.Add(this.label1);
            this.Name = "ShadowSettings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.Button btnClose;
    }
}
