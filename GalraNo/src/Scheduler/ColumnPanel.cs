/*
 * Shows a schedule collection as a vertical list of ItemControl rows, one row per schedule. Rows
 * get alternating white and light gray backgrounds, and the active row is highlighted in sky blue.
 * The panel keeps its child controls, subItemList and the collection's ListSchedule in the same
 * order, so one index names the same row in all three. When a row is edited, the matching schedule
 * is replaced and the controller's schedules are saved. Cell width and time mode are stored on the
 * panel and given to rows added later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalraNo.Scheduler
{
    class ColumnPanel: FlowLayoutPanel
    {
        private ScheduleCollection m_scheCollection;
        private List<ItemControl> subItemList;
       
        /// <summary>
        /// Values outside 0 to Count-1 are ignored. Otherwise the previous row gets its striped
        /// color back before the new row is highlighted. For example, moving from row 3 to row 0
        /// makes row 3 light gray again, since 3 is odd.
        /// </summary>
        public int HighLightedRow
        {
            get
            {
                return m_intHighLightedRow;
            }
            set
            {
                if (subItemList.Count > (int)value && value >= 0)
                {
                    if (m_intHighLightedRow >= 0 && m_intHighLightedRow < subItemList.Count)
                    {
                        if (m_intHighLightedRow % 2 == 0)
                            subItemList[m_intHighLightedRow].setBackColor(Color.White);
                        else
                            subItemList[m_intHighLightedRow].setBackColor(Color.LightGray);
                    }
                    m_intHighLightedRow = value;
                    subItemList[value].setBackColor(Color.LightSkyBlue);
                }
            }
        }
        /// <summary>
        /// -1 means no row is highlighted, which the setter's range check treats as nothing to
        /// restore.
        /// </summary>
        private int m_intHighLightedRow = -1;
        private int currRow = 0;
        public int rowCount = 0;
        private int rowWidth = 0;
        private int cellWidth = 40;
        private int timeMode = 0;
        public ColumnPanel()
        {
            rowWidth = Width;
            currRow = -1;
            rowCount = 0;
            subItemList = new List<ItemControl>();
        }

        /// <summary>
        /// Sender is cast to ItemControl, so only rows should raise this event; a sender that is
        /// not in the list leaves the highlight unchanged.
        /// </summary>
        private void onItemActivedEvent(object sender, EventArgs e)
        {
            int index = -1;
            if ((index = subItemList.IndexOf((ItemControl)sender)) >= 0)
            {
                HighLightedRow = index;
            }
        }

        /// <summary>
        /// The row's position among the panel's child controls picks which schedule to replace. The
        /// save runs even when that index is out of range.
        /// </summary>
        void onItemModifiedEvent(object sender, Schedule sche)
        {
            int index = Controls.IndexOf((ItemControl)sender);
            if (m_scheCollection.ListSchedule.Count > index && index >= 0)
                m_scheCollection.ListSchedule[index] = sche;
            SaveCurrSchedule();
        }

        public void SaveCurrSchedule()
        {
            MainForm.CurrControllerInfo.SaveSchedule();    
        }

        public void addRow()
        {
            // The new row's schedule goes into the collection too, so editing it is stored and
            // saved like the others.
            Schedule sche = new Schedule(0);
            sche.scheName = "New Schedule";
            m_scheCollection.ListSchedule.Add(sche);
            addRow(sche);
        }

        /// <summary>
        /// Keeps a reference to scheColl rather than a copy, so later edits and removals change the
        /// caller's collection.
        /// </summary>
        public void updateScheduleList(ScheduleCollection scheColl)
        {
            m_scheCollection = scheColl;
            Controls.Clear();
            subItemList.Clear();
            foreach (Schedule sche in scheColl.ListSchedule)
            {
                addRow(sche);
            }
            // Widths are set again after every row exists, using the panel's current width.
            setRowWidth(Width);
        }
        public void addRow(Schedule sche)
        {
            ItemControl item = new ItemControl(sche);
            item.itemActived += new ItemActivedEventHandler(onItemActivedEvent);
            item.itemModified += new ItemModifiedEventHandler(onItemModifiedEvent);
            item.CellWidth = cellWidth;
            item.TimeMode = timeMode;
            // Sized to the panel before it is added, so the panel's scroll area never takes the
            // row's designed width and each row keeps a line of its own.
            item.setWidth(Width);
            Controls.Add(item);
            // rowCount counts rows added so far and sets the stripe: the third row added sees
            // rowCount 2 and gets white.
            if (rowCount % 2 == 0)
                item.setBackColor(Color.White);
            else
                item.setBackColor(Color.LightGray);
            rowCount++;
            currRow = rowCount - 1;
            subItemList.Add(item);
        }

        public void removeRow(int rowNum)
        {
            // Removes from both lists and the schedules by the same index to keep them aligned;
            // rowNum must be valid in all three.
            Controls.RemoveAt(rowNum);
            subItemList.RemoveAt(rowNum);
            m_scheCollection.ListSchedule.RemoveAt(rowNum);
        }

        public Control getControlAtRow(int row)
        {
            return subItemList[row];
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }
        /// <summary>
        /// Each row takes the same date and is repainted at once.
        /// </summary>
        public void DrawTimeLine(DateTime date)
        {
            for (int i = 0; i < subItemList.Count; i++)
            {
                subItemList[i].DateView = date;
                subItemList[i].Refresh();
            }
        }
        public void DrawTimeLine(DateTime start, DateTime end)
        {
            for (int i = 0; i < subItemList.Count; i++)
            {
                subItemList[i].StartDate = start;
                subItemList[i].EndDate = end;
                subItemList[i].Refresh();
            }
        }
        internal void setRowWidth(int w)
        {
            for (int i = 0; i < subItemList.Count; i++)
            {
                subItemList[i].setWidth(w);
            }
        }
        /// <summary>
        /// Stored so rows added later by addRow get the same width as the rows updated here.
        /// </summary>
        public void setCellWidth(int w)
        {
            cellWidth = w;
            for (int i = 0; i < subItemList.Count; i++)
            {
                subItemList[i].CellWidth = w;
            }
        }

        /// <summary>
        /// Stored for later rows as well as pushed to the current ones.
        /// </summary>
        internal void setTimeMode(int mode)
        {
            timeMode = mode;
            for (int i = 0; i < subItemList.Count; i++)
            {
                subItemList[i].TimeMode = mode;
            }
        }
    }
}
