namespace GalraNo.Video
{
    partial class UserControlVideoList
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
            this.dataGridViewXVideo = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDelete = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXVideo)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewXVideo
            // 
            this.dataGridViewXVideo.AllowUserToAddRows = false;
            this.dataGridViewXVideo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXVideo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheck,
            this.ColumnImage,
            this.ColumnName,
            this.ColumnDuration,
            this.ColumnSize});
            this.dataGridViewXVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXVideo.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXVideo.MultiSelect = false;
            this.dataGridViewXVideo.Name = "dataGridViewXVideo";
            this.dataGridViewXVideo.RowTemplate.Height = 50;
            this.dataGridViewXVideo.Size = new System.Drawing.Size(314, 389);
            this.dataGridViewXVideo.TabIndex = 0;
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
            this.ColumnName.HeaderText = "Video Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 120;
            // 
            // ColumnDuration
            // 
            this.ColumnDuration.HeaderText = "Duration";
            this.ColumnDuration.Name = "ColumnDuration";
            this.ColumnDuration.Width = 70;
            // 
            // ColumnSize
            // 
            this.ColumnSize.HeaderText = "Size";
            this.ColumnSize.Name = "ColumnSize";
            this.ColumnSize.Width = 70;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.buttonXDelete);
            this.panelEx1.Controls.Add(this.buttonXImport);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 389);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(314, 30);
            this.panelEx1.TabIndex = 1;
            // 
            // buttonXImport
            // 
            this.buttonXImport.Location = new System.Drawing.Point(4, 4);
            this.buttonXImport.Name = "buttonXImport";
            this.buttonXImport.Size = new System.Drawing.Size(75, 23);
            this.buttonXImport.TabIndex = 0;
            this.buttonXImport.Text = "Import";
            this.buttonXImport.Click += new System.EventHandler(this.buttonXImport_Click);
            // 
            // buttonXDelete
            // 
            this.buttonXDelete.Location = new System.Drawing.Point(85, 4);
            this.buttonXDelete.Name = "buttonXDelete";
            this.buttonXDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonXDelete.TabIndex = 1;
            this.buttonXDelete.Text = "Delete";
            this.buttonXDelete.Click += new System.EventHandler(this.buttonXDelete_Click);
            // 
            // UserControlVideoList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewXVideo);
            this.Controls.Add(this.panelEx1);
            this.Name = "UserControlVideoList";
            this.Size = new System.Drawing.Size(314, 419);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXVideo)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXVideo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCheck;
        private System.Windows.Forms.DataGridViewImageColumn ColumnImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSize;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXImport;
        private DevComponents.DotNetBar.ButtonX buttonXDelete;
    }
}
