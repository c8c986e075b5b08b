namespace GalraNo.VariableManager
{
    partial class UserControlVariableManager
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewXVariables = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDelete = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSend = new DevComponents.DotNetBar.ButtonX();
            this.buttonXReceive = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXVariables)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewXVariables
            // 
            this.dataGridViewXVariables.AllowUserToAddRows = false;
            this.dataGridViewXVariables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnText});
            this.dataGridViewXVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXVariables.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewXVariables.Name = "dataGridViewXVariables";
            this.dataGridViewXVariables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXVariables.Size = new System.Drawing.Size(740, 507);
            this.dataGridViewXVariables.TabIndex = 0;
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.Width = 80;
            // 
            // ColumnText
            // 
            this.ColumnText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnText.HeaderText = "Text";
            this.ColumnText.Name = "ColumnText";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.buttonXAdd);
            this.panelEx1.Controls.Add(this.buttonXDelete);
            this.panelEx1.Controls.Add(this.buttonXSend);
            this.panelEx1.Controls.Add(this.buttonXReceive);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 507);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(740, 40);
            this.panelEx1.TabIndex = 1;
            // 
            // buttonXAdd
            // 
            this.buttonXAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXAdd.Location = new System.Drawing.Point(8, 8);
            this.buttonXAdd.Name = "buttonXAdd";
            this.buttonXAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonXAdd.TabIndex = 0;
            this.buttonXAdd.Text = "Add";
            this.buttonXAdd.Click += new System.EventHandler(this.buttonXAdd_Click);
            // 
            // buttonXDelete
            // 
            this.buttonXDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDelete.Location = new System.Drawing.Point(89, 8);
            this.buttonXDelete.Name = "buttonXDelete";
            this.buttonXDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonXDelete.TabIndex = 1;
            this.buttonXDelete.Text = "Delete";
            this.buttonXDelete.Click += new System.EventHandler(this.buttonXDelete_Click);
            // 
            // buttonXSend
            // 
            this.buttonXSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSend.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSend.Location = new System.Drawing.Point(576, 8);
            this.buttonXSend.Name = "buttonXSend";
            this.buttonXSend.Size = new System.Drawing.Size(75, 23);
            this.buttonXSend.TabIndex = 2;
            this.buttonXSend.Text = "Send";
            this.buttonXSend.Click += new System.EventHandler(this.buttonXSend_Click);
            // 
            // buttonXReceive
            // 
            this.buttonXReceive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXReceive.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXReceive.Location = new System.Drawing.Point(657, 8);
            this.buttonXReceive.Name = "buttonXReceive";
            this.buttonXReceive.Size = new System.Drawing.Size(75, 23);
            this.buttonXReceive.TabIndex = 3;
            this.buttonXReceive.Text = "Receive";
            this.buttonXReceive.Click += new System.EventHandler(this.buttonXReceive_Click);
            // 
            // UserControlVariableManager
            // 
            this.Controls.Add(this.dataGridViewXVariables);
            this.Controls.Add(this.panelEx1);
            this.Name = "UserControlVariableManager";
            this.Size = new System.Drawing.Size(740, 547);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXVariables)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXVariables;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnText;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXAdd;
        private DevComponents.DotNetBar.ButtonX buttonXDelete;
        private DevComponents.DotNetBar.ButtonX buttonXSend;
        private DevComponents.DotNetBar.ButtonX buttonXReceive;
    }
}
