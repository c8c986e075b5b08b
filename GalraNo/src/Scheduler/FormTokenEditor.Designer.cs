namespace GalraNo.Scheduler
{
    partial class FormTokenEditor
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
            this.axActiveFormXTokenEditor1 = new AxActiveFormXTokenEditorProj1.AxActiveFormXTokenEditor();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXHint = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.axActiveFormXTokenEditor1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // axActiveFormXTokenEditor1
            // 
            this.axActiveFormXTokenEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axActiveFormXTokenEditor1.Location = new System.Drawing.Point(0, 0);
            this.axActiveFormXTokenEditor1.Name = "axActiveFormXTokenEditor1";
            this.axActiveFormXTokenEditor1.Size = new System.Drawing.Size(640, 404);
            this.axActiveFormXTokenEditor1.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.textBoxXHint);
            this.panelEx1.Controls.Add(this.buttonXOK);
            this.panelEx1.Controls.Add(this.buttonXCancel);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 404);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(640, 36);
            this.panelEx1.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(6, 7);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(40, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Name:";
            // 
            // textBoxXHint
            // 
            this.textBoxXHint.Location = new System.Drawing.Point(50, 8);
            this.textBoxXHint.Name = "textBoxXHint";
            this.textBoxXHint.Size = new System.Drawing.Size(200, 20);
            this.textBoxXHint.TabIndex = 1;
            // 
            // buttonXOK
            // 
            this.buttonXOK.Location = new System.Drawing.Point(476, 6);
            this.buttonXOK.Name = "buttonXOK";
            this.buttonXOK.Size = new System.Drawing.Size(75, 23);
            this.buttonXOK.TabIndex = 2;
            this.buttonXOK.Text = "OK";
            this.buttonXOK.Click += new System.EventHandler(this.buttonXOK_Click);
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.Location = new System.Drawing.Point(557, 6);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 3;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // FormTokenEditor
            // 
            this.ClientSize = new System.Drawing.Size(640, 440);
            this.Controls.Add(this.axActiveFormXTokenEditor1);
            this.Controls.Add(this.panelEx1);
            this.Name = "FormTokenEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Token Editor";
            this.Load += new System.EventHandler(this.FormTokenEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axActiveFormXTokenEditor1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AxActiveFormXTokenEditorProj1.AxActiveFormXTokenEditor axActiveFormXTokenEditor1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXHint;
        private DevComponents.DotNetBar.ButtonX buttonXOK;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
    }
}
