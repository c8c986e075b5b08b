namespace GalraNo.VgaCommincation
{
    partial class UserControlConnectionMode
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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXIP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.integerInputPort = new DevComponents.Editors.IntegerInput();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXFTPServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXFTPUsername = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXFTPPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXFTPSignName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXFTPTargetDir = new DevComponents.DotNetBar.Controls.TextBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputPort)).BeginInit();
            this.SuspendLayout();
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(3, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(90, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "IP Address:";
            // textBoxXIP
            this.textBoxXIP.Location = new System.Drawing.Point(96, 6);
            this.textBoxXIP.Name = "textBoxXIP";
            this.textBoxXIP.Size = new System.Drawing.Size(142, 20);
            this.textBoxXIP.TabIndex = 1;
            this.textBoxXIP.Border.Class = "TextBoxBorder";
            this.textBoxXIP.TextChanged += new System.EventHandler(this.value_Changed);
            // labelX2
            this.labelX2.Location = new System.Drawing.Point(3, 35);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(90, 20);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Port:";
            // integerInputPort
            this.integerInputPort.Location = new System.Drawing.Point(96, 35);
            this.integerInputPort.Name = "integerInputPort";
            this.integerInputPort.Size = new System.Drawing.Size(142, 20);
            this.integerInputPort.TabIndex = 3;
            this.integerInputPort.MinValue = 0;
            this.integerInputPort.MaxValue = 65535;
            this.integerInputPort.ShowUpDown = true;
            this.integerInputPort.ValueChanged += new System.EventHandler(this.value_Changed);
            // labelX3
            this.labelX3.Location = new System.Drawing.Point(3, 64);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(90, 20);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "FTP Server:";
            // textBoxXFTPServer
            this.textBoxXFTPServer.Location = new System.Drawing.Point(96, 64);
            this.textBoxXFTPServer.Name = "textBoxXFTPServer";
            this.textBoxXFTPServer.Size = new System.Drawing.Size(142, 20);
            this.textBoxXFTPServer.TabIndex = 5;
            this.textBoxXFTPServer.Border.Class = "TextBoxBorder";
            this.textBoxXFTPServer.TextChanged += new System.EventHandler(this.value_Changed);
            // labelX4
            this.labelX4.Location = new System.Drawing.Point(3, 93);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(90, 20);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "FTP User:";
            // textBoxXFTPUsername
            this.textBoxXFTPUsername.Location = new System.Drawing.Point(96, 93);
            this.textBoxXFTPUsername.Name = "textBoxXFTPUsername";
            this.textBoxXFTPUsername.Size = new System.Drawing.Size(142, 20);
            this.textBoxXFTPUsername.TabIndex = 7;
            this.textBoxXFTPUsername.Border.Class = "TextBoxBorder";
            this.textBoxXFTPUsername.TextChanged += new System.EventHandler(this.value_Changed);
            // labelX5
            this.labelX5.Location = new System.Drawing.Point(3, 122);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(90, 20);
            this.labelX5.TabIndex = 8;
            this.labelX5.Text = "FTP Password:";
            // textBoxXFTPPassword
            this.textBoxXFTPPassword.Location = new System.Drawing.Point(96, 122);
            this.textBoxXFTPPassword.Name = "textBoxXFTPPassword";
            this.textBoxXFTPPassword.Size = new System.Drawing.Size(142, 20);
            this.textBoxXFTPPassword.TabIndex = 9;
            this.textBoxXFTPPassword.Border.Class = "TextBoxBorder";
            this.textBoxXFTPPassword.PasswordChar = '*';
            this.textBoxXFTPPassword.TextChanged += new System.EventHandler(this.value_Changed);
            // labelX6
            this.labelX6.Location = new System.Drawing.Point(3, 151);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(90, 20);
            this.labelX6.TabIndex = 10;
            this.labelX6.Text = "FTP Sign Name:";
            // textBoxXFTPSignName
            this.textBoxXFTPSignName.Location = new System.Drawing.Point(96, 151);
            this.textBoxXFTPSignName.Name = "textBoxXFTPSignName";
            this.textBoxXFTPSignName.Size = new System.Drawing.Size(142, 20);
            this.textBoxXFTPSignName.TabIndex = 11;
            this.textBoxXFTPSignName.Border.Class = "TextBoxBorder";
            this.textBoxXFTPSignName.TextChanged += new System.EventHandler(this.value_Changed);
            // labelX7
            this.labelX7.Location = new System.Drawing.Point(3, 180);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(90, 20);
            this.labelX7.TabIndex = 12;
            this.labelX7.Text = "FTP Target Dir:";
            // textBoxXFTPTargetDir
            this.textBoxXFTPTargetDir.Location = new System.Drawing.Point(96, 180);
            this.textBoxXFTPTargetDir.Name = "textBoxXFTPTargetDir";
            this.textBoxXFTPTargetDir.Size = new System.Drawing.Size(142, 20);
            this.textBoxXFTPTargetDir.TabIndex = 13;
            this.textBoxXFTPTargetDir.Border.Class = "TextBoxBorder";
            this.textBoxXFTPTargetDir.TextChanged += new System.EventHandler(this.value_Changed);
            // UserControlConnectionMode
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.textBoxXIP);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.integerInputPort);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBoxXFTPServer);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textBoxXFTPUsername);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.textBoxXFTPPassword);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.textBoxXFTPSignName);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.textBoxXFTPTargetDir);
            this.Name = "UserControlConnectionMode";
            this.Size = new System.Drawing.Size(243, 216);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputPort)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXIP;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.IntegerInput integerInputPort;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFTPServer;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFTPUsername;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFTPPassword;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFTPSignName;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFTPTargetDir;
    }
}
