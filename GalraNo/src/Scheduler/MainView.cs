/*
 * Shows one schedule as a row of a timeline view and lets the user edit it. ItemControl holds a
 * Schedule, lists its media items in a list view and paints the schedule's active time as bars on
 * a strip. The bars are scaled by TimeMode and CellWidth over the StartDate to EndDate window that
 * the host sets. Each repaint draws the bars first and the grid lines over them. Single clicks
 * raise itemActived. A double click opens GroupEditForm and, on OK, swaps in the edited schedule,
 * rebuilds the row and raises itemModified with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SQLite;
using System.Windows.Forms;

namespace GalraNo.Scheduler
{
    /// <summary>
    /// Delegate for item actived event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ItemActivedEventHandler(Object sender, EventArgs e);
    /// <summary>
    /// Delegate for item modified event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="sche"></param>
    public delegate void ItemModifiedEventHandler(Object sender, Schedule sche);

    /// <summary>
    /// The collapsed row is 18 px high, so only the header strip shows; the list view at y = 23 is
    /// visible only after the row is expanded.
    /// </summary>
    public class ItemControl : System.Windows.Forms.UserControl
    {
        #region designer
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label ItemLabel;
        private System.Windows.Forms.Button ExpandButton;
        /// <summary>
        /// The columns are ID, File Name, File Type and Date Modified, and updateItemControl fills
        /// the subitems in that order.
        /// </summary>
        private System.Windows.Forms.ListView listViewMediaFile;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.ColumnHeader FileType;
        private System.Windows.Forms.ColumnHeader ID;
        private System.Windows.Forms.ColumnHeader ModifyDate;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call, not on the finalizer
            // path, and only when it was set.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and wires every click, double-click and paint handler; both
        /// constructors call it before any control is touched.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ItemLabel = new System.Windows.Forms.Label();
            this.ExpandButton = new System.Windows.Forms.Button();
            this.listViewMediaFile = new System.Windows.Forms.ListView();
            this.ID = new System.Windows.Forms.ColumnHeader();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.FileType = new System.Windows.Forms.ColumnHeader();
            this.ModifyDate = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pictureBox1.Location = new System.Drawing.Point(200, -1);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(965, 21);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // ItemLabel
            // 
            this.ItemLabel.AutoSize = true;
            this.ItemLabel.BackColor = System.Drawing.Color.Transparent;
            this.ItemLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ItemLabel.Location = new System.Drawing.Point(44, 4);
            this.ItemLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ItemLabel.Name = "ItemLabel";
            this.ItemLabel.Size = new System.Drawing.Size(62, 13);
            this.ItemLabel.TabIndex = 0;
            this.ItemLabel.Text = "HeaderItem";
            this.ItemLabel.DoubleClick += new System.EventHandler(this.ItemLabel_DoubleClick);
            this.ItemLabel.Click += new System.EventHandler(this.ItemLabel_Click);
            // 
            // ExpandButton
            // 
            this.ExpandButton.BackColor = System.Drawing.Color.Transparent;
            this.ExpandButton.FlatAppearance.BorderSize = 0;
            this.ExpandButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExpandButton.ForeColor = System.Drawing.Color.Black;
            this.ExpandButton.Location = new System.Drawing.Point(14, 0);
            this.ExpandButton.Name = "ExpandButton";
            this.ExpandButton.Size = new System.Drawing.Size(20, 20);
            this.ExpandButton.TabIndex = 2;
            this.ExpandButton.Text = "E";
            this.ExpandButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ExpandButton.UseVisualStyleBackColor = false;
            this.ExpandButton.Click += new System.EventHandler(this.ExpandButton_Click);
            // 
            // listViewMediaFile
            // 
            this.listViewMediaFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID,
            this.FileName,
            this.FileType,
            this.ModifyDate});
            this.listViewMediaFile.Location = new System.Drawing.Point(47, 23);
            this.listViewMediaFile.Name = "listViewMediaFile";
            this.listViewMediaFile.Size = new System.Drawing.Size(854, 94);
            this.listViewMediaFile.TabIndex = 3;
            this.listViewMediaFile.UseCompatibleStateImageBehavior = false;
            this.listViewMediaFile.View = System.Windows.Forms.View.Details;
            // 
            // ID
            // 
            this.ID.Text = "ID";
            // 
            // FileName
            // 
            this.FileName.Text = "File Name";
            this.FileName.Width = 332;
            // 
            // FileType
            // 
            this.FileType.Text = "File Type";
            this.FileType.Width = 95;
            // 
            // ModifyDate
            // 
            this.ModifyDate.Text = "Date Modified";
            this.ModifyDate.Width = 111;
            // 
            // ItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.listViewMediaFile);
            this.Controls.Add(this.ExpandButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ItemLabel);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ItemControl";
            this.Size = new System.Drawing.Size(1163, 18);
            this.Load += new System.EventHandler(this.ItemControl_Load_1);
            this.DoubleClick += new System.EventHandler(this.ItemControl_DoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ItemControl_Paint);
            this.Click += new System.EventHandler(this.ItemControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion designer

        #region user-declared variable
        // this is a usefull variable. It's the pixel number of one hour
        public int CellWidth = 40;

        // if the itemcontrol is expanded? By ticking the expand button
        private bool m_blExpanded = false;
        #endregion user-declared variable

        #region event
        /// <summary>
        /// Event of itemControl active
        /// </summary>
        public event ItemActivedEventHandler itemActived;
        /// <summary>
        /// Event of itemControl modified
        /// </summary>
        public event ItemModifiedEventHandler itemModified;
        /// <summary>
        /// Copying the event to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void Active(System.EventArgs e)
        {
            ItemActivedEventHandler Actived = itemActived;
            if (Actived != null) Actived(this, e);
        }
        #endregion event

        #region items and constructors
        // The Schedule Object
        public Schedule m_scheData;
        // The current date
        private DateTime m_dtDateView;
        /// <summary>
        /// The window that drawTimeLine receives on every repaint of pictureBox1; painting uses
        /// whatever these hold, which is DateTime.MinValue until the host sets them.
        /// </summary>
        public DateTime StartDate;
        public DateTime EndDate;
        public DateTime DateView
        {
            get { return m_dtDateView; }
            set { m_dtDateView = value; }
        }

        /// <summary>
        /// 0 is an hourly view; 1 and 2 use one day per cell; 3 uses thirty days per cell. Any
        /// other value draws bars like mode 0 but no grid lines.
        /// </summary>
        private int m_nTimeMode;
        public int TimeMode
        {
            get { return m_nTimeMode; }
            set { m_nTimeMode = value; }
        }

        // constructors
        public ItemControl()
        {
            // This form leaves m_scheData null, and drawTimeLine reads it unconditionally, so a
            // schedule must be assigned before the strip paints.
            InitializeComponent();
        }
        public ItemControl(Schedule sche)
        {
            InitializeComponent();
            // initialize the itemcontrol with a schedule
            m_scheData = sche;
            // Contents are refreshed before updateItemControl reads m_scheData.contents to build
            // the list.
            m_scheData.refreshScheduleContents();
            updateItemControl();
            this.ItemLabel.Text = sche.scheName;
        }
        #endregion items and constructors

        #region drawing
        /// <summary>
        /// Draw the time line according to the start time and end time.
        /// </summary>
        /// <param name="g">Drawing object</param>
        /// <param name="start">Start time </param>
        /// <param name="end">End Time</param>
        public void drawTimeLine(Graphics g, DateTime start, DateTime end)
        {
            // using texture brush
            using (Bitmap b = new Bitmap(20, pictureBox1.Height))
            {
                using (Graphics bg = Graphics.FromImage(b))
                {
                    // using 20px bitmap to draw a texturebrush
                    bg.FillRectangle(Brushes.Yellow, new Rectangle(0, 0, 10, pictureBox1.Height));
                    bg.FillRectangle(Brushes.LemonChiffon, new Rectangle(10, 0, 10, pictureBox1.Height));

                    using (TextureBrush br = new TextureBrush(b))
                    {
                        // the float start time and end time, unit: hour
                        float start_time = 0.0f;
                        // The default span is the 24 hours of a day view; the branches below widen
                        // it and set how many hours one cell covers.
                        float end_time = 24;
                        // adjust ratio for reference
                        float ratio = 1.0f;
                        // end_time is measured in hours from the window start, and ratio is hours
                        // per cell: 1 for mode 0, 24 for modes 1 and 2, and 720 for mode 3. Mode 3
                        // sizes its span from the whole days between start and end.
                        if (TimeMode == 0)
                            ratio = 1.0f;
                        else if (TimeMode == 1)
                        { end_time = 24 * 168; ratio = 24.0f; }
                        else if (TimeMode == 2)
                        { end_time = 24 * 960; ratio = 24.0f; }
                        else if (TimeMode == 3)
                        { end_time = 24 * (int)end.Subtract(start).TotalDays; ratio = 24.0f * 30.0f; }

                        // A continuous schedule is drawn as one solid bar from its start to its
                        // end, clipped to the window; otherwise each hour is tested separately.
                        if (m_scheData.Continuous)
                        {
                            // check if m_scheData is between this time zone
                            if (start.CompareTo(m_scheData.startDateTime) < 0 || start.CompareTo(m_scheData.endDateTime) > 0)
                            {
                                // Reached when the window start is outside the schedule. The bar
                                // is skipped only if the window end is also outside and the window
                                // does not contain the schedule start, for example a window wholly
                                // before or wholly after the schedule.
                                if (end.CompareTo(m_scheData.startDateTime) < 0 || end.CompareTo(m_scheData.endDateTime) > 0)
                                {
                                    if (!(start.CompareTo(m_scheData.startDateTime) < 0 && end.CompareTo(m_scheData.startDateTime) > 0))
                                    {
                                        // if failed, exit the function
                                        return;
                                    }
                                }
                            }
                            // adjust start time and end time.
                            if (start.CompareTo(m_scheData.startDateTime) < 0)
                            {
                                // The offset is in hours from the window start: a schedule
                                // beginning 2 h 30 min after start gives start_time 2.5.
                                start_time = (float)(m_scheData.startDateTime.Subtract(start).TotalMinutes) / 60.0f;
                            }
                            if (end.CompareTo(m_scheData.endDateTime) > 0)
                            {
                                end_time = 0.0f;
                                // Clips the bar to the schedule end; if the window ends first,
                                // end_time keeps the mode's full span.
                                end_time = (float)(m_scheData.endDateTime.Subtract(start).TotalMinutes) / 60.0f;
                            }
                            // draw the rectangle
                            float cell_width = CellWidth;
                            // Pixels per hour: with CellWidth 40, mode 1 gives 40/24, about 1.67
                            // px, so one 40 px cell spans a day, and mode 3 gives 40/720 px, so a
                            // cell spans thirty days.
                            if (TimeMode != 0)
                                cell_width = CellWidth / ratio;
                            // In mode 0 with CellWidth 40, hours 2.5 to 6 give x = 100 and a width
                            // of 140 px.
                            RectangleF r = new RectangleF(
                                start_time * cell_width, 1,
                                (end_time - start_time) * cell_width, Height);
                            g.FillRectangle(Brushes.DarkRed, r);
                        }
                        else
                        {
                            // Nothing is drawn when the schedule ends before the window starts or
                            // begins after the window ends.
                            if (start.CompareTo(m_scheData.endDateTime) > 0 || end.CompareTo(m_scheData.startDateTime) < 0)
                            {
                            }
                            else
                            {
                                // adjust start time and end time.
                                if (start.CompareTo(m_scheData.startDateTime) < 0)
                                {
                                    start_time = (float)(m_scheData.startDateTime.Subtract(start).TotalMinutes) / 60.0f;
                                }
                                if (end.CompareTo(m_scheData.endDateTime) > 0)
                                {
                                    end_time = 0.0f;
                                    end_time = (float)(m_scheData.endDateTime.Subtract(start).TotalMinutes) / 60.0f;
                                }
                                // draw the rectangle
                                float cell_width = CellWidth;
                                if (TimeMode != 0)
                                    cell_width = CellWidth / ratio;
                                float cur_start = start_time;
                                // Steps one hour at a time from the truncated start offset and
                                // fills a one-hour block for each hour that isScheduleAvailable
                                // accepts. Blocks start at the fractional offset: with start_time
                                // 2.5, hours 2, 3 and so on are tested, and drawing starts at x =
                                // 2.5 hour widths.
                                if (TimeMode != 3)
                                {
                                    // draw the rectangle
                                    for (int i = (int)start_time; i < end_time; i++)
                                    {
                                        DateTime dt = start.AddHours(i);
                                        if (m_scheData.isScheduleAvailable(dt))
                                        {
                                            RectangleF r = new RectangleF(
                                                cur_start * cell_width, 1,
                                                cell_width, Height);
                                            g.FillRectangle(Brushes.DarkBlue, r);
                                        }
                                        cur_start += 1;
                                    }
                                }
                                else
                                {
                                    // In mode 3 there is no per-hour test; the whole overlap is
                                    // filled as one bar.
                                    RectangleF r = new RectangleF(
                                        start_time * cell_width, 1,
                                        (end_time - start_time) * cell_width, Height);
                                    g.FillRectangle(Brushes.DarkBlue, r);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion drawing

        #region event process
        private void ItemControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }
        // set background color
        public void setBackColor(Color c)
        {
            // Both are set so the strip and the surrounding control show the same colour.
            pictureBox1.BackColor = c;
            BackColor = c;
        }
        // draw the timeline in each picturebox
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The bars are drawn first so that the grid lines below land on top of them.
            drawTimeLine(g, StartDate, EndDate);
            // Each line count is the cell count plus one, with lines CellWidth apart: 24 hours, 7
            // days, 40 days or 12 thirty-day cells.
            if (TimeMode == 0)
                for (int i = 0; i < 25; i++)
                {
                    g.DrawLine(Pens.DarkGray, new Point(i * (CellWidth), 0), new Point(i * (CellWidth), Height));
                }
            else if (TimeMode == 1)
                for (int i = 0; i < 8; i++)
                {
                    g.DrawLine(Pens.DarkGray, new Point(i * (CellWidth), 0), new Point(i * (CellWidth), Height));
                }
            else if (TimeMode == 2)
                for (int i = 0; i < 41; i++)
                {
                    g.DrawLine(Pens.DarkGray, new Point(i * (CellWidth), 0), new Point(i * (CellWidth), Height));
                }
            else if (TimeMode == 3)
                for (int i = 0; i < 13; i++)
                {
                    g.DrawLine(Pens.DarkGray, new Point(i * (CellWidth), 0), new Point(i*(CellWidth), Height));
                }
        }

        // propagate the onclick message in each control
        // Invoke the event
        private void ItemControl_Click(object sender, EventArgs e)
        {
            // Clicks on the control, its label or its strip all go through Active, so the host
            // sees a single itemActived event for the row.
            Active(e);
        }
        private void ItemLabel_Click(object sender, EventArgs e)
        {
            Active(e);
        }

        #endregion event process

        // Stretched the width of each controls
        public void setWidth(int Width)
        {
            if (this.Width != Width)
            {
                // Changes the strip by the width change minus a 20 px margin and sets the control
                // to the requested width minus 20. From 1163 to 1200: delta 37, the strip goes
                // from 965 to 982 and the control becomes 1180. Calling again with 1200 gives
                // delta 20, so nothing changes. The change is skipped if the strip would end up
                // zero or narrower.
                int delta = Width - this.Width;
                if ((pictureBox1.Width + delta - 20) > 0)
                {
                    pictureBox1.Width = pictureBox1.Width + delta - 20;
                    this.Width = Width - 20;
                }
            }
        }

        // stretch the item control
        private void ExpandButton_Click(object sender, EventArgs e)
        {
            // Activates the row, then adds or removes 100 px of height, which shows or hides the
            // list view; the button text switches between E and S to mark the state.
            Active(e);
            if (!m_blExpanded)
            {
                Height += 100;
                m_blExpanded = true;
                ExpandButton.Text = "S";
            }
            else
            {
                Height -= 100;
                m_blExpanded = false;
                ExpandButton.Text = "E";
            }
        }

        // active the current control
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Active(e);
        }
        #region fresh items
        /// <summary>
        /// The function which fresh all the content
        /// </summary>
        public void updateItemControl()
        {
            // Rebuilds the list from scratch, one row per media item, starting with the ID and
            // name; each row's Tag holds the MediaItem itself.
            ItemLabel.Text = m_scheData.scheName;
            // add the data in to the listview
            this.listViewMediaFile.Items.Clear();
            foreach (MediaItem mi in m_scheData.contents)
            {
                ListViewItem item=listViewMediaFile.Items.Add(mi.ID.ToString());
                item.SubItems.Add(mi.strItemName);
                // A token item has no file path, so its type shows TOKEN and its date is empty.
                if (mi.MediaType == MediaItem.ContentType.Token)
                {
                    item.SubItems.Add("TOKEN");
                    item.SubItems.Add("");
                }
                else
                {
                    // If either file call throws, the row gets Error Reading File in place of the
                    // remaining values and the exception goes to the event log.
                    try
                    {
                        item.SubItems.Add(System.IO.Path.GetExtension(mi.strFilePath));
                        item.SubItems.Add(System.IO.File.GetLastWriteTime(mi.strFilePath).ToString());
                    }
                    catch (Exception e)
                    {
                        item.SubItems.Add("Error Reading File");
                        EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(e.Message,
                            EventLog.EventLogItem.LogType.Error, e.StackTrace, e.Source));
                    }
                }
                item.ImageIndex = 0;
                item.Tag = mi;
            }
            // Refreshing pictureBox1 repaints the timeline against the schedule as it now stands.
            Refresh();
            pictureBox1.Refresh();
        }

        private void ItemLabel_DoubleClick(object sender, EventArgs e)
        {
            // Like the other double-click handlers, the schedule is taken back and itemModified
            // raised only when the editor returns OK.
            GroupEditForm ge = new GroupEditForm(m_scheData);
            if (ge.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The schedule returned by the editor replaces m_scheData, so the list and the
                // timeline are rebuilt from it before listeners receive it.
                m_scheData = ge.getSchedule();
                updateItemControl();
                // invoke the event
                ItemModifiedEventHandler modified = itemModified;
                if (modified != null) modified(this, m_scheData);
            }
        }
        #endregion fresh items

        private void ItemControl_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Double-clicking the timeline strip opens the same schedule editor.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            GroupEditForm ge = new GroupEditForm(m_scheData);
            if (ge.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_scheData = ge.getSchedule();
                updateItemControl();
                // invoke the event
                ItemModifiedEventHandler modified = itemModified;
                if (modified != null) modified(this, m_scheData);
            }
        }

        /// <summary>
        /// A double click on the control's own background does the same.
        /// </summary>
        private void ItemControl_DoubleClick(object sender, EventArgs e)
        {
            GroupEditForm ge = new GroupEditForm(m_scheData);
            if (ge.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_scheData = ge.getSchedule();
                updateItemControl();
                // invoke the event
                ItemModifiedEventHandler modified = itemModified;
                if (modified != null) modified(this, m_scheData);
            }
        }

        private void ItemControl_Load_1(object sender, EventArgs e)
        {

        }
    }
}
