namespace GalraNo.VideoOutput
{
    partial class UserControlLiveVideoSchedule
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
            this.listViewSlots = new System.Windows.Forms.ListView();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.buttonXAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDelete = new DevComponents.DotNetBar.ButtonX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.integerInputX = new DevComponents.Editors.IntegerInput();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.integerInputY = new DevComponents.Editors.IntegerInput();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.integerInputW = new DevComponents.Editors.IntegerInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.integerInputH = new DevComponents.Editors.IntegerInput();
            this.buttonXSave = new DevComponents.DotNetBar.ButtonX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.buttonXSendRect = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxLayout = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonXSwitchLayout = new DevComponents.DotNetBar.ButtonX();
            this.integerInputDVI = new DevComponents.Editors.IntegerInput();
            this.buttonXSwitchDVI = new DevComponents.DotNetBar.ButtonX();
            this.buttonXRefreshLayout = new DevComponents.DotNetBar.ButtonX();
            this.textBoxXTargetDir = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXSendFile = new DevComponents.DotNetBar.ButtonX();
            this.labelXStatus = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputDVI)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(200, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Live Video Time Slots:";
            // 
            // listViewSlots
            // 
            this.listViewSlots.Columns.Add("Start", 140);
            this.listViewSlots.Columns.Add("End", 140);
            this.listViewSlots.FullRowSelect = true;
            this.listViewSlots.HideSelection = false;
            this.listViewSlots.MultiSelect = false;
            this.listViewSlots.View = System.Windows.Forms.View.Details;
            this.listViewSlots.Location = new System.Drawing.Point(12, 36);
            this.listViewSlots.Name = "listViewSlots";
            this.listViewSlots.Size = new System.Drawing.Size(300, 300);
            this.listViewSlots.TabIndex = 1;
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.CustomFormat = "HH:mm";
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStart.ShowUpDown = true;
            this.dateTimePickerStart.Location = new System.Drawing.Point(12, 346);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(90, 20);
            this.dateTimePickerStart.TabIndex = 2;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.CustomFormat = "HH:mm";
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.ShowUpDown = true;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(108, 346);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(90, 20);
            this.dateTimePickerEnd.TabIndex = 3;
            // 
            // buttonXAdd
            // 
            this.buttonXAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXAdd.Location = new System.Drawing.Point(204, 344);
            this.buttonXAdd.Name = "buttonXAdd";
            this.buttonXAdd.Size = new System.Drawing.Size(50, 23);
            this.buttonXAdd.TabIndex = 4;
            this.buttonXAdd.Text = "Add";
            this.buttonXAdd.Click += new System.EventHandler(this.buttonXAdd_Click);
            // 
            // buttonXDelete
            // 
            this.buttonXDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDelete.Location = new System.Drawing.Point(260, 344);
            this.buttonXDelete.Name = "buttonXDelete";
            this.buttonXDelete.Size = new System.Drawing.Size(52, 23);
            this.buttonXDelete.TabIndex = 5;
            this.buttonXDelete.Text = "Delete";
            this.buttonXDelete.Click += new System.EventHandler(this.buttonXDelete_Click);
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(340, 12);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(200, 20);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "Live Video Rectangle:";
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(340, 40);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(20, 20);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "X:";
            // 
            // integerInputX
            // 
            this.integerInputX.MaxValue = 65535;
            this.integerInputX.MinValue = 0;
            this.integerInputX.ShowUpDown = true;
            this.integerInputX.Location = new System.Drawing.Point(362, 40);
            this.integerInputX.Name = "integerInputX";
            this.integerInputX.Size = new System.Drawing.Size(70, 20);
            this.integerInputX.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(440, 40);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(20, 20);
            this.labelX4.TabIndex = 9;
            this.labelX4.Text = "Y:";
            // 
            // integerInputY
            // 
            this.integerInputY.MaxValue = 65535;
            this.integerInputY.MinValue = 0;
            this.integerInputY.ShowUpDown = true;
            this.integerInputY.Location = new System.Drawing.Point(462, 40);
            this.integerInputY.Name = "integerInputY";
            this.integerInputY.Size = new System.Drawing.Size(70, 20);
            this.integerInputY.TabIndex = 10;
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(340, 68);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(20, 20);
            this.labelX5.TabIndex = 11;
            this.labelX5.Text = "W:";
            // 
            // integerInputW
            // 
            this.integerInputW.MaxValue = 65535;
            this.integerInputW.MinValue = 0;
            this.integerInputW.ShowUpDown = true;
            this.integerInputW.Location = new System.Drawing.Point(362, 68);
            this.integerInputW.Name = "integerInputW";
            this.integerInputW.Size = new System.Drawing.Size(70, 20);
            this.integerInputW.TabIndex = 12;
            // 
            // labelX6
            // 
            this.labelX6.Location = new System.Drawing.Point(440, 68);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(20, 20);
            this.labelX6.TabIndex = 13;
            this.labelX6.Text = "H:";
            // 
            // integerInputH
            // 
            this.integerInputH.MaxValue = 65535;
            this.integerInputH.MinValue = 0;
            this.integerInputH.ShowUpDown = true;
            this.integerInputH.Location = new System.Drawing.Point(462, 68);
            this.integerInputH.Name = "integerInputH";
            this.integerInputH.Size = new System.Drawing.Size(70, 20);
            this.integerInputH.TabIndex = 14;
            // 
            // buttonXSave
            // 
            this.buttonXSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSave.Location = new System.Drawing.Point(340, 100);
            this.buttonXSave.Name = "buttonXSave";
            this.buttonXSave.Size = new System.Drawing.Size(192, 23);
            this.buttonXSave.TabIndex = 15;
            this.buttonXSave.Text = "Save Schedule";
            this.buttonXSave.Click += new System.EventHandler(this.buttonXSave_Click);
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(340, 150);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(200, 20);
            this.labelX7.TabIndex = 16;
            this.labelX7.Text = "Display:";
            // 
            // buttonXSendRect
            // 
            this.buttonXSendRect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSendRect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSendRect.Location = new System.Drawing.Point(340, 176);
            this.buttonXSendRect.Name = "buttonXSendRect";
            this.buttonXSendRect.Size = new System.Drawing.Size(192, 23);
            this.buttonXSendRect.TabIndex = 17;
            this.buttonXSendRect.Text = "Send Display Rectangle";
            this.buttonXSendRect.Click += new System.EventHandler(this.buttonXSendRect_Click);
            // 
            // comboBoxLayout
            // 
            this.comboBoxLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayout.Location = new System.Drawing.Point(340, 210);
            this.comboBoxLayout.Name = "comboBoxLayout";
            this.comboBoxLayout.Size = new System.Drawing.Size(120, 20);
            this.comboBoxLayout.TabIndex = 18;
            // 
            // buttonXSwitchLayout
            // 
            this.buttonXSwitchLayout.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSwitchLayout.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSwitchLayout.Location = new System.Drawing.Point(466, 208);
            this.buttonXSwitchLayout.Name = "buttonXSwitchLayout";
            this.buttonXSwitchLayout.Size = new System.Drawing.Size(110, 23);
            this.buttonXSwitchLayout.TabIndex = 19;
            this.buttonXSwitchLayout.Text = "Switch Layout";
            this.buttonXSwitchLayout.Click += new System.EventHandler(this.buttonXSwitchLayout_Click);
            // 
            // integerInputDVI
            // 
            this.integerInputDVI.MaxValue = 255;
            this.integerInputDVI.MinValue = 0;
            this.integerInputDVI.ShowUpDown = true;
            this.integerInputDVI.Location = new System.Drawing.Point(340, 242);
            this.integerInputDVI.Name = "integerInputDVI";
            this.integerInputDVI.Size = new System.Drawing.Size(120, 20);
            this.integerInputDVI.TabIndex = 20;
            // 
            // buttonXSwitchDVI
            // 
            this.buttonXSwitchDVI.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSwitchDVI.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSwitchDVI.Location = new System.Drawing.Point(466, 240);
            this.buttonXSwitchDVI.Name = "buttonXSwitchDVI";
            this.buttonXSwitchDVI.Size = new System.Drawing.Size(110, 23);
            this.buttonXSwitchDVI.TabIndex = 21;
            this.buttonXSwitchDVI.Text = "Switch DVI Output";
            this.buttonXSwitchDVI.Click += new System.EventHandler(this.buttonXSwitchDVI_Click);
            // 
            // buttonXRefreshLayout
            // 
            this.buttonXRefreshLayout.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRefreshLayout.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRefreshLayout.Location = new System.Drawing.Point(340, 272);
            this.buttonXRefreshLayout.Name = "buttonXRefreshLayout";
            this.buttonXRefreshLayout.Size = new System.Drawing.Size(236, 23);
            this.buttonXRefreshLayout.TabIndex = 22;
            this.buttonXRefreshLayout.Text = "Refresh Layout";
            this.buttonXRefreshLayout.Click += new System.EventHandler(this.buttonXRefreshLayout_Click);
            // 
            // textBoxXTargetDir
            // 
            this.textBoxXTargetDir.Border.Class = "TextBoxBorder";
            this.textBoxXTargetDir.Location = new System.Drawing.Point(340, 306);
            this.textBoxXTargetDir.Name = "textBoxXTargetDir";
            this.textBoxXTargetDir.Size = new System.Drawing.Size(120, 20);
            this.textBoxXTargetDir.TabIndex = 23;
            this.textBoxXTargetDir.Text = "Media";
            // 
            // buttonXSendFile
            // 
            this.buttonXSendFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSendFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSendFile.Location = new System.Drawing.Point(466, 304);
            this.buttonXSendFile.Name = "buttonXSendFile";
            this.buttonXSendFile.Size = new System.Drawing.Size(110, 23);
            this.buttonXSendFile.TabIndex = 24;
            this.buttonXSendFile.Text = "Send File...";
            this.buttonXSendFile.Click += new System.EventHandler(this.buttonXSendFile_Click);
            // 
            // labelXStatus
            // 
            this.labelXStatus.Location = new System.Drawing.Point(12, 380);
            this.labelXStatus.Name = "labelXStatus";
            this.labelXStatus.Size = new System.Drawing.Size(560, 40);
            this.labelXStatus.TabIndex = 25;
            this.labelXStatus.Text = "";
            // 
            // UserControlLiveVideoSchedule
            // 
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.listViewSlots);
            this.Controls.Add(this.dateTimePickerStart);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.buttonXAdd);
            this.Controls.Add(this.buttonXDelete);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.integerInputX);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.integerInputY);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.integerInputW);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.integerInputH);
            this.Controls.Add(this.buttonXSave);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.buttonXSendRect);
            this.Controls.Add(this.comboBoxLayout);
            this.Controls.Add(this.buttonXSwitchLayout);
            this.Controls.Add(this.integerInputDVI);
            this.Controls.Add(this.buttonXSwitchDVI);
            this.Controls.Add(this.buttonXRefreshLayout);
            this.Controls.Add(this.textBoxXTargetDir);
            this.Controls.Add(this.buttonXSendFile);
            this.Controls.Add(this.labelXStatus);
            this.Name = "UserControlLiveVideoSchedule";
            this.Size = new System.Drawing.Size(745, 573);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputDVI)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.ListView listViewSlots;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private DevComponents.DotNetBar.ButtonX buttonXAdd;
        private DevComponents.DotNetBar.ButtonX buttonXDelete;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.Editors.IntegerInput integerInputX;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.Editors.IntegerInput integerInputY;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.Editors.IntegerInput integerInputW;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.Editors.IntegerInput integerInputH;
        private DevComponents.DotNetBar.ButtonX buttonXSave;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.ButtonX buttonXSendRect;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxLayout;
        private DevComponents.DotNetBar.ButtonX buttonXSwitchLayout;
        private DevComponents.Editors.IntegerInput integerInputDVI;
        private DevComponents.DotNetBar.ButtonX buttonXSwitchDVI;
        private DevComponents.DotNetBar.ButtonX buttonXRefreshLayout;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTargetDir;
        private DevComponents.DotNetBar.ButtonX buttonXSendFile;
        private DevComponents.DotNetBar.LabelX labelXStatus;
    }
}
