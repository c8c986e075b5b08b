namespace GalraNo.Scheduler
{
    partial class FormTokenManager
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
            this.userControlTokenList1 = new TokenLibrary.MEProTokenCtrls.UserControlTokenList();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // userControlTokenList1
            // 
            this.userControlTokenList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlTokenList1.Location = new System.Drawing.Point(0, 0);
            this.userControlTokenList1.Name = "userControlTokenList1";
            this.userControlTokenList1.Size = new System.Drawing.Size(314, 383);
            this.userControlTokenList1.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.buttonXCancel);
            this.panelEx1.Controls.Add(this.buttonXOK);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 383);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(314, 36);
            this.panelEx1.TabIndex = 1;
            // 
            // buttonXOK
            // 
            this.buttonXOK.Location = new System.Drawing.Point(150, 6);
            this.buttonXOK.Name = "buttonXOK";
            this.buttonXOK.Size = new System.Drawing.Size(75, 23);
            this.buttonXOK.TabIndex = 0;
            this.buttonXOK.Text = "OK";
            this.buttonXOK.Click += new System.EventHandler(this.buttonXOK_Click);
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.Location = new System.Drawing.Point(231, 6);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 1;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // FormTokenManager
            // 
            this.ClientSize = new System.Drawing.Size(314, 419);
            this.Controls.Add(this.userControlTokenList1);
            this.Controls.Add(this.panelEx1);
            this.Name = "FormTokenManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Token Library";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TokenLibrary.MEProTokenCtrls.UserControlTokenList userControlTokenList1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXOK;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
    }
}
