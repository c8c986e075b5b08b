namespace GalraNo.GPC
{
    partial class FormGPCLoad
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

        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonXLoad = new DevComponents.DotNetBar.ButtonX();
            this.userControlGPCList1 = new GalraNo.GPCControls.UserControlGPCList();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonXCancel);
            this.panelEx1.Controls.Add(this.buttonXLoad);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 225);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(332, 37);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(169, 4);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCancel.TabIndex = 1;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // buttonXLoad
            // 
            this.buttonXLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXLoad.Location = new System.Drawing.Point(88, 4);
            this.buttonXLoad.Name = "buttonXLoad";
            this.buttonXLoad.Size = new System.Drawing.Size(75, 28);
            this.buttonXLoad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLoad.TabIndex = 0;
            this.buttonXLoad.Text = "Load";
            this.buttonXLoad.Click += new System.EventHandler(this.buttonXLoad_Click);
            // 
            // userControlGPCList1
            // 
            this.userControlGPCList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlGPCList1.Location = new System.Drawing.Point(0, 0);
            this.userControlGPCList1.Name = "userControlGPCList1";
            this.userControlGPCList1.Size = new System.Drawing.Size(332, 225);
            this.userControlGPCList1.TabIndex = 0;
            // 
            // FormGPCLoad
            // 
            this.ClientSize = new System.Drawing.Size(332, 262);
            this.Controls.Add(this.userControlGPCList1);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "FormGPCLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormGPCLoad";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private GalraNo.GPCControls.UserControlGPCList userControlGPCList1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private DevComponents.DotNetBar.ButtonX buttonXLoad;
    }
}
