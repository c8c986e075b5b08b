namespace GalraNo.VgaCommincation
{
    partial class FormPkgSize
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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.integerInputPkgSize = new DevComponents.Editors.IntegerInput();
            this.buttonXSet = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputPkgSize)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(27, 9);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Package Size:";
            // 
            // integerInputPkgSize
            // 
            this.integerInputPkgSize.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputPkgSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputPkgSize.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputPkgSize.Location = new System.Drawing.Point(108, 10);
            this.integerInputPkgSize.MaxValue = 32768;
            this.integerInputPkgSize.MinValue = 128;
            this.integerInputPkgSize.Name = "integerInputPkgSize";
            this.integerInputPkgSize.ShowUpDown = true;
            this.integerInputPkgSize.Size = new System.Drawing.Size(80, 20);
            this.integerInputPkgSize.TabIndex = 1;
            this.integerInputPkgSize.Value = 32768;
            // 
            // buttonXSet
            // 
            this.buttonXSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSet.Location = new System.Drawing.Point(27, 36);
            this.buttonXSet.Name = "buttonXSet";
            this.buttonXSet.Size = new System.Drawing.Size(75, 23);
            this.buttonXSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSet.TabIndex = 2;
            this.buttonXSet.Text = "Set";
            this.buttonXSet.Click += new System.EventHandler(this.buttonXSet_Click);
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(113, 36);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCancel.TabIndex = 3;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // FormPkgSize
            // 
            this.ClientSize = new System.Drawing.Size(214, 71);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.buttonXSet);
            this.Controls.Add(this.integerInputPkgSize);
            this.Controls.Add(this.labelX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPkgSize";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Package Size";
            this.Load += new System.EventHandler(this.FormPkgSize_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputPkgSize)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.IntegerInput integerInputPkgSize;
        private DevComponents.DotNetBar.ButtonX buttonXSet;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
    }
}
