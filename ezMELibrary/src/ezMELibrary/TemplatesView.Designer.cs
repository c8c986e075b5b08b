namespace ezMELibrary
{
    partial class TemplatesView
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
            this.pnlThumbnails = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pnlThumbnails
            // 
            this.pnlThumbnails.Name = "pnlThumbnails";
            this.pnlThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlThumbnails.AutoScroll = true;
            // 
            // TemplatesView
            // 
            this.Size = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.pnlThumbnails);
            this.Name = "TemplatesView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.FlowLayoutPanel pnlThumbnails;
    }
}
