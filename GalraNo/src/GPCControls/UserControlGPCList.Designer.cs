namespace GalraNo.GPCControls
{
    partial class UserControlGPCList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridViewXGPC = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXGPC)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewXGPC
            // 
            this.dataGridViewXGPC.AllowUserToAddRows = false;
            this.dataGridViewXGPC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXGPC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheck,
            this.ColumnImage,
            this.ColumnName});
            this.dataGridViewXGPC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXGPC.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXGPC.MultiSelect = false;
            this.dataGridViewXGPC.Name = "dataGridViewXGPC";
            this.dataGridViewXGPC.RowTemplate.Height = 32;
            this.dataGridViewXGPC.Size = new System.Drawing.Size(314, 419);
            this.dataGridViewXGPC.TabIndex = 0;
            this.dataGridViewXGPC.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXGPC_CellValueChanged);
            this.dataGridViewXGPC.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewXGPC_CurrentCellDirtyStateChanged);
            // 
            // ColumnCheck
            // 
            this.ColumnCheck.HeaderText = "";
            this.ColumnCheck.Name = "ColumnCheck";
            this.ColumnCheck.Width = 32;
            // 
            // ColumnImage
            // 
            this.ColumnImage.HeaderText = "Image";
            this.ColumnImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.ColumnImage.Name = "ColumnImage";
            this.ColumnImage.Width = 70;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "GPC Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 150;
            // 
            // UserControlGPCList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewXGPC);
            this.Name = "UserControlGPCList";
            this.Size = new System.Drawing.Size(314, 419);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXGPC)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXGPC;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCheck;
        private System.Windows.Forms.DataGridViewImageColumn ColumnImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
    }
}
