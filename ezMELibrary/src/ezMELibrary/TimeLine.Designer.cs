namespace ezMELibrary
{
    partial class TimeLine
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.listRows = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listRows
            // 
            this.listRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listRows.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.listRows.IntegralHeight = false;
            this.listRows.Location = new System.Drawing.Point(0, 0);
            this.listRows.Name = "listRows";
            this.listRows.Size = new System.Drawing.Size(400, 120);
            this.listRows.TabIndex = 0;
            this.listRows.SelectedIndexChanged += new System.EventHandler(this.listRows_SelectedIndexChanged);
            this.listRows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listRows_KeyDown);
            // 
            // TimeLine
            // 
            this.Controls.Add(this.listRows);
            this.Name = "TimeLine";
            this.Size = new System.Drawing.Size(400, 120);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox listRows;
    }
}
