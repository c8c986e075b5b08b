namespace GalraNo.Scheduler
{
    partial class ScheManagerClassicView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheManagerClassicView));
            this.listViewExSche = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeaderNum = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderScheType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderScheInfo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStartDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEndDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStartTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEndTime = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panelExScheTitle = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.listViewExMediaList = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeaderFilePath = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModified = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.buttonXUp = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDown = new DevComponents.DotNetBar.ButtonX();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelExScheTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewExSche
            // 
            this.listViewExSche.Border.Class = "ListViewBorder";
            this.listViewExSche.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewExSche.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNum,
            this.columnHeaderName,
            this.columnHeaderScheType,
            this.columnHeaderScheInfo,
            this.columnHeaderStartDate,
            this.columnHeaderEndDate,
            this.columnHeaderStartTime,
            this.columnHeaderEndTime});
            this.listViewExSche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewExSche.FullRowSelect = true;
            this.listViewExSche.Location = new System.Drawing.Point(0, 0);
            this.listViewExSche.Name = "listViewExSche";
            this.listViewExSche.Size = new System.Drawing.Size(1009, 400);
            this.listViewExSche.TabIndex = 0;
            this.listViewExSche.UseCompatibleStateImageBehavior = false;
            this.listViewExSche.View = System.Windows.Forms.View.Details;
            this.listViewExSche.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewExSche_MouseDoubleClick);
            this.listViewExSche.SelectedIndexChanged += new System.EventHandler(this.listViewExSche_SelectedIndexChanged);
            this.listViewExSche.DoubleClick += new System.EventHandler(this.listViewExSche_DoubleClick);
            this.listViewExSche.Enter += new System.EventHandler(this.listViewExSche_Enter);
            this.listViewExSche.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewExSche_MouseDown);
            // 
            // columnHeaderNum
            // 
            this.columnHeaderNum.Text = "#";
            this.columnHeaderNum.Width = 54;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Schedule Name";
            this.columnHeaderName.Width = 116;
            // 
            // columnHeaderScheType
            // 
            this.columnHeaderScheType.Text = "Schedule Type";
            this.columnHeaderScheType.Width = 122;
            // 
            // columnHeaderScheInfo
            // 
            this.columnHeaderScheInfo.Text = "Schedule Info";
            this.columnHeaderScheInfo.Width = 143;
            // 
            // columnHeaderStartDate
            // 
            this.columnHeaderStartDate.Text = "Start Date";
            this.columnHeaderStartDate.Width = 91;
            // 
            // columnHeaderEndDate
            // 
            this.columnHeaderEndDate.Text = "End Date";
            this.columnHeaderEndDate.Width = 87;
            // 
            // columnHeaderStartTime
            // 
            this.columnHeaderStartTime.Text = "Start Time";
            this.columnHeaderStartTime.Width = 89;
            // 
            // columnHeaderEndTime
            // 
            this.columnHeaderEndTime.Text = "End Time";
            this.columnHeaderEndTime.Width = 91;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewExMediaList);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(1009, 619);
            this.splitContainer1.SplitterDistance = 439;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.panelExScheTitle);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.listViewExSche);
            this.splitContainer3.Size = new System.Drawing.Size(1009, 439);
            this.splitContainer3.SplitterDistance = 38;
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.TabIndex = 1;
            // 
            // panelExScheTitle
            // 
            this.panelExScheTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExScheTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExScheTitle.Controls.Add(this.buttonXDown);
            this.panelExScheTitle.Controls.Add(this.buttonXUp);
            this.panelExScheTitle.Controls.Add(this.labelX1);
            this.panelExScheTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExScheTitle.Location = new System.Drawing.Point(0, 0);
            this.panelExScheTitle.Name = "panelExScheTitle";
            this.panelExScheTitle.Size = new System.Drawing.Size(1009, 38);
            this.panelExScheTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExScheTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExScheTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExScheTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExScheTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExScheTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExScheTitle.Style.GradientAngle = 90;
            this.panelExScheTitle.TabIndex = 0;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(170, 32);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Schedule:";
            // 
            // listViewExMediaList
            // 
            this.listViewExMediaList.Border.Class = "ListViewBorder";
            this.listViewExMediaList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewExMediaList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilePath,
            this.ColumnHeaderType,
            this.columnHeaderModified,
            this.columnHeaderSize});
            this.listViewExMediaList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewExMediaList.Location = new System.Drawing.Point(0, 0);
            this.listViewExMediaList.Name = "listViewExMediaList";
            this.listViewExMediaList.Size = new System.Drawing.Size(1009, 176);
            this.listViewExMediaList.TabIndex = 0;
            this.listViewExMediaList.UseCompatibleStateImageBehavior = false;
            this.listViewExMediaList.View = System.Windows.Forms.View.Details;
            this.listViewExMediaList.SelectedIndexChanged += new System.EventHandler(this.listViewExMediaList_SelectedIndexChanged);
            // 
            // columnHeaderFilePath
            // 
            this.columnHeaderFilePath.Text = "File Path";
            this.columnHeaderFilePath.Width = 464;
            // 
            // ColumnHeaderType
            // 
            this.ColumnHeaderType.Text = "Type";
            this.ColumnHeaderType.Width = 55;
            // 
            // columnHeaderModified
            // 
            this.columnHeaderModified.Text = "Modified";
            this.columnHeaderModified.Width = 138;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.Width = 104;
            // 
            // buttonXUp
            // 
            this.buttonXUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonXUp.Image")));
            this.buttonXUp.Location = new System.Drawing.Point(813, 5);
            this.buttonXUp.Name = "buttonXUp";
            this.buttonXUp.Size = new System.Drawing.Size(75, 28);
            this.buttonXUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXUp.TabIndex = 1;
            this.buttonXUp.Text = "Up";
            this.buttonXUp.Click += new System.EventHandler(this.buttonXUp_Click);
            // 
            // buttonXDown
            // 
            this.buttonXDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonXDown.Image")));
            this.buttonXDown.Location = new System.Drawing.Point(894, 5);
            this.buttonXDown.Name = "buttonXDown";
            this.buttonXDown.Size = new System.Drawing.Size(75, 28);
            this.buttonXDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXDown.TabIndex = 2;
            this.buttonXDown.Text = "Down";
            this.buttonXDown.Click += new System.EventHandler(this.buttonXDown_Click);
            // 
            // ScheManagerClassicView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ScheManagerClassicView";
            this.Size = new System.Drawing.Size(1009, 619);
            this.Resize += new System.EventHandler(this.WeekScheEditControl_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.panelExScheTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ListViewEx listViewExSche;
        private System.Windows.Forms.ColumnHeader columnHeaderNum;
        private System.Windows.Forms.ColumnHeader columnHeaderStartDate;
        private System.Windows.Forms.ColumnHeader columnHeaderEndDate;
        private System.Windows.Forms.ColumnHeader columnHeaderEndTime;
        private System.Windows.Forms.ColumnHeader columnHeaderScheType;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderStartTime;
        private System.Windows.Forms.ColumnHeader columnHeaderScheInfo;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewExMediaList;
        private System.Windows.Forms.ColumnHeader columnHeaderFilePath;
        private System.Windows.Forms.ColumnHeader ColumnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderModified;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private DevComponents.DotNetBar.PanelEx panelExScheTitle;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonXDown;
        private DevComponents.DotNetBar.ButtonX buttonXUp;
    }
}
