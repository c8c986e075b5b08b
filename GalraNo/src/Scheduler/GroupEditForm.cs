/*
 * Edits one Schedule in a dialog: its name, start and end date/time, a weekday bit mask, the
 * Continuous and PlayOneAtATime flags, and an ordered list of MediaItem entries (video files,
 * tokens, GPC items). The constructors fill a separate working Schedule, m_sche. The Load handler
 * copies m_sche into the controls. While the form is open, the add, remove, reorder and checkbox
 * handlers change m_sche and the list view together. Each list row's Tag holds its MediaItem, and
 * row i is meant to match m_sche.contents[i]; preview and reorder index into contents by row
 * index. On Accept, updateSchedule rebuilds contents, dates and the weekday mask from the
 * controls, then the form closes with DialogResult.OK, and the caller reads the result through
 * getSchedule or m_sche.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using TokenLibrary;
using DevComponents.Editors.DateTimeAdv;
using GalraNo.Video;
using TokenLibrary.MEProTokenCtrls;
using DalmeRio.GPCControls;
using GalraNo.GPCControls;


namespace GalraNo.Scheduler
{
    /// <summary>
    /// Dialog with a library panel on the left (video, token and GPC tabs) and the schedule editor
    /// on the right, split by an expandable splitter.
    /// </summary>
    public class GroupEditForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateInputStart;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateInputEnd;
        private DevComponents.DotNetBar.Controls.GroupPanel groupWeekDayPanel;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.DateTimePicker timePickerStart;
        private System.Windows.Forms.DateTimePicker timePickerEnd;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.ButtonX buttonXAccept;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private DevComponents.Editors.ComboItem Week;
        private DevComponents.Editors.ComboItem Day;
        private ListViewEx listViewExFile;
        private System.Windows.Forms.ColumnHeader ScheItemID;
        private System.Windows.Forms.ColumnHeader ScheItemType;
        private System.Windows.Forms.ColumnHeader ScheItemName;
        /// <summary>
        /// Working copy that every handler edits in place; the same instance is returned by
        /// getSchedule, so the caller sees its final state after the dialog closes.
        /// </summary>
        public Schedule m_sche;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXSche;
        private CheckBox checkBoxContinuous;
        /// <summary>
        /// 1 when built by the parameterless constructor, 2 when built from an existing schedule;
        /// Accept currently treats both values the same.
        /// </summary>
        private int m_intEditMode;
        private DevComponents.DotNetBar.ButtonX buttonXUnselectAll;
        private DevComponents.DotNetBar.ButtonX buttonXSelectAll;
        private DevComponents.DotNetBar.ButtonX buttonXAddMedia;
        private DevComponents.DotNetBar.ButtonX buttonXRemove;
        private DevComponents.DotNetBar.ButtonX buttonXPreview;
        private DevComponents.DotNetBar.ButtonX buttonXPreviewAll;
        private DevComponents.DotNetBar.ButtonX buttonXAddToken;
        private DevComponents.DotNetBar.ButtonX buttonXEdit;
        private DevComponents.DotNetBar.TabControl tabControlLibrary;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private UserControlTokenList userControlTokenList1;
        private DevComponents.DotNetBar.TabItem tabItemToken;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private UserControlVideoList userControlVideoList1;
        private DevComponents.DotNetBar.TabItem tabItemVideo;
        private DevComponents.DotNetBar.ButtonX buttonXAddFromLibrary;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private CheckBox checkBoxPlayOneAtATime;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private UserControlGPCList userControlGPCList1;
        private DevComponents.DotNetBar.TabItem tabItemGPC;
        private CheckBox checkBoxSat;
        private CheckBox checkBoxFri;
        private CheckBox checkBoxThu;
        private CheckBox checkBoxWed;
        private CheckBox checkBoxTue;
        private CheckBox checkBoxMon;
        private CheckBox checkBoxSun;
        private DevComponents.DotNetBar.ButtonX buttonXDown;
        private DevComponents.DotNetBar.ButtonX buttonXUp;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

/// <summary>
/// Designer layout. It wires every click and change handler, sets Accept as the form's AcceptButton
/// so Enter triggers it, hides the Add Token and Edit buttons and the GPC library tab, and fixes
/// the list columns as ID, Type and File Name.
/// </summary>
private void InitializeComponent()
{
// Instantiate components.
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditForm));
    this.labelX1 = new DevComponents.DotNetBar.LabelX();
    this.labelX2 = new DevComponents.DotNetBar.LabelX();
    this.dateInputStart = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
    this.dateInputEnd = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
    this.groupWeekDayPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
    this.checkBoxSat = new System.Windows.Forms.CheckBox();
    this.checkBoxFri = new System.Windows.Forms.CheckBox();
    this.checkBoxThu = new System.Windows.Forms.CheckBox();
    this.checkBoxWed = new System.Windows.Forms.CheckBox();
    this.checkBoxTue = new System.Windows.Forms.CheckBox();
    this.checkBoxMon = new System.Windows.Forms.CheckBox();
    this.checkBoxSun = new System.Windows.Forms.CheckBox();
    this.buttonXUnselectAll = new DevComponents.DotNetBar.ButtonX();
    this.buttonXSelectAll = new DevComponents.DotNetBar.ButtonX();
    this.labelX4 = new DevComponents.DotNetBar.LabelX();
    this.labelX5 = new DevComponents.DotNetBar.LabelX();
    this.timePickerStart = new System.Windows.Forms.DateTimePicker();
    this.timePickerEnd = new System.Windows.Forms.DateTimePicker();
    this.labelX6 = new DevComponents.DotNetBar.LabelX();
    this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
    this.buttonXAccept = new DevComponents.DotNetBar.ButtonX();
    this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
    this.Week = new DevComponents.Editors.ComboItem();
    this.Day = new DevComponents.Editors.ComboItem();
    this.listViewExFile = new DevComponents.DotNetBar.Controls.ListViewEx();
    this.ScheItemID = new System.Windows.Forms.ColumnHeader();
    this.ScheItemType = new System.Windows.Forms.ColumnHeader();
    this.ScheItemName = new System.Windows.Forms.ColumnHeader();
    this.labelX8 = new DevComponents.DotNetBar.LabelX();
    this.textBoxXSche = new DevComponents.DotNetBar.Controls.TextBoxX();
    this.checkBoxContinuous = new System.Windows.Forms.CheckBox();
    this.buttonXAddMedia = new DevComponents.DotNetBar.ButtonX();
    this.buttonXRemove = new DevComponents.DotNetBar.ButtonX();
    this.buttonXPreview = new DevComponents.DotNetBar.ButtonX();
    this.buttonXPreviewAll = new DevComponents.DotNetBar.ButtonX();
    this.buttonXAddToken = new DevComponents.DotNetBar.ButtonX();
    this.buttonXEdit = new DevComponents.DotNetBar.ButtonX();
    this.tabControlLibrary = new DevComponents.DotNetBar.TabControl();
    this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
    this.userControlVideoList1 = new GalraNo.Video.UserControlVideoList();
    this.tabItemVideo = new DevComponents.DotNetBar.TabItem(this.components);
    this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
    this.userControlGPCList1 = new GalraNo.GPCControls.UserControlGPCList();
    this.tabItemGPC = new DevComponents.DotNetBar.TabItem(this.components);
    this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
    this.userControlTokenList1 = new TokenLibrary.MEProTokenCtrls.UserControlTokenList();
    this.tabItemToken = new DevComponents.DotNetBar.TabItem(this.components);
    this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
    this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
    this.buttonXAddFromLibrary = new DevComponents.DotNetBar.ButtonX();
    this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
    this.checkBoxPlayOneAtATime = new System.Windows.Forms.CheckBox();
    this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
    this.buttonXDown = new DevComponents.DotNetBar.ButtonX();
    this.buttonXUp = new DevComponents.DotNetBar.ButtonX();
    ((System.ComponentModel.ISupportInitialize)(this.dateInputStart)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateInputEnd)).BeginInit();
    this.groupWeekDayPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.tabControlLibrary)).BeginInit();
    this.tabControlLibrary.SuspendLayout();
    this.tabControlPanel1.SuspendLayout();
    this.tabControlPanel3.SuspendLayout();
    this.tabControlPanel2.SuspendLayout();
    this.panelEx1.SuspendLayout();
    this.panelEx3.SuspendLayout();
    this.panelEx2.SuspendLayout();
    this.SuspendLayout();
    // labelX1
    this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.labelX1.Location = new System.Drawing.Point(23, 45);
    this.labelX1.Name = "labelX1";
    this.labelX1.Size = new System.Drawing.Size(67, 23);
    this.labelX1.TabIndex = 0;
    this.labelX1.Text = "Start Date:";
    // labelX2
    this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.labelX2.Location = new System.Drawing.Point(23, 75);
    this.labelX2.Name = "labelX2";
    this.labelX2.Size = new System.Drawing.Size(67, 23);
    this.labelX2.TabIndex = 1;
    this.labelX2.Text = "End Date:";
    this.labelX2.Click += new System.EventHandler(this.labelX2_Click);
    // dateInputStart
    this.dateInputStart.BackgroundStyle.Class = "DateTimeInputBackground";
    this.dateInputStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputStart.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
    this.dateInputStart.ButtonDropDown.Visible = true;
    this.dateInputStart.IsPopupCalendarOpen = false;
    this.dateInputStart.Location = new System.Drawing.Point(96, 43);
    this.dateInputStart.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
    this.dateInputStart.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
    this.dateInputStart.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputStart.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
    this.dateInputStart.MonthCalendar.ClearButtonVisible = true;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
    this.dateInputStart.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputStart.MonthCalendar.DisplayMonth = new System.DateTime(2010, 3, 1, 0, 0, 0, 0);
    this.dateInputStart.MonthCalendar.MarkedDates = new System.DateTime[0];
    this.dateInputStart.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
    this.dateInputStart.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.dateInputStart.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
    this.dateInputStart.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.dateInputStart.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputStart.MonthCalendar.TodayButtonVisible = true;
    this.dateInputStart.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
    this.dateInputStart.Name = "dateInputStart";
    this.dateInputStart.Size = new System.Drawing.Size(88, 20);
    this.dateInputStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.dateInputStart.TabIndex = 2;
    // dateInputEnd
    this.dateInputEnd.BackgroundStyle.Class = "DateTimeInputBackground";
    this.dateInputEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputEnd.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
    this.dateInputEnd.ButtonDropDown.Visible = true;
    this.dateInputEnd.IsPopupCalendarOpen = false;
    this.dateInputEnd.Location = new System.Drawing.Point(96, 74);
    this.dateInputEnd.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
    this.dateInputEnd.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
    this.dateInputEnd.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputEnd.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
    this.dateInputEnd.MonthCalendar.ClearButtonVisible = true;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
    this.dateInputEnd.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputEnd.MonthCalendar.DisplayMonth = new System.DateTime(2010, 3, 1, 0, 0, 0, 0);
    this.dateInputEnd.MonthCalendar.MarkedDates = new System.DateTime[0];
    this.dateInputEnd.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
    this.dateInputEnd.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.dateInputEnd.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
    this.dateInputEnd.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.dateInputEnd.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.dateInputEnd.MonthCalendar.TodayButtonVisible = true;
    this.dateInputEnd.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
    this.dateInputEnd.Name = "dateInputEnd";
    this.dateInputEnd.Size = new System.Drawing.Size(88, 20);
    this.dateInputEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.dateInputEnd.TabIndex = 3;
    // groupWeekDayPanel
    this.groupWeekDayPanel.CanvasColor = System.Drawing.SystemColors.Control;
    this.groupWeekDayPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
    this.groupWeekDayPanel.Controls.Add(this.checkBoxSat);
    this.groupWeekDayPanel.Controls.Add(this.checkBoxFri);
    this.groupWeekDayPanel.Controls.Add(this.checkBoxThu);
    this.groupWeekDayPanel.Controls.Add(this.checkBoxWed);
    this.groupWeekDayPanel.Controls.Add(this.checkBoxTue);
    this.groupWeekDayPanel.Controls.Add(this.checkBoxMon);
    this.groupWeekDayPanel.Controls.Add(this.checkBoxSun);
    this.groupWeekDayPanel.Controls.Add(this.buttonXUnselectAll);
    this.groupWeekDayPanel.Controls.Add(this.buttonXSelectAll);
    this.groupWeekDayPanel.Location = new System.Drawing.Point(16, 129);
    this.groupWeekDayPanel.Name = "groupWeekDayPanel";
    this.groupWeekDayPanel.Size = new System.Drawing.Size(443, 85);
    this.groupWeekDayPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.groupWeekDayPanel.Style.BackColorGradientAngle = 90;
    this.groupWeekDayPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.groupWeekDayPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.groupWeekDayPanel.Style.BorderBottomWidth = 1;
    this.groupWeekDayPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.groupWeekDayPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.groupWeekDayPanel.Style.BorderLeftWidth = 1;
    this.groupWeekDayPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.groupWeekDayPanel.Style.BorderRightWidth = 1;
    this.groupWeekDayPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.groupWeekDayPanel.Style.BorderTopWidth = 1;
    this.groupWeekDayPanel.Style.CornerDiameter = 4;
    this.groupWeekDayPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
    this.groupWeekDayPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.groupWeekDayPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.groupWeekDayPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
    this.groupWeekDayPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.groupWeekDayPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.groupWeekDayPanel.TabIndex = 4;
    this.groupWeekDayPanel.Text = "Schedule Type";
    // checkBoxSat
    this.checkBoxSat.AutoSize = true;
    this.checkBoxSat.Location = new System.Drawing.Point(368, 9);
    this.checkBoxSat.Name = "checkBoxSat";
    this.checkBoxSat.Size = new System.Drawing.Size(42, 17);
    this.checkBoxSat.TabIndex = 17;
    this.checkBoxSat.Text = "Sat";
    this.checkBoxSat.UseVisualStyleBackColor = true;
    // checkBoxFri
    this.checkBoxFri.AutoSize = true;
    this.checkBoxFri.Location = new System.Drawing.Point(318, 9);
    this.checkBoxFri.Name = "checkBoxFri";
    this.checkBoxFri.Size = new System.Drawing.Size(37, 17);
    this.checkBoxFri.TabIndex = 16;
    this.checkBoxFri.Text = "Fri";
    this.checkBoxFri.UseVisualStyleBackColor = true;
    // checkBoxThu
    this.checkBoxThu.AutoSize = true;
    this.checkBoxThu.Location = new System.Drawing.Point(263, 9);
    this.checkBoxThu.Name = "checkBoxThu";
    this.checkBoxThu.Size = new System.Drawing.Size(45, 17);
    this.checkBoxThu.TabIndex = 15;
    this.checkBoxThu.Text = "Thu";
    this.checkBoxThu.UseVisualStyleBackColor = true;
    // checkBoxWed
    this.checkBoxWed.AutoSize = true;
    this.checkBoxWed.Location = new System.Drawing.Point(201, 9);
    this.checkBoxWed.Name = "checkBoxWed";
    this.checkBoxWed.Size = new System.Drawing.Size(49, 17);
    this.checkBoxWed.TabIndex = 14;
    this.checkBoxWed.Text = "Wed";
    this.checkBoxWed.UseVisualStyleBackColor = true;
    // checkBoxTue
    this.checkBoxTue.AutoSize = true;
    this.checkBoxTue.Location = new System.Drawing.Point(143, 9);
    this.checkBoxTue.Name = "checkBoxTue";
    this.checkBoxTue.Size = new System.Drawing.Size(45, 17);
    this.checkBoxTue.TabIndex = 13;
    this.checkBoxTue.Text = "Tue";
    this.checkBoxTue.UseVisualStyleBackColor = true;
    // checkBoxMon
    this.checkBoxMon.AutoSize = true;
    this.checkBoxMon.Location = new System.Drawing.Point(83, 9);
    this.checkBoxMon.Name = "checkBoxMon";
    this.checkBoxMon.Size = new System.Drawing.Size(47, 17);
    this.checkBoxMon.TabIndex = 12;
    this.checkBoxMon.Text = "Mon";
    this.checkBoxMon.UseVisualStyleBackColor = true;
    // checkBoxSun
    this.checkBoxSun.AutoSize = true;
    this.checkBoxSun.Location = new System.Drawing.Point(25, 9);
    this.checkBoxSun.Name = "checkBoxSun";
    this.checkBoxSun.Size = new System.Drawing.Size(45, 17);
    this.checkBoxSun.TabIndex = 11;
    this.checkBoxSun.Text = "Sun";
    this.checkBoxSun.UseVisualStyleBackColor = true;
    // buttonXUnselectAll
    this.buttonXUnselectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXUnselectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXUnselectAll.Location = new System.Drawing.Point(221, 32);
    this.buttonXUnselectAll.Name = "buttonXUnselectAll";
    this.buttonXUnselectAll.Size = new System.Drawing.Size(75, 23);
    this.buttonXUnselectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXUnselectAll.TabIndex = 10;
    this.buttonXUnselectAll.Text = "Unselect All";
    this.buttonXUnselectAll.Click += new System.EventHandler(this.buttonXUnselectAll_Click);
    // buttonXSelectAll
    this.buttonXSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXSelectAll.Location = new System.Drawing.Point(140, 32);
    this.buttonXSelectAll.Name = "buttonXSelectAll";
    this.buttonXSelectAll.Size = new System.Drawing.Size(75, 23);
    this.buttonXSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXSelectAll.TabIndex = 9;
    this.buttonXSelectAll.Text = "Select All";
    this.buttonXSelectAll.Click += new System.EventHandler(this.buttonXSelectAll_Click);
    // labelX4
    this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.labelX4.Location = new System.Drawing.Point(190, 45);
    this.labelX4.Name = "labelX4";
    this.labelX4.Size = new System.Drawing.Size(67, 23);
    this.labelX4.TabIndex = 7;
    this.labelX4.Text = "Start Time:";
    // labelX5
    this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.labelX5.Location = new System.Drawing.Point(190, 75);
    this.labelX5.Name = "labelX5";
    this.labelX5.Size = new System.Drawing.Size(67, 23);
    this.labelX5.TabIndex = 8;
    this.labelX5.Text = "End Time:";
    // timePickerStart
    this.timePickerStart.CustomFormat = "HH:MM:SS";
    this.timePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
    this.timePickerStart.Location = new System.Drawing.Point(268, 43);
    this.timePickerStart.Name = "timePickerStart";
    this.timePickerStart.ShowUpDown = true;
    this.timePickerStart.Size = new System.Drawing.Size(96, 20);
    this.timePickerStart.TabIndex = 9;
    // timePickerEnd
    this.timePickerEnd.CustomFormat = "HH:MM:SS";
    this.timePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
    this.timePickerEnd.Location = new System.Drawing.Point(268, 74);
    this.timePickerEnd.Name = "timePickerEnd";
    this.timePickerEnd.ShowUpDown = true;
    this.timePickerEnd.Size = new System.Drawing.Size(96, 20);
    this.timePickerEnd.TabIndex = 10;
    // labelX6
    this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.labelX6.Location = new System.Drawing.Point(16, 220);
    this.labelX6.Name = "labelX6";
    this.labelX6.Size = new System.Drawing.Size(65, 20);
    this.labelX6.TabIndex = 11;
    this.labelX6.Text = "File List:";
    this.labelX6.Click += new System.EventHandler(this.labelX6_Click);
    // openFileDialog1
    this.openFileDialog1.FileName = "openFileDialog1";
    // buttonXAccept
    this.buttonXAccept.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXAccept.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXAccept.Location = new System.Drawing.Point(399, 10);
    this.buttonXAccept.Name = "buttonXAccept";
    this.buttonXAccept.Size = new System.Drawing.Size(85, 37);
    this.buttonXAccept.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXAccept.TabIndex = 14;
    this.buttonXAccept.Text = "Accept";
    this.buttonXAccept.Click += new System.EventHandler(this.buttonXAccept_Click);
    // buttonXCancel
    this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXCancel.Location = new System.Drawing.Point(399, 57);
    this.buttonXCancel.Name = "buttonXCancel";
    this.buttonXCancel.Size = new System.Drawing.Size(85, 37);
    this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXCancel.TabIndex = 15;
    this.buttonXCancel.Text = "Cancel";
    this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
    // Week
    this.Week.Text = "comboItem1";
    // Day
    this.Day.Text = "comboItem2";
    // listViewExFile
    this.listViewExFile.Border.Class = "ListViewBorder";
    this.listViewExFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.listViewExFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ScheItemID,
            this.ScheItemType,
            this.ScheItemName});
    this.listViewExFile.FullRowSelect = true;
    this.listViewExFile.Location = new System.Drawing.Point(15, 246);
    this.listViewExFile.Name = "listViewExFile";
    this.listViewExFile.Size = new System.Drawing.Size(390, 198);
    this.listViewExFile.TabIndex = 17;
    this.listViewExFile.UseCompatibleStateImageBehavior = false;
    this.listViewExFile.View = System.Windows.Forms.View.Details;
    // ScheItemID
    this.ScheItemID.Text = "ID";
    // ScheItemType
    this.ScheItemType.Text = "Type";
    // ScheItemName
    this.ScheItemName.Text = "File Name";
    this.ScheItemName.Width = 232;
    // labelX8
    this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.labelX8.Location = new System.Drawing.Point(19, 10);
    this.labelX8.Name = "labelX8";
    this.labelX8.Size = new System.Drawing.Size(84, 20);
    this.labelX8.TabIndex = 24;
    this.labelX8.Text = "Schedule Name:";
    // textBoxXSche
    this.textBoxXSche.Border.Class = "TextBoxBorder";
    this.textBoxXSche.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.textBoxXSche.Location = new System.Drawing.Point(109, 10);
    this.textBoxXSche.Name = "textBoxXSche";
    this.textBoxXSche.Size = new System.Drawing.Size(255, 20);
    this.textBoxXSche.TabIndex = 25;
    this.textBoxXSche.Text = "New Schedule";
    this.textBoxXSche.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXSche_KeyPress);
    // checkBoxContinuous
    this.checkBoxContinuous.AutoSize = true;
    this.checkBoxContinuous.Location = new System.Drawing.Point(19, 103);
    this.checkBoxContinuous.Name = "checkBoxContinuous";
    this.checkBoxContinuous.Size = new System.Drawing.Size(296, 17);
    this.checkBoxContinuous.TabIndex = 26;
    this.checkBoxContinuous.Text = "Continuous between start Date/Time and end Date/Time";
    this.checkBoxContinuous.UseVisualStyleBackColor = true;
    this.checkBoxContinuous.CheckedChanged += new System.EventHandler(this.checkBoxContinuous_CheckedChanged);
    // buttonXAddMedia
    this.buttonXAddMedia.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXAddMedia.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXAddMedia.Location = new System.Drawing.Point(411, 246);
    this.buttonXAddMedia.Name = "buttonXAddMedia";
    this.buttonXAddMedia.Size = new System.Drawing.Size(75, 28);
    this.buttonXAddMedia.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXAddMedia.TabIndex = 28;
    this.buttonXAddMedia.Text = "Import Media";
    this.buttonXAddMedia.Click += new System.EventHandler(this.buttonXAddMedia_Click);
    // buttonXRemove
    this.buttonXRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXRemove.Location = new System.Drawing.Point(411, 280);
    this.buttonXRemove.Name = "buttonXRemove";
    this.buttonXRemove.Size = new System.Drawing.Size(75, 28);
    this.buttonXRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXRemove.TabIndex = 29;
    this.buttonXRemove.Text = "Remove";
    this.buttonXRemove.Click += new System.EventHandler(this.buttonXRemove_Click);
    // buttonXPreview
    this.buttonXPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXPreview.Location = new System.Drawing.Point(411, 314);
    this.buttonXPreview.Name = "buttonXPreview";
    this.buttonXPreview.Size = new System.Drawing.Size(75, 28);
    this.buttonXPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXPreview.TabIndex = 31;
    this.buttonXPreview.Text = "Preview";
    this.buttonXPreview.Click += new System.EventHandler(this.buttonXPreview_Click);
    // buttonXPreviewAll
    this.buttonXPreviewAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXPreviewAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXPreviewAll.Location = new System.Drawing.Point(411, 348);
    this.buttonXPreviewAll.Name = "buttonXPreviewAll";
    this.buttonXPreviewAll.Size = new System.Drawing.Size(75, 28);
    this.buttonXPreviewAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXPreviewAll.TabIndex = 32;
    this.buttonXPreviewAll.Text = "Preview All";
    this.buttonXPreviewAll.Click += new System.EventHandler(this.buttonXPreviewAll_Click);
    // buttonXAddToken
    this.buttonXAddToken.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXAddToken.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXAddToken.Location = new System.Drawing.Point(501, 229);
    this.buttonXAddToken.Name = "buttonXAddToken";
    this.buttonXAddToken.Size = new System.Drawing.Size(62, 23);
    this.buttonXAddToken.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXAddToken.TabIndex = 33;
    this.buttonXAddToken.Text = "Add Token";
    this.buttonXAddToken.Visible = false;
    this.buttonXAddToken.Click += new System.EventHandler(this.buttonXAddToken_Click);
    // buttonXEdit
    this.buttonXEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXEdit.Location = new System.Drawing.Point(501, 258);
    this.buttonXEdit.Name = "buttonXEdit";
    this.buttonXEdit.Size = new System.Drawing.Size(72, 23);
    this.buttonXEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXEdit.TabIndex = 34;
    this.buttonXEdit.Text = "Edit";
    this.buttonXEdit.Visible = false;
    this.buttonXEdit.Click += new System.EventHandler(this.buttonXEdit_Click);
    // tabControlLibrary
    this.tabControlLibrary.BackColor = System.Drawing.Color.Transparent;
    this.tabControlLibrary.CanReorderTabs = true;
    this.tabControlLibrary.Controls.Add(this.tabControlPanel1);
    this.tabControlLibrary.Controls.Add(this.tabControlPanel3);
    this.tabControlLibrary.Controls.Add(this.tabControlPanel2);
    this.tabControlLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabControlLibrary.Location = new System.Drawing.Point(0, 0);
    this.tabControlLibrary.Name = "tabControlLibrary";
    this.tabControlLibrary.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
    this.tabControlLibrary.SelectedTabIndex = 0;
    this.tabControlLibrary.Size = new System.Drawing.Size(318, 389);
    this.tabControlLibrary.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
    this.tabControlLibrary.TabIndex = 35;
    this.tabControlLibrary.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
    this.tabControlLibrary.Tabs.Add(this.tabItemVideo);
    this.tabControlLibrary.Tabs.Add(this.tabItemToken);
    this.tabControlLibrary.Tabs.Add(this.tabItemGPC);
    this.tabControlLibrary.Text = "tabControlLibrary";
    this.tabControlLibrary.Click += new System.EventHandler(this.tabControl1_Click_1);
    // tabControlPanel1
    this.tabControlPanel1.Controls.Add(this.userControlVideoList1);
    this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabControlPanel1.Location = new System.Drawing.Point(0, 22);
    this.tabControlPanel1.Name = "tabControlPanel1";
    this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
    this.tabControlPanel1.Size = new System.Drawing.Size(318, 367);
    this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
    this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
    this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
    this.tabControlPanel1.Style.GradientAngle = 90;
    this.tabControlPanel1.TabIndex = 1;
    this.tabControlPanel1.TabItem = this.tabItemVideo;
    // userControlVideoList1
    this.userControlVideoList1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.userControlVideoList1.Location = new System.Drawing.Point(1, 1);
    this.userControlVideoList1.Name = "userControlVideoList1";
    this.userControlVideoList1.Size = new System.Drawing.Size(316, 365);
    this.userControlVideoList1.TabIndex = 0;
    // tabItemVideo
    this.tabItemVideo.AttachedControl = this.tabControlPanel1;
    this.tabItemVideo.Name = "tabItemVideo";
    this.tabItemVideo.Text = "Video Library";
    // tabControlPanel3
    this.tabControlPanel3.Controls.Add(this.userControlGPCList1);
    this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabControlPanel3.Location = new System.Drawing.Point(0, 22);
    this.tabControlPanel3.Name = "tabControlPanel3";
    this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
    this.tabControlPanel3.Size = new System.Drawing.Size(318, 367);
    this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
    this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
    this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
    this.tabControlPanel3.Style.GradientAngle = 90;
    this.tabControlPanel3.TabIndex = 3;
    this.tabControlPanel3.TabItem = this.tabItemGPC;
    // userControlGPCList1
    this.userControlGPCList1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.userControlGPCList1.Location = new System.Drawing.Point(1, 1);
    this.userControlGPCList1.Name = "userControlGPCList1";
    this.userControlGPCList1.Size = new System.Drawing.Size(316, 365);
    this.userControlGPCList1.TabIndex = 0;
    // tabItemGPC
    this.tabItemGPC.AttachedControl = this.tabControlPanel3;
    this.tabItemGPC.Name = "tabItemGPC";
    this.tabItemGPC.Text = "GPC Library";
    this.tabItemGPC.Visible = false;
    // tabControlPanel2
    this.tabControlPanel2.Controls.Add(this.userControlTokenList1);
    this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
    this.tabControlPanel2.Location = new System.Drawing.Point(0, 22);
    this.tabControlPanel2.Name = "tabControlPanel2";
    this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
    this.tabControlPanel2.Size = new System.Drawing.Size(318, 367);
    this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
    this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
    this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
    this.tabControlPanel2.Style.GradientAngle = 90;
    this.tabControlPanel2.TabIndex = 2;
    this.tabControlPanel2.TabItem = this.tabItemToken;
    // userControlTokenList1
    this.userControlTokenList1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.userControlTokenList1.Location = new System.Drawing.Point(1, 1);
    this.userControlTokenList1.Name = "userControlTokenList1";
    this.userControlTokenList1.Size = new System.Drawing.Size(316, 365);
    this.userControlTokenList1.TabIndex = 2;
    // tabItemToken
    this.tabItemToken.AttachedControl = this.tabControlPanel2;
    this.tabItemToken.Name = "tabItemToken";
    this.tabItemToken.Text = "Token Library";
    // panelEx1
    this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
    this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.panelEx1.Controls.Add(this.tabControlLibrary);
    this.panelEx1.Controls.Add(this.panelEx3);
    this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
    this.panelEx1.Location = new System.Drawing.Point(0, 0);
    this.panelEx1.Name = "panelEx1";
    this.panelEx1.Size = new System.Drawing.Size(318, 454);
    this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.panelEx1.Style.GradientAngle = 90;
    this.panelEx1.TabIndex = 3;
    this.panelEx1.Text = "panelEx1";
    // panelEx3
    this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
    this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.panelEx3.Controls.Add(this.buttonXAddFromLibrary);
    this.panelEx3.DialogResult = System.Windows.Forms.DialogResult.OK;
    this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.panelEx3.Location = new System.Drawing.Point(0, 389);
    this.panelEx3.Name = "panelEx3";
    this.panelEx3.Size = new System.Drawing.Size(318, 65);
    this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.panelEx3.Style.GradientAngle = 90;
    this.panelEx3.TabIndex = 1;
    // buttonXAddFromLibrary
    this.buttonXAddFromLibrary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXAddFromLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
    this.buttonXAddFromLibrary.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXAddFromLibrary.Image = global::GalraNo.Properties.Resources.Next_icon;
    this.buttonXAddFromLibrary.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
    this.buttonXAddFromLibrary.Location = new System.Drawing.Point(22, 9);
    this.buttonXAddFromLibrary.Name = "buttonXAddFromLibrary";
    this.buttonXAddFromLibrary.Padding = new System.Windows.Forms.Padding(4);
    this.buttonXAddFromLibrary.Size = new System.Drawing.Size(274, 47);
    this.buttonXAddFromLibrary.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
    this.buttonXAddFromLibrary.TabIndex = 36;
    this.buttonXAddFromLibrary.Text = "Add Selected Items To File List";
    this.buttonXAddFromLibrary.Click += new System.EventHandler(this.buttonXAddFromLibrary_Click);
    // panelEx2
    this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
    this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.panelEx2.Controls.Add(this.buttonXDown);
    this.panelEx2.Controls.Add(this.buttonXUp);
    this.panelEx2.Controls.Add(this.checkBoxPlayOneAtATime);
    this.panelEx2.Controls.Add(this.labelX8);
    this.panelEx2.Controls.Add(this.labelX1);
    this.panelEx2.Controls.Add(this.buttonXEdit);
    this.panelEx2.Controls.Add(this.labelX2);
    this.panelEx2.Controls.Add(this.buttonXAddToken);
    this.panelEx2.Controls.Add(this.dateInputStart);
    this.panelEx2.Controls.Add(this.buttonXPreviewAll);
    this.panelEx2.Controls.Add(this.dateInputEnd);
    this.panelEx2.Controls.Add(this.buttonXPreview);
    this.panelEx2.Controls.Add(this.groupWeekDayPanel);
    this.panelEx2.Controls.Add(this.buttonXRemove);
    this.panelEx2.Controls.Add(this.labelX4);
    this.panelEx2.Controls.Add(this.buttonXAddMedia);
    this.panelEx2.Controls.Add(this.labelX5);
    this.panelEx2.Controls.Add(this.checkBoxContinuous);
    this.panelEx2.Controls.Add(this.timePickerStart);
    this.panelEx2.Controls.Add(this.textBoxXSche);
    this.panelEx2.Controls.Add(this.timePickerEnd);
    this.panelEx2.Controls.Add(this.labelX6);
    this.panelEx2.Controls.Add(this.listViewExFile);
    this.panelEx2.Controls.Add(this.buttonXAccept);
    this.panelEx2.Controls.Add(this.buttonXCancel);
    this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
    this.panelEx2.Location = new System.Drawing.Point(318, 0);
    this.panelEx2.Name = "panelEx2";
    this.panelEx2.Size = new System.Drawing.Size(517, 454);
    this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.panelEx2.Style.GradientAngle = 90;
    this.panelEx2.TabIndex = 35;
    // checkBoxPlayOneAtATime
    this.checkBoxPlayOneAtATime.AutoSize = true;
    this.checkBoxPlayOneAtATime.Location = new System.Drawing.Point(96, 222);
    this.checkBoxPlayOneAtATime.Name = "checkBoxPlayOneAtATime";
    this.checkBoxPlayOneAtATime.Size = new System.Drawing.Size(132, 17);
    this.checkBoxPlayOneAtATime.TabIndex = 35;
    this.checkBoxPlayOneAtATime.Text = "Play one file each time";
    this.checkBoxPlayOneAtATime.UseVisualStyleBackColor = true;
    this.checkBoxPlayOneAtATime.CheckedChanged += new System.EventHandler(this.checkBoxPlayOneAtATime_CheckedChanged);
    // expandableSplitter1
    this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
    this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
    this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(66)))), ((int)(((byte)(100)))));
    this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
    this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(66)))), ((int)(((byte)(100)))));
    this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
    this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
    this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
    this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
    this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
    this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
    this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
    this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
    this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(66)))), ((int)(((byte)(100)))));
    this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
    this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(166)))));
    this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
    this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
    this.expandableSplitter1.Location = new System.Drawing.Point(318, 0);
    this.expandableSplitter1.Name = "expandableSplitter1";
    this.expandableSplitter1.Size = new System.Drawing.Size(6, 454);
    this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
    this.expandableSplitter1.TabIndex = 36;
    this.expandableSplitter1.TabStop = false;
    // buttonXDown
    this.buttonXDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.buttonXDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonXDown.Image")));
    this.buttonXDown.Location = new System.Drawing.Point(411, 416);
    this.buttonXDown.Name = "buttonXDown";
    this.buttonXDown.Size = new System.Drawing.Size(75, 28);
    this.buttonXDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXDown.TabIndex = 37;
    this.buttonXDown.Text = "Down";
    this.buttonXDown.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
    this.buttonXDown.Click += new System.EventHandler(this.buttonXDown_Click);
    // buttonXUp
    this.buttonXUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
    this.buttonXUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.buttonXUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
    this.buttonXUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonXUp.Image")));
    this.buttonXUp.Location = new System.Drawing.Point(411, 382);
    this.buttonXUp.Name = "buttonXUp";
    this.buttonXUp.Size = new System.Drawing.Size(75, 28);
    this.buttonXUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.buttonXUp.TabIndex = 36;
    this.buttonXUp.Text = "Up";
    this.buttonXUp.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
    this.buttonXUp.Click += new System.EventHandler(this.buttonXUp_Click);
    // GroupEditForm
    this.AcceptButton = this.buttonXAccept;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(835, 454);
    this.Controls.Add(this.expandableSplitter1);
    this.Controls.Add(this.panelEx2);
    this.Controls.Add(this.panelEx1);
    this.DoubleBuffered = true;
    this.Name = "GroupEditForm";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Schedule Edit Form";
    this.Load += new System.EventHandler(this.GroupEditForm_Load);
    this.Shown += new System.EventHandler(this.GroupEditForm_Shown);
    ((System.ComponentModel.ISupportInitialize)(this.dateInputStart)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateInputEnd)).EndInit();
    this.groupWeekDayPanel.ResumeLayout(false);
    this.groupWeekDayPanel.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.tabControlLibrary)).EndInit();
    this.tabControlLibrary.ResumeLayout(false);
    this.tabControlPanel1.ResumeLayout(false);
    this.tabControlPanel3.ResumeLayout(false);
    this.tabControlPanel2.ResumeLayout(false);
    this.panelEx1.ResumeLayout(false);
    this.panelEx3.ResumeLayout(false);
    this.panelEx2.ResumeLayout(false);
    this.panelEx2.PerformLayout();
    this.ResumeLayout(false);
}


        /// <summary>
        /// Container for the tab items created with it; released in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// New-schedule mode: the schedule gets ID 0, the name "New Schedule" and a span from
        /// today's midnight to 23:59:59 on the 364th day after today. For example, if today is day
        /// D, the span ends at D+364 23:59:59, which covers 365 calendar days.
        /// </summary>
        public GroupEditForm()
        {
            m_intEditMode = 1;
            m_sche = new Schedule(0);
            // Must run before any control is touched below, because the controls are created here.
            InitializeComponent();
            // Lets Escape close the form through the Cancel button's handler.
            this.CancelButton = buttonXCancel;
            m_sche.scheName = "New Schedule";

            
            // These control values are replaced in GroupEditForm_Load, which copies m_sche's start
            // and end back into all four inputs.
            this.dateInputStart.Value = DateTime.Now;
            this.dateInputEnd.Value = DateTime.Now.Date + new TimeSpan(365 - 1, 23, 59, 59);;
            this.timePickerStart.Value = DateTime.Now.Date;
            this.timePickerEnd.Value = (DateTime.Now.Date + new TimeSpan(365 - 1, 23, 59, 59));
            m_sche.startDateTime = DateTime.Now.Date;
            m_sche.endDateTime = (DateTime.Now.Date + new TimeSpan(365 - 1, 23, 59, 59));
        }
    
        /// <summary>
        /// Edit mode: copies the scalar fields of sche into a new Schedule with the same ID. It
        /// then re-adds each of sche's items and builds a list row for each, so the dialog works on
        /// m_sche rather than on sche itself.
        /// </summary>
        public GroupEditForm(Schedule sche)
        {
            m_intEditMode = 2;
            m_sche = new Schedule(sche.scheduleListID);
            m_sche.PlayOneAtATime = sche.PlayOneAtATime;
            m_sche.scheName = sche.scheName;
            m_sche.Continuous = sche.Continuous;
            m_sche.startDateTime = sche.startDateTime;
            m_sche.endDateTime = sche.endDateTime;
            m_sche.refreshScheduleContents();
            m_sche.DaysOfWeek = sche.DaysOfWeek;            
            InitializeComponent();
            this.CancelButton = buttonXCancel;

            // Tracks the last item whose addItem call finished, so the error message can name
            // where loading stopped.
            MediaItem mi = new MediaItem();
            try
            {
                // The try wraps the whole loop, so the first exception stops all remaining items;
                // the rows already added stay in the list.
                foreach (MediaItem item in sche.contents)
                {
                    m_sche.addItem(item);
                    mi = item;
                    // Row layout: column 0 is the item ID, 1 the type, 2 the name, and a fourth
                    // subitem holds the file time for videos or is empty otherwise.
                    ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                    switch (item.MediaType)
                    {
                        case MediaItem.ContentType.Video:
                            viewitem.SubItems.Add(Path.GetExtension(item.strFilePath));
                            viewitem.SubItems.Add(item.strItemName);
                            viewitem.SubItems.Add(File.GetLastWriteTime(item.strFilePath).ToString());
                            viewitem.ImageIndex = 0;
                            // The Tag is the same MediaItem passed to addItem; updateSchedule and
                            // the remove and edit handlers read it back from here.
                            viewitem.Tag = item;
                            break;
                        case MediaItem.ContentType.Token:
                            viewitem.SubItems.Add("TOKEN");
                            viewitem.SubItems.Add(item.strItemName);
                            viewitem.SubItems.Add("");
                            viewitem.ImageIndex = 0;
                            viewitem.Tag = item;
                            break;
                        case MediaItem.ContentType.GPC:
                            viewitem.SubItems.Add("GPC");
                            viewitem.SubItems.Add(item.strItemName);
                            viewitem.SubItems.Add("");
                            viewitem.ImageIndex = 0;
                            viewitem.Tag = item;
                            break;
                        // A type outside the three cases gets a row with only the ID column and no
                        // Tag.
                        default:
                            break;
                    }
                }
            }
            catch(Exception e1){
                // Logs the failure and shows a message, but the form is still built with whatever
                // was loaded.
                GalraNo.EventLog.EventLogManager.AddNewLog(
                        new GalraNo.EventLog.EventLogItem(e1.Message,
                            GalraNo.EventLog.EventLogItem.LogType.Error, 
                            e1.StackTrace, 
                            e1.Source)
                    );
              if(mi != null)  
               DevComponents.DotNetBar.MessageBoxEx.Show("Error accessing schedule content: "+mi.strItemName,
                    "Error", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds every row from m_sche.contents in order, which restores row i = contents[i]
        /// after a reorder. Clearing the list also drops the current selection.
        /// </summary>
        private void refreshPlayListInListViewExFile()
        {
            listViewExFile.Items.Clear();
            foreach (MediaItem item in m_sche.contents)
            {
                ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                // Type and date columns as the edit constructor shows them.
                bool isVideo = item.MediaType == MediaItem.ContentType.Video;
                // A video path ending in ".avi" shows ".avi"; a Token shows "TOKEN"; every other
                // type shows "GPC".
                viewitem.SubItems.Add(isVideo ? Path.GetExtension(item.strFilePath) : (item.MediaType == MediaItem.ContentType.Token ? "TOKEN" : "GPC"));
                viewitem.SubItems.Add(item.strItemName);
                viewitem.SubItems.Add(isVideo ? File.GetLastWriteTime(item.strFilePath).ToString() : "");
                viewitem.ImageIndex = 0;
                viewitem.Tag = item;
            }            
        }

        private void getResrouce()
        { 
        }

        private void labelX2_Click(object sender, EventArgs e)
        {

        }

        private void buttonX1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables both the end date and the weekday panel.
        /// </summary>
        public void setWeekScheduleLook()
        {
            dateInputEnd.Enabled = true;
            groupWeekDayPanel.Enabled = true;
        }

        /// <summary>
        /// Disables only the weekday panel and leaves dateInputEnd as it was.
        /// </summary>
        public void setDayScheduleLook()
        {
            groupWeekDayPanel.Enabled = false;
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {

        }

        private void DaySchedule_Click(object sender, EventArgs e)
        {

        }

        private void labelX6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes without calling updateSchedule. Items added or removed and the two flag
        /// checkboxes have already changed m_sche by then, so callers should check DialogResult
        /// before using getSchedule.
        /// </summary>
        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tabControl1_Click(object sender, EventArgs e)
        {
            
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {

        }


        private void listViewExTokenRes_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes only the first selected row, by its position in contents, then rebuilds the
        /// whole list from contents.
        /// </summary>
        private void buttonXRemoveFile_Click(object sender, EventArgs e)
        {
            if (listViewExFile.SelectedItems.Count > 0)
            {
                m_sche.removeItem(listViewExFile.SelectedItems[0].Index);
                refreshPlayListInListViewExFile();
            }
        }

        private void buttonItemAll_Click(object sender, EventArgs e)
        {

        }

        private void buttonItemToken_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes the list view authoritative: contents is cleared and refilled from the row Tags in
        /// display order, so reorders or removals shown in the list win over any earlier state of
        /// contents.
        /// </summary>
        private void updateSchedule()
        {
                m_sche.contents.Clear();
                foreach (ListViewItem I in listViewExFile.Items)
                {
                    m_sche.contents.Add((MediaItem)I.Tag);
                }

                // The date comes from the date input and the time of day from the time picker. For
                // example, date input D 14:20 with picker 08:30:00 gives a start of D 08:30:00.
                m_sche.startDateTime = this.dateInputStart.Value.Date.Add(timePickerStart.Value.TimeOfDay);
                m_sche.endDateTime = this.dateInputEnd.Value.Date.Add(timePickerEnd.Value.TimeOfDay);
                m_sche.scheName = textBoxXSche.Text;
                // Weekday mask, rebuilt from zero: Sun=1, Mon=2, Tue=4, Wed=8, Thu=16, Fri=32,
                // Sat=64. For example, Mon+Wed+Fri gives 2+8+32 = 42, and all seven days give 127,
                // which fits in the byte the Load handler reads it into.
                m_sche.DaysOfWeek = 0;
                if (checkBoxSun.Checked)
                    m_sche.DaysOfWeek += 1;
                if (checkBoxMon.Checked)
                    m_sche.DaysOfWeek += 2;
                if (checkBoxTue.Checked)
                    m_sche.DaysOfWeek += 4;
                if (checkBoxWed.Checked)
                    m_sche.DaysOfWeek += 8;
                if (checkBoxThu.Checked)
                    m_sche.DaysOfWeek += 16;
                if (checkBoxFri.Checked)
                    m_sche.DaysOfWeek += 32;
                if (checkBoxSat.Checked)
                    m_sche.DaysOfWeek += 64;
        }

        /// <summary>
        /// Returns the working instance itself, not a copy.
        /// </summary>
        public Schedule getSchedule()
        {
            return m_sche;
        }

        private void buttonXOK_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The day checkboxes have no change handlers wired, so the mask in m_sche is only
        /// recomputed when Accept runs updateSchedule.
        /// </summary>
        private void buttonXSelectAll_Click(object sender, EventArgs e)
        {
            checkBoxMon.Checked = true;
            checkBoxTue.Checked = true;
            checkBoxWed.Checked = true;
            checkBoxThu.Checked = true;
            checkBoxFri.Checked = true;
            checkBoxSat.Checked = true;
            checkBoxSun.Checked = true;
        }

        private void buttonXUnselectAll_Click(object sender, EventArgs e)
        {
            checkBoxMon.Checked = false;
            checkBoxTue.Checked = false;
            checkBoxWed.Checked = false;
            checkBoxThu.Checked = false;
            checkBoxFri.Checked = false;
            checkBoxSat.Checked = false;
            checkBoxSun.Checked = false;
        }

        /// <summary>
        /// Each chosen file becomes a Video MediaItem. It is appended to m_sche and to the list in
        /// the same order, keeping row and content indexes aligned. A path that no longer exists is
        /// still added but shows "Not Exist" in the time column.
        /// </summary>
        private void buttonXAddMedia_Click(object sender, EventArgs e)
        {
            OpenFileDialog openVideoFileDlg = new OpenFileDialog();
            openVideoFileDlg.Multiselect = true;
            openVideoFileDlg.Filter = "All |*.opv;*.avi;*.gif;*.swf;*.mpg|Jalrobex Videos (*.opv)|*.opv|Videos (*.avi)|*.avi;*.mpg|Flash files|*.swf|GIF files|*.gif";
            if (openVideoFileDlg.ShowDialog() == DialogResult.OK)
            {
                foreach (String filename in openVideoFileDlg.FileNames)
                {
                    MediaItem item = new MediaItem();
                    item.strFilePath = filename;
                    item.MediaType = MediaItem.ContentType.Video;                    
                    m_sche.addItem(item);
                    ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                    viewitem.SubItems.Add(Path.GetExtension(item.strFilePath));
                    viewitem.SubItems.Add(item.strItemName);
                    if(File.Exists(item.strFilePath))
                        viewitem.SubItems.Add(File.GetLastWriteTime(item.strFilePath).ToString());
                    else
                        viewitem.SubItems.Add("Not Exist");
                    viewitem.ImageIndex = 0;
                    viewitem.Tag = item;
                }
            }
        }

        /// <summary>
        /// Adds the token picked in the token manager, storing its compact data in Data with an
        /// empty path. Nothing is added if the dialog is cancelled or no token is selected.
        /// </summary>
        private void buttonXAddToken_Click(object sender, EventArgs e)
        {
            FormTokenManager tokenManagerForm = new FormTokenManager();
            if (tokenManagerForm.ShowDialog() == DialogResult.OK)
            {
                if (tokenManagerForm.SelectedToken != null)
                {
                    MediaItem item = new MediaItem();
                    item.strFilePath = "";
                    item.strItemName = tokenManagerForm.SelectedToken.Name;
                    item.MediaType = MediaItem.ContentType.Token;                    
                    item.Data = tokenManagerForm.SelectedToken.getCompactData();
                    m_sche.addItem(item);

                    ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                    viewitem.SubItems.Add("TOKEN");
                    viewitem.SubItems.Add(item.strItemName);
                    viewitem.SubItems.Add("");
                    viewitem.ImageIndex = 0;
                    viewitem.Tag = item;
                }
            }
        }

        /// <summary>
        /// Removes each selected row and its MediaItem, matched through the row's Tag rather than
        /// by index.
        /// </summary>
        private void buttonXRemove_Click(object sender, EventArgs e)
        {
            foreach( ListViewItem viewitem in listViewExFile.SelectedItems)
            {
                listViewExFile.Items.Remove(viewitem);
                m_sche.contents.Remove((MediaItem)viewitem.Tag);
            }
        }

        /// <summary>
        /// Works on the first selected row only. It edits the MediaItem in place, so the object
        /// already held in m_sche.contents changes without being re-added. Video rows get a new
        /// single file path; Token rows reopen the stored Data in the token editor and take its
        /// Hint as the name. GPC rows match neither branch.
        /// </summary>
        private void buttonXEdit_Click(object sender, EventArgs e)
        {
            if (listViewExFile.SelectedItems.Count > 0)
            {
                ListViewItem viewitem = listViewExFile.SelectedItems[0];
                MediaItem item = (MediaItem)viewitem.Tag;
                 
                if (item.MediaType == MediaItem.ContentType.Video)
                {
                    OpenFileDialog openVideoFileDlg = new OpenFileDialog();
                    openVideoFileDlg.FileName = item.strFilePath;
                    openVideoFileDlg.Multiselect = false;
                    openVideoFileDlg.Filter = "All |*.opv;*.avi;*.gif;*.swf;*.mpg|Jalrobex Videos (*.opv)|*.opv|Videos (*.avi)|*.avi;*.mpg|Flash files|*.swf|GIF files|*.gif";
                    if (openVideoFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        String filename  = openVideoFileDlg.FileName;
                        item.strFilePath = filename;
                        item.MediaType = MediaItem.ContentType.Video;
                        viewitem.SubItems[1].Text = Path.GetExtension(item.strFilePath);
                        viewitem.SubItems[2].Text = item.strItemName;
                        viewitem.SubItems[3].Text = File.GetLastWriteTime(item.strFilePath).ToString();
                        viewitem.ImageIndex = 0;
                        viewitem.Tag = item;
                    }
                }

                if (item.MediaType == MediaItem.ContentType.Token)
                {
                    FormTokenEditor frmEditor = new FormTokenEditor(item.Data);
                    if (frmEditor.ShowDialog() == DialogResult.OK)
                    {
                        item.Data = frmEditor.GetTokenData();

                        item.strItemName = frmEditor.Hint;
                        item.strFilePath = "";
                        item.MediaType = MediaItem.ContentType.Token;
                        viewitem.SubItems[1].Text = "TOKEN";
                        viewitem.SubItems[2].Text = item.strItemName;
                        viewitem.SubItems[3].Text = "";
                        viewitem.ImageIndex = 0;
                        viewitem.Tag = item;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the controls into m_sche before returning OK; the mode switch does nothing for
        /// either value.
        /// </summary>
        private void buttonXAccept_Click(object sender, EventArgs e)
        {
            updateSchedule();
            
            switch (m_intEditMode)
            {
                case 1:                   
                    break;
                case 2:             
                    break;
                default:
                    break;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Maps the first selected row to contents by index, so this depends on the rows and
        /// contents being in the same order.
        /// </summary>
        private void buttonXPreview_Click(object sender, EventArgs e)
        {
            if (listViewExFile.SelectedIndices.Count > 0)
            {
                MediaItem item = m_sche.contents[listViewExFile.SelectedIndices[0]];
                GalraNo.Preview.MediaPreview mediaPreview = new GalraNo.Preview.MediaPreview(item);
                mediaPreview.Play();
            }
        }

        /// <summary>
        /// Creates one MediaPreview per row, in row order, taking each item from the row's Tag, and
        /// calls Play on each.
        /// </summary>
        private void buttonXPreviewAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem viewitem in listViewExFile.Items)
            {
                    MediaItem item = (MediaItem)viewitem.Tag;
                GalraNo.Preview.MediaPreview mediaPreview = new GalraNo.Preview.MediaPreview(item);
                mediaPreview.Play();
            }
        }

        private void DayOfWeek_Updated(object sender, EventArgs e)
        {
            m_sche.DaysOfWeek = 0;
            if (checkBoxSun.Checked)
                m_sche.DaysOfWeek += 0x02;
            if (checkBoxMon.Checked)
                m_sche.DaysOfWeek += 0x03;
            if (checkBoxTue.Checked)
                m_sche.DaysOfWeek += 0x00;
            if (checkBoxWed.Checked)
                m_sche.DaysOfWeek += 0x01;
            if (checkBoxThu.Checked)
                m_sche.DaysOfWeek += 0x06;
            if (checkBoxFri.Checked)
                m_sche.DaysOfWeek += 0x07;
            if (checkBoxSat.Checked)
                m_sche.DaysOfWeek += 0x04;
        }

        /// <summary>
        /// Writes straight into m_sche. It also fires when the Load handler sets Checked, which
        /// writes back the value it was read from.
        /// </summary>
        private void checkBoxContinuous_CheckedChanged(object sender, EventArgs e)
        {
            m_sche.Continuous = checkBoxContinuous.Checked;
        }

        /// <summary>
        /// Acts only on the visible library tab. Each selected library entry becomes a new
        /// MediaItem appended to m_sche and to the list, in the same order. Video entries take
        /// their path; tokens take compact data; GPC entries take getData. If none of the three
        /// tabs is selected, nothing is added.
        /// </summary>
        private void buttonXAddFromLibrary_Click(object sender, EventArgs e)
        {
            if (tabControlLibrary.SelectedTab == tabItemVideo)
            {
                List<VideoContent> videoList = userControlVideoList1.GetCurrentSelectedVideos();
                
                foreach (VideoContent video in videoList)
                {
                    MediaItem item = new MediaItem();
                    item.strFilePath = video.VideoPath;
                    item.MediaType = MediaItem.ContentType.Video;
                    m_sche.addItem(item);
                    ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                    viewitem.SubItems.Add(Path.GetExtension(item.strFilePath));
                    viewitem.SubItems.Add(item.strItemName);
                    // A library entry whose file is missing is still added, marked "Not Exist".
                    if (File.Exists(item.strFilePath))
                        viewitem.SubItems.Add(File.GetLastWriteTime(item.strFilePath).ToString());
                    else
                        viewitem.SubItems.Add("Not Exist");
                    viewitem.ImageIndex = 0;
                    viewitem.Tag = item;
                }
            }
            else if (tabControlLibrary.SelectedTab == tabItemToken)
            {
                List<TokenContent> tokenList = userControlTokenList1.GetCurrentSelectedTokens();
                
                foreach (TokenContent token in tokenList)
                {
                        MediaItem item = new MediaItem();
                        item.strFilePath = "";
                        item.strItemName = token.Name;
                        item.MediaType = MediaItem.ContentType.Token;
                        item.Data = token.getCompactData();
                        m_sche.addItem(item);

                        ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                        viewitem.SubItems.Add("TOKEN");
                        viewitem.SubItems.Add(item.strItemName);
                        viewitem.SubItems.Add("");
                        viewitem.ImageIndex = 0;
                        viewitem.Tag = item;
                }
            }
            else if (tabControlLibrary.SelectedTab == tabItemGPC)
            {
                List<GPCContent> gpcList = userControlGPCList1.GetCurrentSelectedGPCs();

                foreach (GPCContent gpc in gpcList)
                {
                    MediaItem item = new MediaItem();
                    item.strFilePath = "";
                    item.strItemName = gpc.Name;
                    item.MediaType = MediaItem.ContentType.GPC;
                    item.Data = gpc.getData();
                    m_sche.addItem(item);

                    ListViewItem viewitem = listViewExFile.Items.Add(item.ID.ToString());
                    viewitem.SubItems.Add("GPC");
                    viewitem.SubItems.Add(item.strItemName);
                    viewitem.SubItems.Add("");
                    viewitem.ImageIndex = 0;
                    viewitem.Tag = item;
                }
            }
            
        }

        private void tabControl1_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Written immediately, like Continuous, so it also survives a Cancel.
        /// </summary>
        private void checkBoxPlayOneAtATime_CheckedChanged(object sender, EventArgs e)
        {
            m_sche.PlayOneAtATime = checkBoxPlayOneAtATime.Checked;
        }

        private void GroupEditForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Control characters such as Backspace pass through; any other key that is not a letter,
        /// digit, '-', space or '.' is dropped, for example '_' or '/'.
        /// </summary>
        private void textBoxXSche_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != ' ' && e.KeyChar != '.')
            {
                // Only letters, digits, '-', ' ' and '.' may be entered.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs after either constructor and copies m_sche into every input, overriding the
        /// defaults set in the parameterless constructor. Any exception stops the remaining
        /// assignments, is logged, and is reported in a message box.
        /// </summary>
        private void GroupEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.textBoxXSche.Text = m_sche.scheName;
                this.checkBoxContinuous.Checked = m_sche.Continuous;
                this.dateInputStart.Value = m_sche.startDateTime;
                this.dateInputEnd.Value = m_sche.endDateTime;
                // The time pickers take the full start and end values; only their time of day is
                // used when updateSchedule recombines them.
                this.timePickerStart.Value = m_sche.startDateTime;
                this.timePickerEnd.Value = m_sche.endDateTime;

                // Each day is decoded as bit k set when b / 2^k % 2 >= 1. The division uses a
                // double, so the fractional part stays below 1. For example, with b = 42: Wed is
                // 42/8 = 5.25, 5.25 % 2 = 1.25, so it is checked; Thu is 42/16 = 2.625, 2.625 % 2
                // = 0.625, so it is not.
                byte b = m_sche.DaysOfWeek;
                if (b % 2 >= 1)
                    checkBoxSun.Checked = true;
                else
                    checkBoxSun.Checked = false;

                if (b / Math.Pow(2, 6) % 2 >= 1)
                    checkBoxSat.Checked = true;
                else
                    checkBoxSat.Checked = false;

                if (b / Math.Pow(2, 5) % 2 >= 1)
                    checkBoxFri.Checked = true;
                else
                    checkBoxFri.Checked = false;

                if (b / Math.Pow(2, 4) % 2 >= 1)
                    checkBoxThu.Checked = true;
                else
                    checkBoxThu.Checked = false;

                if (b / Math.Pow(2, 3) % 2 >= 1)
                    checkBoxWed.Checked = true;
                else
                    checkBoxWed.Checked = false;

                if (b / Math.Pow(2, 2) % 2 >= 1)
                    checkBoxTue.Checked = true;
                else
                    checkBoxTue.Checked = false;

                // Here both operands are ints, so the division truncates: 42/2 = 21, 21 % 2 = 1,
                // so Mon is checked.
                if (b / 2 % 2 >= 1)
                    checkBoxMon.Checked = true;
                else
                    checkBoxMon.Checked = false;

                if (m_sche.PlayOneAtATime == true)
                    checkBoxPlayOneAtATime.Checked = true;
                else
                    checkBoxPlayOneAtATime.Checked = false;
            }
            catch (Exception e1)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(
                        new GalraNo.EventLog.EventLogItem(e1.Message,
                            GalraNo.EventLog.EventLogItem.LogType.Error,
                            e1.StackTrace,
                            e1.Source)
                    );
                DevComponents.DotNetBar.MessageBoxEx.Show("Error opening this schedule",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }
        }



        /// <summary>
        /// Moves the first selected item one place earlier. For example, selected index 2 is
        /// removed and reinserted at 1, the rows are rebuilt, and row 1 is selected again, because
        /// the rebuild clears the selection. Index 0 is left where it is.
        /// </summary>
        private void buttonXUp_Click(object sender, EventArgs e)
        {
            if (listViewExFile.SelectedIndices.Count > 0)
            {
                int item_index = listViewExFile.SelectedIndices[0];
                if (item_index > 0)
                {
                    MediaItem item = m_sche.contents[listViewExFile.SelectedIndices[0]];
                    m_sche.contents.RemoveAt(item_index);
                    item_index--;
                    m_sche.contents.Insert(item_index, item);
                    refreshPlayListInListViewExFile();
                    listViewExFile.Items[item_index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Mirror of the Up handler. The last index, Count-1, cannot move down, and the item at i
        /// is reinserted at i+1.
        /// </summary>
        private void buttonXDown_Click(object sender, EventArgs e)
        {
            if (listViewExFile.SelectedIndices.Count > 0)
            {
                int item_index = listViewExFile.SelectedIndices[0];
                if (item_index < (m_sche.contents.Count-1))
                {
                    MediaItem item = m_sche.contents[listViewExFile.SelectedIndices[0]];
                    m_sche.contents.RemoveAt(item_index);
                    item_index++;
                    m_sche.contents.Insert(item_index, item);
                    refreshPlayListInListViewExFile();
                    listViewExFile.Items[item_index].Selected = true;
                }
            }
        }
        
        
    }
}
