namespace GalraNo.VgaCommincation
{
    partial class UserControlSignCommView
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.General = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem5 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonXCancelSignSettings = new DevComponents.DotNetBar.ButtonX();
            this.buttonXRefresh = new DevComponents.DotNetBar.ButtonX();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.buttonXSaveSignSettings = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.comboBoxExGroup = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXPhoneExt = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
            this.maskedTextBoxAdvPhoneNum = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXAddr = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.tabItemCommSetup = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxSignSetup = new System.Windows.Forms.GroupBox();
            this.buttonXSignTempProtection = new DevComponents.DotNetBar.ButtonX();
            this.buttonXNetworkTest = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSetSize = new DevComponents.DotNetBar.ButtonX();
            this.buttonXUpdate = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSetSignDateTime = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSetPwd = new DevComponents.DotNetBar.ButtonX();
            this.buttonXRebootSign = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDeleteFilesNotInSche = new DevComponents.DotNetBar.ButtonX();
            this.tabItemAdvConfig = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonXBRSet = new DevComponents.DotNetBar.ButtonX();
            this.buttonXBrSend = new DevComponents.DotNetBar.ButtonX();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonXDefault = new DevComponents.DotNetBar.ButtonX();
            this.buttonXBrTableSet = new DevComponents.DotNetBar.ButtonX();
            this.buttonXBrTableGet = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewXBrTable = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonXBrModeSw = new DevComponents.DotNetBar.ButtonX();
            this.buttonXBrModeHw = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxExBr = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.doubleInputTemoOffset = new DevComponents.Editors.DoubleInput();
            this.labelXTemp = new DevComponents.DotNetBar.LabelX();
            this.buttonXSetTemperatureOffset = new DevComponents.DotNetBar.ButtonX();
            this.buttonXGetTemperature = new DevComponents.DotNetBar.ButtonX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.tabItemBrCtrl = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonXPlayInfoRefresh = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Infoheader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonXSignInfoRefresh = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.tabItemGeneralInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.buttonXNewController = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDeleteController = new DevComponents.DotNetBar.ButtonX();
            this.groupPanelSignList = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.advTreeCtrlList = new DevComponents.AdvTree.AdvTree();
            this.columnHeaderSignName = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderIP = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderAddress = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderPhone = new DevComponents.AdvTree.ColumnHeader();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXLoadSignList = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSaveSignList = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDeleteGroup = new DevComponents.DotNetBar.ButtonX();
            this.buttonXNewGroup = new DevComponents.DotNetBar.ButtonX();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.unreadEmailStyle = new DevComponents.DotNetBar.ElementStyle();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.userControlConnectionMode1 = new UserControlConnectionMode();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
            this.tabControlPanel4.SuspendLayout();
            this.groupBoxSignSetup.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXBrTable)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputTemoOffset)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupPanelSignList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeCtrlList)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // General
            // 
            this.General.Name = "General";
            this.General.Text = "General Sign Info";
            // 
            // tabItem2
            // 
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "tabItem2";
            // 
            // tabItem3
            // 
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "tabItem3";
            // 
            // tabItem5
            // 
            this.tabItem5.Name = "tabItem5";
            this.tabItem5.Text = "Sign Connection Properties";
            // 
            // tabItem4
            // 
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.Text = "Advanced Sign Commands";
            // 
            // tabItem1
            // 
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "General Sign Commands";
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(796, 302);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemCommSetup);
            this.tabControl1.Tabs.Add(this.tabItemGeneralInfo);
            this.tabControl1.Tabs.Add(this.tabItemBrCtrl);
            this.tabControl1.Tabs.Add(this.tabItemAdvConfig);
            this.tabControl1.Text = "tabControlComm";
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.groupPanel1);
            this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel3.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel3.Size = new System.Drawing.Size(796, 276);
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabIndex = 3;
            this.tabControlPanel3.TabItem = this.tabItemCommSetup;
            this.tabControlPanel3.Click += new System.EventHandler(this.tabControlPanel3_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.buttonXCancelSignSettings);
            this.groupPanel1.Controls.Add(this.userControlConnectionMode1);
            this.groupPanel1.Controls.Add(this.buttonXRefresh);
            this.groupPanel1.Controls.Add(this.numericUpDownHeight);
            this.groupPanel1.Controls.Add(this.buttonXSaveSignSettings);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.numericUpDownWidth);
            this.groupPanel1.Controls.Add(this.comboBoxExGroup);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.textBoxXPhoneExt);
            this.groupPanel1.Controls.Add(this.labelX17);
            this.groupPanel1.Controls.Add(this.numericUpDownLeft);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.numericUpDownTop);
            this.groupPanel1.Controls.Add(this.maskedTextBoxAdvPhoneNum);
            this.groupPanel1.Controls.Add(this.labelX16);
            this.groupPanel1.Controls.Add(this.textBoxXDescription);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX15);
            this.groupPanel1.Controls.Add(this.textBoxXAddr);
            this.groupPanel1.Controls.Add(this.labelX14);
            this.groupPanel1.Controls.Add(this.textBoxXName);
            this.groupPanel1.Controls.Add(this.labelX13);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Location = new System.Drawing.Point(5, -2);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(724, 273);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 2;
            this.groupPanel1.Text = "Connection Settings";
            // 
            // buttonXCancelSignSettings
            // 
            this.buttonXCancelSignSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancelSignSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancelSignSettings.Location = new System.Drawing.Point(366, 221);
            this.buttonXCancelSignSettings.Name = "buttonXCancelSignSettings";
            this.buttonXCancelSignSettings.Size = new System.Drawing.Size(94, 27);
            this.buttonXCancelSignSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCancelSignSettings.TabIndex = 18;
            this.buttonXCancelSignSettings.Text = "Cancel";
            this.buttonXCancelSignSettings.Click += new System.EventHandler(this.buttonXCancelSignSettings_Click);
            // 
            // buttonXRefresh
            // 
            this.buttonXRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRefresh.Location = new System.Drawing.Point(388, 134);
            this.buttonXRefresh.Name = "buttonXRefresh";
            this.buttonXRefresh.Size = new System.Drawing.Size(65, 22);
            this.buttonXRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXRefresh.TabIndex = 3;
            this.buttonXRefresh.Text = "Receive";
            this.buttonXRefresh.Click += new System.EventHandler(this.buttonXRefresh_Click);
            // 
            // numericUpDownHeight
            // 
            this.numericUpDownHeight.Enabled = false;
            this.numericUpDownHeight.Location = new System.Drawing.Point(330, 135);
            this.numericUpDownHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.ReadOnly = true;
            this.numericUpDownHeight.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownHeight.TabIndex = 10;
            this.numericUpDownHeight.Value = new decimal(new int[] { 48, 0, 0, 0 });
            // 
            // buttonXSaveSignSettings
            // 
            this.buttonXSaveSignSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSaveSignSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSaveSignSettings.Location = new System.Drawing.Point(253, 221);
            this.buttonXSaveSignSettings.Name = "buttonXSaveSignSettings";
            this.buttonXSaveSignSettings.Size = new System.Drawing.Size(94, 27);
            this.buttonXSaveSignSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSaveSignSettings.TabIndex = 17;
            this.buttonXSaveSignSettings.Text = "Save";
            this.buttonXSaveSignSettings.Click += new System.EventHandler(this.buttonXSaveSignSettings_Click);
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(290, 138);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(37, 15);
            this.labelX3.TabIndex = 8;
            this.labelX3.Text = "Height:";
            this.labelX3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // numericUpDownWidth
            // 
            this.numericUpDownWidth.Enabled = false;
            this.numericUpDownWidth.Location = new System.Drawing.Point(240, 135);
            this.numericUpDownWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.ReadOnly = true;
            this.numericUpDownWidth.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownWidth.TabIndex = 9;
            this.numericUpDownWidth.Value = new decimal(new int[] { 96, 0, 0, 0 });
            // 
            // comboBoxExGroup
            // 
            this.comboBoxExGroup.DisplayMember = "Text";
            this.comboBoxExGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExGroup.FormattingEnabled = true;
            this.comboBoxExGroup.ItemHeight = 14;
            this.comboBoxExGroup.Location = new System.Drawing.Point(74, 39);
            this.comboBoxExGroup.Name = "comboBoxExGroup";
            this.comboBoxExGroup.Size = new System.Drawing.Size(121, 20);
            this.comboBoxExGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExGroup.TabIndex = 16;
            this.comboBoxExGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxExGroup_SelectedIndexChanged);
            this.comboBoxExGroup.DropDown += new System.EventHandler(this.comboBoxExGroup_DropDown);
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(203, 138);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(34, 15);
            this.labelX2.TabIndex = 7;
            this.labelX2.Text = "Width:";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXPhoneExt
            // 
            this.textBoxXPhoneExt.Border.Class = "TextBoxBorder";
            this.textBoxXPhoneExt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXPhoneExt.Location = new System.Drawing.Point(215, 62);
            this.textBoxXPhoneExt.MaxLength = 3;
            this.textBoxXPhoneExt.Name = "textBoxXPhoneExt";
            this.textBoxXPhoneExt.Size = new System.Drawing.Size(45, 20);
            this.textBoxXPhoneExt.TabIndex = 15;
            this.textBoxXPhoneExt.TextChanged += new System.EventHandler(this.textBoxXPhoneExt_TextChanged);
            // 
            // labelX17
            // 
            this.labelX17.AutoSize = true;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(188, 67);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(21, 15);
            this.labelX17.TabIndex = 14;
            this.labelX17.Text = "Ext:";
            this.labelX17.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // numericUpDownLeft
            // 
            this.numericUpDownLeft.Enabled = false;
            this.numericUpDownLeft.Location = new System.Drawing.Point(153, 135);
            this.numericUpDownLeft.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericUpDownLeft.Name = "numericUpDownLeft";
            this.numericUpDownLeft.ReadOnly = true;
            this.numericUpDownLeft.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownLeft.TabIndex = 3;
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(126, 138);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(24, 15);
            this.labelX5.TabIndex = 5;
            this.labelX5.Text = "Left:";
            this.labelX5.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // numericUpDownTop
            // 
            this.numericUpDownTop.Enabled = false;
            this.numericUpDownTop.Location = new System.Drawing.Point(76, 135);
            this.numericUpDownTop.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.ReadOnly = true;
            this.numericUpDownTop.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownTop.TabIndex = 2;
            // 
            // maskedTextBoxAdvPhoneNum
            // 
            this.maskedTextBoxAdvPhoneNum.BackgroundStyle.Class = "TextBoxBorder";
            this.maskedTextBoxAdvPhoneNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maskedTextBoxAdvPhoneNum.ButtonClear.Visible = true;
            this.maskedTextBoxAdvPhoneNum.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.maskedTextBoxAdvPhoneNum.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
            this.maskedTextBoxAdvPhoneNum.Location = new System.Drawing.Point(74, 62);
            this.maskedTextBoxAdvPhoneNum.Mask = "(999) 000-0000";
            this.maskedTextBoxAdvPhoneNum.Name = "maskedTextBoxAdvPhoneNum";
            this.maskedTextBoxAdvPhoneNum.Size = new System.Drawing.Size(105, 20);
            this.maskedTextBoxAdvPhoneNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.maskedTextBoxAdvPhoneNum.TabIndex = 13;
            this.maskedTextBoxAdvPhoneNum.Text = "";
            this.maskedTextBoxAdvPhoneNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maskedTextBoxAdvPhoneNum.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.maskedTextBoxAdvPhoneNum.TextChanged += new System.EventHandler(this.maskedTextBoxAdvPhoneNum_TextChanged);
            // 
            // labelX16
            // 
            this.labelX16.AutoSize = true;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(3, 67);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(64, 15);
            this.labelX16.TabIndex = 12;
            this.labelX16.Text = "Phone Num:";
            this.labelX16.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXDescription
            // 
            this.textBoxXDescription.Border.Class = "TextBoxBorder";
            this.textBoxXDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXDescription.Location = new System.Drawing.Point(74, 167);
            this.textBoxXDescription.Multiline = true;
            this.textBoxXDescription.Name = "textBoxXDescription";
            this.textBoxXDescription.Size = new System.Drawing.Size(379, 48);
            this.textBoxXDescription.TabIndex = 11;
            this.textBoxXDescription.TextChanged += new System.EventHandler(this.textBoxXDescription_TextChanged);
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(48, 138);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(25, 15);
            this.labelX4.TabIndex = 4;
            this.labelX4.Text = "Top:";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX15
            // 
            this.labelX15.AutoSize = true;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(7, 167);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(61, 15);
            this.labelX15.TabIndex = 10;
            this.labelX15.Text = "Description:";
            this.labelX15.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXAddr
            // 
            this.textBoxXAddr.Border.Class = "TextBoxBorder";
            this.textBoxXAddr.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXAddr.Location = new System.Drawing.Point(74, 88);
            this.textBoxXAddr.Multiline = true;
            this.textBoxXAddr.Name = "textBoxXAddr";
            this.textBoxXAddr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxXAddr.Size = new System.Drawing.Size(379, 37);
            this.textBoxXAddr.TabIndex = 9;
            this.textBoxXAddr.TextChanged += new System.EventHandler(this.textBoxXAddr_TextChanged);
            // 
            // labelX14
            // 
            this.labelX14.AutoSize = true;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(21, 88);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(46, 15);
            this.labelX14.TabIndex = 8;
            this.labelX14.Text = "Address:";
            this.labelX14.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxXName
            // 
            this.textBoxXName.Border.Class = "TextBoxBorder";
            this.textBoxXName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXName.Location = new System.Drawing.Point(74, 13);
            this.textBoxXName.Name = "textBoxXName";
            this.textBoxXName.Size = new System.Drawing.Size(300, 20);
            this.textBoxXName.TabIndex = 7;
            this.textBoxXName.TextChanged += new System.EventHandler(this.textBoxXName_TextChanged);
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(6, 12);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(61, 23);
            this.labelX13.TabIndex = 6;
            this.labelX13.Text = "Name:";
            this.labelX13.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(7, 38);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(61, 23);
            this.labelX9.TabIndex = 2;
            this.labelX9.Text = "Group:";
            this.labelX9.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tabItemCommSetup
            // 
            this.tabItemCommSetup.AttachedControl = this.tabControlPanel3;
            this.tabItemCommSetup.Name = "tabItemCommSetup";
            this.tabItemCommSetup.Text = "Communication Setup";
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.Controls.Add(this.groupBoxSignSetup);
            this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel4.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel4.Size = new System.Drawing.Size(796, 276);
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabIndex = 4;
            this.tabControlPanel4.TabItem = this.tabItemAdvConfig;
            // 
            // groupBoxSignSetup
            // 
            this.groupBoxSignSetup.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSignSetup.Controls.Add(this.buttonXSignTempProtection);
            this.groupBoxSignSetup.Controls.Add(this.buttonXNetworkTest);
            this.groupBoxSignSetup.Controls.Add(this.buttonXSetSize);
            this.groupBoxSignSetup.Controls.Add(this.buttonXUpdate);
            this.groupBoxSignSetup.Controls.Add(this.buttonXSetSignDateTime);
            this.groupBoxSignSetup.Controls.Add(this.buttonXSetPwd);
            this.groupBoxSignSetup.Controls.Add(this.buttonXRebootSign);
            this.groupBoxSignSetup.Controls.Add(this.buttonXDeleteFilesNotInSche);
            this.groupBoxSignSetup.Location = new System.Drawing.Point(31, 13);
            this.groupBoxSignSetup.Name = "groupBoxSignSetup";
            this.groupBoxSignSetup.Size = new System.Drawing.Size(561, 181);
            this.groupBoxSignSetup.TabIndex = 2;
            this.groupBoxSignSetup.TabStop = false;
            this.groupBoxSignSetup.Text = "Setup:";
            // 
            // buttonXSignTempProtection
            // 
            this.buttonXSignTempProtection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSignTempProtection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSignTempProtection.Location = new System.Drawing.Point(28, 137);
            this.buttonXSignTempProtection.Name = "buttonXSignTempProtection";
            this.buttonXSignTempProtection.Size = new System.Drawing.Size(251, 29);
            this.buttonXSignTempProtection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSignTempProtection.TabIndex = 7;
            this.buttonXSignTempProtection.Text = "Temperature Protection";
            this.buttonXSignTempProtection.Click += new System.EventHandler(this.buttonXSignTempProtection_Click);
            // 
            // buttonXNetworkTest
            // 
            this.buttonXNetworkTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXNetworkTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXNetworkTest.Location = new System.Drawing.Point(285, 102);
            this.buttonXNetworkTest.Name = "buttonXNetworkTest";
            this.buttonXNetworkTest.Size = new System.Drawing.Size(251, 29);
            this.buttonXNetworkTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXNetworkTest.TabIndex = 6;
            this.buttonXNetworkTest.Text = "Test Network";
            this.buttonXNetworkTest.Click += new System.EventHandler(this.buttonXNetworkTest_Click);
            // 
            // buttonXSetSize
            // 
            this.buttonXSetSize.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetSize.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetSize.Location = new System.Drawing.Point(285, 67);
            this.buttonXSetSize.Name = "buttonXSetSize";
            this.buttonXSetSize.Size = new System.Drawing.Size(251, 29);
            this.buttonXSetSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetSize.TabIndex = 5;
            this.buttonXSetSize.Text = "Set Sign Size And Position";
            this.buttonXSetSize.Click += new System.EventHandler(this.buttonXSetSize_Click);
            // 
            // buttonXUpdate
            // 
            this.buttonXUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXUpdate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXUpdate.Location = new System.Drawing.Point(28, 102);
            this.buttonXUpdate.Name = "buttonXUpdate";
            this.buttonXUpdate.Size = new System.Drawing.Size(251, 29);
            this.buttonXUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXUpdate.TabIndex = 4;
            this.buttonXUpdate.Text = "Remote Update SignEnd";
            this.buttonXUpdate.Click += new System.EventHandler(this.buttonXUpdate_Click);
            // 
            // buttonXSetSignDateTime
            // 
            this.buttonXSetSignDateTime.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetSignDateTime.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetSignDateTime.Location = new System.Drawing.Point(285, 32);
            this.buttonXSetSignDateTime.Name = "buttonXSetSignDateTime";
            this.buttonXSetSignDateTime.Size = new System.Drawing.Size(251, 29);
            this.buttonXSetSignDateTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetSignDateTime.TabIndex = 3;
            this.buttonXSetSignDateTime.Text = "Sync Sign DateTime With Local";
            this.buttonXSetSignDateTime.Click += new System.EventHandler(this.buttonXSetSignDateTime_Click);
            // 
            // buttonXSetPwd
            // 
            this.buttonXSetPwd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetPwd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetPwd.Location = new System.Drawing.Point(285, 137);
            this.buttonXSetPwd.Name = "buttonXSetPwd";
            this.buttonXSetPwd.Size = new System.Drawing.Size(251, 29);
            this.buttonXSetPwd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetPwd.TabIndex = 2;
            this.buttonXSetPwd.Text = "Set Sign Access Password";
            this.buttonXSetPwd.Visible = false;
            this.buttonXSetPwd.Click += new System.EventHandler(this.buttonXSetPwd_Click);
            // 
            // buttonXRebootSign
            // 
            this.buttonXRebootSign.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRebootSign.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRebootSign.Location = new System.Drawing.Point(28, 67);
            this.buttonXRebootSign.Name = "buttonXRebootSign";
            this.buttonXRebootSign.Size = new System.Drawing.Size(251, 29);
            this.buttonXRebootSign.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXRebootSign.TabIndex = 1;
            this.buttonXRebootSign.Text = "Reboot SignEnd Controller";
            this.buttonXRebootSign.Click += new System.EventHandler(this.buttonXRebootSign_Click);
            // 
            // buttonXDeleteFilesNotInSche
            // 
            this.buttonXDeleteFilesNotInSche.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDeleteFilesNotInSche.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDeleteFilesNotInSche.Location = new System.Drawing.Point(28, 32);
            this.buttonXDeleteFilesNotInSche.Name = "buttonXDeleteFilesNotInSche";
            this.buttonXDeleteFilesNotInSche.Size = new System.Drawing.Size(251, 29);
            this.buttonXDeleteFilesNotInSche.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDeleteFilesNotInSche.TabIndex = 0;
            this.buttonXDeleteFilesNotInSche.Text = "Delete Files Not In Schedule";
            this.buttonXDeleteFilesNotInSche.Click += new System.EventHandler(this.buttonXDeleteFilesNotInSche_Click);
            // 
            // tabItemAdvConfig
            // 
            this.tabItemAdvConfig.AttachedControl = this.tabControlPanel4;
            this.tabItemAdvConfig.Name = "tabItemAdvConfig";
            this.tabItemAdvConfig.Text = "Advanced Configs";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.groupBox5);
            this.tabControlPanel2.Controls.Add(this.groupBox6);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(796, 276);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItemBrCtrl;
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.buttonXBRSet);
            this.groupBox5.Controls.Add(this.buttonXBrSend);
            this.groupBox5.Controls.Add(this.groupBox2);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.groupBox1);
            this.groupBox5.Controls.Add(this.comboBoxExBr);
            this.groupBox5.Location = new System.Drawing.Point(13, 11);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(743, 210);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Brightness Settings:";
            // 
            // buttonXBRSet
            // 
            this.buttonXBRSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBRSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBRSet.Location = new System.Drawing.Point(139, 139);
            this.buttonXBRSet.Name = "buttonXBRSet";
            this.buttonXBRSet.Size = new System.Drawing.Size(44, 23);
            this.buttonXBRSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBRSet.TabIndex = 12;
            this.buttonXBRSet.Text = "Set";
            this.buttonXBRSet.Click += new System.EventHandler(this.buttonXBRSet_Click);
            // 
            // buttonXBrSend
            // 
            this.buttonXBrSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBrSend.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBrSend.Location = new System.Drawing.Point(386, 316);
            this.buttonXBrSend.Name = "buttonXBrSend";
            this.buttonXBrSend.Size = new System.Drawing.Size(106, 35);
            this.buttonXBrSend.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBrSend.TabIndex = 11;
            this.buttonXBrSend.Text = "Send";
            this.buttonXBrSend.Click += new System.EventHandler(this.buttonXBrSend_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.buttonXDefault);
            this.groupBox2.Controls.Add(this.buttonXBrTableSet);
            this.groupBox2.Controls.Add(this.buttonXBrTableGet);
            this.groupBox2.Controls.Add(this.dataGridViewXBrTable);
            this.groupBox2.Location = new System.Drawing.Point(209, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(519, 175);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Brightness Table:";
            // 
            // buttonXDefault
            // 
            this.buttonXDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDefault.Location = new System.Drawing.Point(307, 140);
            this.buttonXDefault.Name = "buttonXDefault";
            this.buttonXDefault.Size = new System.Drawing.Size(84, 25);
            this.buttonXDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDefault.TabIndex = 9;
            this.buttonXDefault.Text = "Default";
            this.buttonXDefault.Click += new System.EventHandler(this.buttonXDefault_Click);
            // 
            // buttonXBrTableSet
            // 
            this.buttonXBrTableSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBrTableSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBrTableSet.Location = new System.Drawing.Point(217, 140);
            this.buttonXBrTableSet.Name = "buttonXBrTableSet";
            this.buttonXBrTableSet.Size = new System.Drawing.Size(84, 25);
            this.buttonXBrTableSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBrTableSet.TabIndex = 8;
            this.buttonXBrTableSet.Text = "Set";
            this.buttonXBrTableSet.Click += new System.EventHandler(this.buttonXBrTableSet_Click);
            // 
            // buttonXBrTableGet
            // 
            this.buttonXBrTableGet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBrTableGet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBrTableGet.Location = new System.Drawing.Point(127, 140);
            this.buttonXBrTableGet.Name = "buttonXBrTableGet";
            this.buttonXBrTableGet.Size = new System.Drawing.Size(84, 25);
            this.buttonXBrTableGet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBrTableGet.TabIndex = 7;
            this.buttonXBrTableGet.Text = "Get";
            this.buttonXBrTableGet.Click += new System.EventHandler(this.buttonXBrTableGet_Click);
            // 
            // dataGridViewXBrTable
            // 
            this.dataGridViewXBrTable.AllowUserToAddRows = false;
            this.dataGridViewXBrTable.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXBrTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewXBrTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewXBrTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewXBrTable.EnableHeadersVisualStyles = false;
            this.dataGridViewXBrTable.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dataGridViewXBrTable.Location = new System.Drawing.Point(13, 19);
            this.dataGridViewXBrTable.Name = "dataGridViewXBrTable";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewXBrTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewXBrTable.Size = new System.Drawing.Size(496, 115);
            this.dataGridViewXBrTable.TabIndex = 5;
            this.dataGridViewXBrTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXBrTable_CellValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Brightness Level:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonXBrModeSw);
            this.groupBox1.Controls.Add(this.buttonXBrModeHw);
            this.groupBox1.Location = new System.Drawing.Point(19, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 97);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Brightness Control Mode";
            // 
            // buttonXBrModeSw
            // 
            this.buttonXBrModeSw.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBrModeSw.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBrModeSw.Location = new System.Drawing.Point(18, 54);
            this.buttonXBrModeSw.Name = "buttonXBrModeSw";
            this.buttonXBrModeSw.Size = new System.Drawing.Size(146, 29);
            this.buttonXBrModeSw.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBrModeSw.TabIndex = 4;
            this.buttonXBrModeSw.Text = "Software Brightness";
            this.buttonXBrModeSw.Tooltip = "* Note, Mini-Controller does not support [Auto Brightness] in Software Brightness mode. Auto Brightness Setting will be changed to [Schedule Mode] in this case.";
            this.buttonXBrModeSw.Click += new System.EventHandler(this.buttonXBrModeSw_Click);
            // 
            // buttonXBrModeHw
            // 
            this.buttonXBrModeHw.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBrModeHw.Checked = true;
            this.buttonXBrModeHw.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBrModeHw.Location = new System.Drawing.Point(18, 19);
            this.buttonXBrModeHw.Name = "buttonXBrModeHw";
            this.buttonXBrModeHw.Size = new System.Drawing.Size(146, 29);
            this.buttonXBrModeHw.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBrModeHw.TabIndex = 3;
            this.buttonXBrModeHw.Text = "Hardware Brightness";
            this.buttonXBrModeHw.Click += new System.EventHandler(this.buttonXBrModeHw_Click);
            // 
            // comboBoxExBr
            // 
            this.comboBoxExBr.DisplayMember = "Text";
            this.comboBoxExBr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExBr.FormattingEnabled = true;
            this.comboBoxExBr.ItemHeight = 14;
            this.comboBoxExBr.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem9,
            this.comboItem10,
            this.comboItem11,
            this.comboItem12,
            this.comboItem13});
            this.comboBoxExBr.Location = new System.Drawing.Point(37, 142);
            this.comboBoxExBr.Name = "comboBoxExBr";
            this.comboBoxExBr.Size = new System.Drawing.Size(96, 20);
            this.comboBoxExBr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExBr.TabIndex = 6;
            this.comboBoxExBr.SelectedIndexChanged += new System.EventHandler(this.comboBoxExBr_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "0%";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "10%";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "20%";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "30%";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "40%";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "50%";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "60%";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "70%";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "80%";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "90%";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "100%";
            // 
            // comboItem12
            // 
            this.comboItem12.Text = "Auto";
            // 
            // comboItem13
            // 
            this.comboItem13.Text = "Schedule";
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.doubleInputTemoOffset);
            this.groupBox6.Controls.Add(this.labelXTemp);
            this.groupBox6.Controls.Add(this.buttonXSetTemperatureOffset);
            this.groupBox6.Controls.Add(this.buttonXGetTemperature);
            this.groupBox6.Controls.Add(this.labelX19);
            this.groupBox6.Controls.Add(this.labelX18);
            this.groupBox6.Location = new System.Drawing.Point(607, 15);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(163, 206);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Temperature Offset:";
            this.groupBox6.Visible = false;
            // 
            // doubleInputTemoOffset
            // 
            this.doubleInputTemoOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputTemoOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputTemoOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputTemoOffset.Increment = 1D;
            this.doubleInputTemoOffset.Location = new System.Drawing.Point(48, 107);
            this.doubleInputTemoOffset.Name = "doubleInputTemoOffset";
            this.doubleInputTemoOffset.ShowUpDown = true;
            this.doubleInputTemoOffset.Size = new System.Drawing.Size(76, 20);
            this.doubleInputTemoOffset.TabIndex = 11;
            // 
            // labelXTemp
            // 
            this.labelXTemp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTemp.Location = new System.Drawing.Point(48, 45);
            this.labelXTemp.Name = "labelXTemp";
            this.labelXTemp.Size = new System.Drawing.Size(76, 20);
            this.labelXTemp.TabIndex = 10;
            this.labelXTemp.Text = "0.0";
            // 
            // buttonXSetTemperatureOffset
            // 
            this.buttonXSetTemperatureOffset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetTemperatureOffset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetTemperatureOffset.Location = new System.Drawing.Point(84, 157);
            this.buttonXSetTemperatureOffset.Name = "buttonXSetTemperatureOffset";
            this.buttonXSetTemperatureOffset.Size = new System.Drawing.Size(53, 25);
            this.buttonXSetTemperatureOffset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetTemperatureOffset.TabIndex = 9;
            this.buttonXSetTemperatureOffset.Text = "Set";
            this.buttonXSetTemperatureOffset.Click += new System.EventHandler(this.buttonXSetTemperatureOffset_Click);
            // 
            // buttonXGetTemperature
            // 
            this.buttonXGetTemperature.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXGetTemperature.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXGetTemperature.Location = new System.Drawing.Point(25, 157);
            this.buttonXGetTemperature.Name = "buttonXGetTemperature";
            this.buttonXGetTemperature.Size = new System.Drawing.Size(53, 25);
            this.buttonXGetTemperature.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXGetTemperature.TabIndex = 8;
            this.buttonXGetTemperature.Text = "Get";
            this.buttonXGetTemperature.Click += new System.EventHandler(this.buttonXGetTemperature_Click);
            // 
            // labelX19
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(10, 78);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(75, 23);
            this.labelX19.TabIndex = 2;
            this.labelX19.Text = "Offset:";
            // 
            // labelX18
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(10, 23);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(75, 23);
            this.labelX18.TabIndex = 0;
            this.labelX18.Text = "Temperature:";
            // 
            // tabItemBrCtrl
            // 
            this.tabItemBrCtrl.AttachedControl = this.tabControlPanel2;
            this.tabItemBrCtrl.Name = "tabItemBrCtrl";
            this.tabItemBrCtrl.Text = "Brightness && Temperature";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.panel2);
            this.tabControlPanel1.Controls.Add(this.panel1);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(796, 276);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItemGeneralInfo;
            this.tabControlPanel1.Click += new System.EventHandler(this.tabControlPanel1_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.buttonXPlayInfoRefresh);
            this.panel2.Controls.Add(this.labelX1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(525, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(245, 235);
            this.panel2.TabIndex = 1;
            // 
            // buttonXPlayInfoRefresh
            // 
            this.buttonXPlayInfoRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPlayInfoRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXPlayInfoRefresh.Location = new System.Drawing.Point(132, 206);
            this.buttonXPlayInfoRefresh.Name = "buttonXPlayInfoRefresh";
            this.buttonXPlayInfoRefresh.Size = new System.Drawing.Size(98, 24);
            this.buttonXPlayInfoRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXPlayInfoRefresh.TabIndex = 2;
            this.buttonXPlayInfoRefresh.Text = "Refresh";
            this.buttonXPlayInfoRefresh.Click += new System.EventHandler(this.buttonXPlayInfoRefresh_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(15, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(215, 178);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "No response from the sign.";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Play Info:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.buttonXSignInfoRefresh);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(16, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(497, 235);
            this.panel1.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Infoheader,
            this.Info});
            this.dataGridView1.Location = new System.Drawing.Point(28, 22);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(450, 178);
            this.dataGridView1.TabIndex = 4;
            // 
            // Infoheader
            // 
            this.Infoheader.HeaderText = "Description";
            this.Infoheader.Name = "Infoheader";
            this.Infoheader.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Info
            // 
            this.Info.FillWeight = 300F;
            this.Info.HeaderText = "Info";
            this.Info.Name = "Info";
            this.Info.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Info.Width = 300;
            // 
            // buttonXSignInfoRefresh
            // 
            this.buttonXSignInfoRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSignInfoRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSignInfoRefresh.Location = new System.Drawing.Point(380, 206);
            this.buttonXSignInfoRefresh.Name = "buttonXSignInfoRefresh";
            this.buttonXSignInfoRefresh.Size = new System.Drawing.Size(98, 24);
            this.buttonXSignInfoRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSignInfoRefresh.TabIndex = 3;
            this.buttonXSignInfoRefresh.Text = "Refresh";
            this.buttonXSignInfoRefresh.Click += new System.EventHandler(this.buttonXSignInfoRefresh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sign Info:";
            // 
            // tabItemGeneralInfo
            // 
            this.tabItemGeneralInfo.AttachedControl = this.tabControlPanel1;
            this.tabItemGeneralInfo.Name = "tabItemGeneralInfo";
            this.tabItemGeneralInfo.Text = "General Info";
            // 
            // buttonXNewController
            // 
            this.buttonXNewController.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXNewController.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXNewController.Location = new System.Drawing.Point(38, 10);
            this.buttonXNewController.Name = "buttonXNewController";
            this.buttonXNewController.Size = new System.Drawing.Size(101, 30);
            this.buttonXNewController.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXNewController.TabIndex = 5;
            this.buttonXNewController.Text = "New Sign";
            this.buttonXNewController.Click += new System.EventHandler(this.buttonXNewController_Click);
            // 
            // buttonXDeleteController
            // 
            this.buttonXDeleteController.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDeleteController.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDeleteController.Location = new System.Drawing.Point(38, 46);
            this.buttonXDeleteController.Name = "buttonXDeleteController";
            this.buttonXDeleteController.Size = new System.Drawing.Size(101, 30);
            this.buttonXDeleteController.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDeleteController.TabIndex = 4;
            this.buttonXDeleteController.Text = "Delete Sign";
            this.buttonXDeleteController.Click += new System.EventHandler(this.buttonXDeleteController_Click);
            // 
            // groupPanelSignList
            // 
            this.groupPanelSignList.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelSignList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelSignList.Controls.Add(this.advTreeCtrlList);
            this.groupPanelSignList.Controls.Add(this.panelEx1);
            this.groupPanelSignList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanelSignList.Location = new System.Drawing.Point(0, 0);
            this.groupPanelSignList.Name = "groupPanelSignList";
            this.groupPanelSignList.Size = new System.Drawing.Size(796, 247);
            this.groupPanelSignList.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelSignList.Style.BackColorGradientAngle = 90;
            this.groupPanelSignList.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelSignList.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSignList.Style.BorderBottomWidth = 1;
            this.groupPanelSignList.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelSignList.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSignList.Style.BorderLeftWidth = 1;
            this.groupPanelSignList.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSignList.Style.BorderRightWidth = 1;
            this.groupPanelSignList.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelSignList.Style.BorderTopWidth = 1;
            this.groupPanelSignList.Style.CornerDiameter = 4;
            this.groupPanelSignList.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelSignList.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelSignList.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelSignList.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelSignList.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelSignList.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelSignList.TabIndex = 2;
            this.groupPanelSignList.Text = "Sign List";
            // 
            // advTreeCtrlList
            // 
            this.advTreeCtrlList.AllowDrop = true;
            this.advTreeCtrlList.BackColor = System.Drawing.SystemColors.Window;
            this.advTreeCtrlList.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeCtrlList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeCtrlList.Columns.Add(this.columnHeaderSignName);
            this.advTreeCtrlList.Columns.Add(this.columnHeaderIP);
            this.advTreeCtrlList.Columns.Add(this.columnHeaderAddress);
            this.advTreeCtrlList.Columns.Add(this.columnHeaderPhone);
            this.advTreeCtrlList.Columns.Add(this.columnHeader1);
            this.advTreeCtrlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeCtrlList.DragDropEnabled = false;
            this.advTreeCtrlList.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.advTreeCtrlList.ExpandWidth = 14;
            this.advTreeCtrlList.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.advTreeCtrlList.Location = new System.Drawing.Point(0, 0);
            this.advTreeCtrlList.Name = "advTreeCtrlList";
            this.advTreeCtrlList.NodeStyle = this.elementStyle1;
            this.advTreeCtrlList.NodeStyleSelected = this.elementStyle3;
            this.advTreeCtrlList.PathSeparator = ";";
            this.advTreeCtrlList.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.advTreeCtrlList.Size = new System.Drawing.Size(614, 226);
            this.advTreeCtrlList.Styles.Add(this.elementStyle1);
            this.advTreeCtrlList.Styles.Add(this.elementStyle3);
            this.advTreeCtrlList.TabIndex = 3;
            this.advTreeCtrlList.Text = "advTree2";
            this.advTreeCtrlList.SelectedIndexChanged += new System.EventHandler(this.advTree2_SelectedIndexChanged);
            // 
            // columnHeaderSignName
            // 
            this.columnHeaderSignName.Name = "columnHeaderSignName";
            this.columnHeaderSignName.Text = "Sign Name";
            this.columnHeaderSignName.Width.Absolute = 200;
            // 
            // columnHeaderIP
            // 
            this.columnHeaderIP.Name = "columnHeaderIP";
            this.columnHeaderIP.Text = "IP";
            this.columnHeaderIP.Width.Absolute = 100;
            // 
            // columnHeaderAddress
            // 
            this.columnHeaderAddress.Name = "columnHeaderAddress";
            this.columnHeaderAddress.Text = "Address";
            this.columnHeaderAddress.Width.Absolute = 250;
            // 
            // columnHeaderPhone
            // 
            this.columnHeaderPhone.Name = "columnHeaderPhone";
            this.columnHeaderPhone.Text = "Phone";
            this.columnHeaderPhone.Width.Absolute = 120;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(255, 244, 213);
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(255, 216, 105);
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Description = "Yellow";
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.Black;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonXLoadSignList);
            this.panelEx1.Controls.Add(this.buttonXSaveSignList);
            this.panelEx1.Controls.Add(this.buttonXDeleteGroup);
            this.panelEx1.Controls.Add(this.buttonXNewGroup);
            this.panelEx1.Controls.Add(this.buttonXNewController);
            this.panelEx1.Controls.Add(this.buttonXDeleteController);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(614, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(176, 226);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            this.panelEx1.Visible = false;
            // 
            // buttonXLoadSignList
            // 
            this.buttonXLoadSignList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLoadSignList.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXLoadSignList.Location = new System.Drawing.Point(38, 190);
            this.buttonXLoadSignList.Name = "buttonXLoadSignList";
            this.buttonXLoadSignList.Size = new System.Drawing.Size(101, 30);
            this.buttonXLoadSignList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXLoadSignList.TabIndex = 9;
            this.buttonXLoadSignList.Text = "Load";
            this.buttonXLoadSignList.Click += new System.EventHandler(this.buttonXLoadSignList_Click);
            // 
            // buttonXSaveSignList
            // 
            this.buttonXSaveSignList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSaveSignList.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSaveSignList.Location = new System.Drawing.Point(38, 154);
            this.buttonXSaveSignList.Name = "buttonXSaveSignList";
            this.buttonXSaveSignList.Size = new System.Drawing.Size(101, 30);
            this.buttonXSaveSignList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSaveSignList.TabIndex = 8;
            this.buttonXSaveSignList.Text = "Save";
            this.buttonXSaveSignList.Click += new System.EventHandler(this.buttonXSaveSignList_Click);
            // 
            // buttonXDeleteGroup
            // 
            this.buttonXDeleteGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDeleteGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDeleteGroup.Location = new System.Drawing.Point(38, 118);
            this.buttonXDeleteGroup.Name = "buttonXDeleteGroup";
            this.buttonXDeleteGroup.Size = new System.Drawing.Size(101, 30);
            this.buttonXDeleteGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDeleteGroup.TabIndex = 7;
            this.buttonXDeleteGroup.Text = "Delete Group";
            this.buttonXDeleteGroup.Click += new System.EventHandler(this.buttonXDeleteGroup_Click);
            // 
            // buttonXNewGroup
            // 
            this.buttonXNewGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXNewGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXNewGroup.Location = new System.Drawing.Point(38, 82);
            this.buttonXNewGroup.Name = "buttonXNewGroup";
            this.buttonXNewGroup.Size = new System.Drawing.Size(101, 30);
            this.buttonXNewGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXNewGroup.TabIndex = 6;
            this.buttonXNewGroup.Text = "New Group";
            this.buttonXNewGroup.Click += new System.EventHandler(this.buttonXNewGroup_Click);
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupPanelSignList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(796, 553);
            this.splitContainer1.SplitterDistance = 247;
            this.splitContainer1.TabIndex = 3;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.splitContainer1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(796, 553);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 4;
            this.panelEx2.Text = "panelEx2";
            // 
            // unreadEmailStyle
            // 
            this.unreadEmailStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.unreadEmailStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unreadEmailStyle.Name = "unreadEmailStyle";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.Width.Absolute = 150;
            // 
            // userControlConnectionMode1
            // 
            this.userControlConnectionMode1.FTPPassword = "";
            this.userControlConnectionMode1.FTPServer = "";
            this.userControlConnectionMode1.FTPSignName = "";
            this.userControlConnectionMode1.FTPTargetDir = "";
            this.userControlConnectionMode1.FTPUsername = "";
            this.userControlConnectionMode1.IPAddr = null;
            this.userControlConnectionMode1.Location = new System.Drawing.Point(466, 6);
            this.userControlConnectionMode1.Name = "userControlConnectionMode1";
            this.userControlConnectionMode1.Port = 0;
            this.userControlConnectionMode1.Size = new System.Drawing.Size(243, 220);
            this.userControlConnectionMode1.TabIndex = 19;
            this.userControlConnectionMode1.valChanged += new CommValueChangedEventHandler(this.userControlConnectionMode1_valChanged);
            // 
            // UserControlSignCommView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx2);
            this.Name = "UserControlSignCommView";
            this.Size = new System.Drawing.Size(796, 553);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
            this.tabControlPanel4.ResumeLayout(false);
            this.groupBoxSignSetup.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXBrTable)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputTemoOffset)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupPanelSignList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeCtrlList)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.TabItem General;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.TabItem tabItem3;
        private DevComponents.DotNetBar.TabItem tabItem5;
        private DevComponents.DotNetBar.TabItem tabItem4;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemGeneralInfo;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.TabItem tabItemCommSetup;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
        private DevComponents.DotNetBar.TabItem tabItemAdvConfig;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItemBrCtrl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExBr;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXBrTable;
        private DevComponents.DotNetBar.ButtonX buttonXBrModeSw;
        private DevComponents.DotNetBar.ButtonX buttonXBrModeHw;
        private DevComponents.DotNetBar.ButtonX buttonXSignInfoRefresh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevComponents.DotNetBar.ButtonX buttonXBrTableSet;
        private DevComponents.DotNetBar.ButtonX buttonXBrTableGet;
        private DevComponents.DotNetBar.ButtonX buttonXPlayInfoRefresh;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDownLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownTop;
        private System.Windows.Forms.GroupBox groupBoxSignSetup;
        private DevComponents.DotNetBar.ButtonX buttonXDeleteFilesNotInSche;
        private DevComponents.DotNetBar.ButtonX buttonXRebootSign;
        private DevComponents.DotNetBar.ButtonX buttonXSetPwd;
        private DevComponents.DotNetBar.ButtonX buttonXSetSignDateTime;
        private System.Windows.Forms.NumericUpDown numericUpDownHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownWidth;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.ButtonX buttonXNewController;
        private DevComponents.DotNetBar.ButtonX buttonXDeleteController;
        private DevComponents.DotNetBar.ButtonX buttonXRefresh;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevComponents.DotNetBar.ButtonX buttonXBrSend;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXName;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.Editors.ComboItem comboItem12;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelSignList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX buttonXDeleteGroup;
        private DevComponents.DotNetBar.ButtonX buttonXNewGroup;
        private DevComponents.AdvTree.AdvTree advTreeCtrlList;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ElementStyle unreadEmailStyle;
        private DevComponents.AdvTree.ColumnHeader columnHeaderSignName;
        private DevComponents.AdvTree.ColumnHeader columnHeaderIP;
        private DevComponents.AdvTree.ColumnHeader columnHeaderAddress;
        private DevComponents.AdvTree.ColumnHeader columnHeaderPhone;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXAddr;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDescription;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv maskedTextBoxAdvPhoneNum;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXPhoneExt;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.ButtonX buttonXSaveSignList;
        private DevComponents.DotNetBar.ButtonX buttonXLoadSignList;
        private DevComponents.DotNetBar.ButtonX buttonXUpdate;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevComponents.DotNetBar.ButtonX buttonXSetTemperatureOffset;
        private DevComponents.DotNetBar.ButtonX buttonXGetTemperature;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelXTemp;
        private DevComponents.Editors.DoubleInput doubleInputTemoOffset;
        private DevComponents.DotNetBar.ButtonX buttonXBRSet;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExGroup;
        private DevComponents.DotNetBar.ButtonX buttonXCancelSignSettings;
        private DevComponents.DotNetBar.ButtonX buttonXSaveSignSettings;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ButtonX buttonXSetSize;
        private DevComponents.DotNetBar.ButtonX buttonXDefault;
        private DevComponents.DotNetBar.ButtonX buttonXNetworkTest;
        private DevComponents.DotNetBar.ButtonX buttonXSignTempProtection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Infoheader;
        private System.Windows.Forms.DataGridViewTextBoxColumn Info;
        private UserControlConnectionMode userControlConnectionMode1;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private ControllerNode CurrSelectedNode;
    }
}
