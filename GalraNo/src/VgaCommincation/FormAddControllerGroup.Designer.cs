namespace GalraNo.VgaCommincation
{
    partial class FormAddControllerGroup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXGroupName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(12, 14);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Group Name:";
            // textBoxXGroupName
            this.textBoxXGroupName.Border.Class = "TextBoxBorder";
            this.textBoxXGroupName.Location = new System.Drawing.Point(93, 14);
            this.textBoxXGroupName.Name = "textBoxXGroupName";
            this.textBoxXGroupName.Size = new System.Drawing.Size(180, 20);
            this.textBoxXGroupName.TabIndex = 1;
            // buttonXOk
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOk.Location = new System.Drawing.Point(117, 48);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 23);
            this.buttonXOk.TabIndex = 2;
            this.buttonXOk.Text = "OK";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // buttonXCancel
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(198, 48);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 3;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // FormAddControllerGroup
            this.AcceptButton = this.buttonXOk;
            this.CancelButton = this.buttonXCancel;
            this.ClientSize = new System.Drawing.Size(288, 84);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.textBoxXGroupName);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.buttonXCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddControllerGroup";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Group";
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXGroupName;
        private DevComponents.DotNetBar.ButtonX buttonXOk;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
    }
}
