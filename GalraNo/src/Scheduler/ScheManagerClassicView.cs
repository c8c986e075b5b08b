/*
 * Shows a schedule collection as a table of rows, with the media of the selected schedule listed
 * in a second table below it. updateScheduleColleciton swaps in a collection and rebuilds the
 * rows, and each selection change refills the media table through RefreshSelectedSchedule. Rows
 * are matched to schedules purely by position: a selected row index is used directly as an index
 * into scheCollection.ListSchedule. So every change to that list's order or length must be
 * followed by updateListViewExSche. Editing with a timed double click, and moving rows with Up and
 * Down, write back to the list and then persist through SaveCurrSchedule.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GalraNo.Utilities;
using DevComponents.DotNetBar;
using GalraNo.EventLog;
using System.Timers;
using System.Data.SQLite;
using System.Xml.Serialization;

namespace GalraNo.Scheduler
{
    /// <summary>
    /// new version of the schedule editor, with a tabular presentation.
    /// </summary>
    public partial class ScheManagerClassicView : UserControl
    {
        /// <summary>
        /// store the current schedule collection
        /// </summary>
        public ScheduleCollection scheCollection = null;

        System.DateTime LastClickTime;  //used to detect a double click over listViewExSche

        public   void updateScheduleColleciton(ScheduleCollection newCollection)
        {
            // A null collection keeps the current one and its rows, but the media table is still
            // refreshed below.
            if (newCollection != null)
            {
                scheCollection = newCollection;
                updateListViewExSche();            
            }

            RefreshSelectedSchedule();
         }

        public ScheManagerClassicView()
        {
            InitializeComponent();
            // Gives the two-click timing in listViewExSche_MouseDown a starting point, so the
            // first mouse-down compares against construction time.
            LastClickTime = System.DateTime.Now;
        }

        /// <summary>
        /// Using Mo,Tu,We,Th,Fr,Sa,Su to present the days of week
        /// </summary>
        /// <param name="daysofweek"></param>
        /// <returns></returns>
        private string DaysOfWeekToString(byte daysofweek)
        {
            // Builds a fixed 14-character string with one two-letter slot per day, from bit 0
            // (Sunday) to bit 6 (Saturday); bit 7 is ignored. For example, 0x41 gives
            // "Su__________Sa", and 0x00 gives fourteen underscores.
            string tempString = "";
            if ((daysofweek & 0x01) > 0)
                tempString += "Su";
            else
                tempString += "__";
            if ((daysofweek & 0x02) > 0)
                tempString += "Mo";
            else
                tempString += "__";
            if ((daysofweek & 0x04) > 0)
                tempString += "Tu";
            else
                tempString += "__";
            if ((daysofweek & 0x08) > 0)
                tempString += "We";
            else
                tempString += "__";
            if ((daysofweek & 0x10) > 0)
                tempString += "Th";
            else
                tempString += "__";
            if ((daysofweek & 0x20) > 0)
                tempString += "Fr";
            else
                tempString += "__";
            if ((daysofweek & 0x40) > 0)
                tempString += "Sa";
            else
                tempString += "__";
            return tempString;
        }

        /// <summary>
        /// update the schedules list based on currentCollection
        /// </summary>
        private void updateListViewExSche()
        {
            // Needs scheCollection to be set. Rows are rebuilt in list order, so row index i
            // always refers to ListSchedule[i] until the list changes again.
            this.listViewExSche.Items.Clear();
            int numer = 1;
            foreach (Schedule sche in this.scheCollection.ListSchedule)
            {
                // The first column is a 1-based running number that matches the row's position,
                // not any identifier stored in the schedule.
                ListViewItem newItem = this.listViewExSche.Items.Add((numer++).ToString());
                newItem.SubItems.Add(sche.scheName);
                if (sche.Continuous)
                    newItem.SubItems.Add("Continuously");
                else
                    newItem.SubItems.Add("Periodically");
                newItem.SubItems.Add(DaysOfWeekToString(sche.DaysOfWeek));
                newItem.SubItems.Add(sche.startDateTime.ToShortDateString());
                newItem.SubItems.Add(sche.endDateTime.ToShortDateString());                
                newItem.SubItems.Add(sche.startDateTime.ToShortTimeString());
                newItem.SubItems.Add(sche.endDateTime.ToShortTimeString());
                newItem.ImageIndex = 0;
                // The row's Tag holds the Schedule object itself, alongside the index-based lookup
                // used elsewhere.
                newItem.Tag = sche;
            }
        }

        /// <summary>
        /// handle the size changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WeekScheEditControl_Resize(object sender, EventArgs e)
        {
            this.listViewExSche.ResetHeaderHandler();
        }

        private void listViewExSche_DoubleClick(object sender, EventArgs e)
        {

        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void splitContainer2_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void listViewExSche_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void listViewExSche_Enter(object sender, EventArgs e)
        {

        }

        private void listViewExSche_MouseDown(object sender, MouseEventArgs e)
        {
            // Treats a second mouse-down within 200 ms of the last recorded one as a double click
            // on the selected row. Otherwise the else branch only records the time, so the timer
            // is reset only by clicks that do not open the editor.
            if (System.DateTime.Now.Subtract(LastClickTime).TotalMilliseconds < 200 && this.listViewExSche.SelectedIndices.Count > 0)
            {
                GroupEditForm groupForm = new GroupEditForm(this.scheCollection.ListSchedule[this.listViewExSche.SelectedIndices[0]]);
                if (groupForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Stores the edited schedule at the same index, then rewrites columns 1 to 7
                    // in the same order and format that updateListViewExSche uses. The row number
                    // in column 0 is left as it is.
                    this.scheCollection.ListSchedule[this.listViewExSche.SelectedIndices[0]] = groupForm.m_sche;
                    this.listViewExSche.SelectedItems[0].SubItems[1].Text = groupForm.m_sche.scheName;
                    if (groupForm.m_sche.Continuous)
                        this.listViewExSche.SelectedItems[0].SubItems[2].Text = "Continuously";
                    else
                        this.listViewExSche.SelectedItems[0].SubItems[2].Text = "Periodically";
                    this.listViewExSche.SelectedItems[0].SubItems[3].Text = DaysOfWeekToString(groupForm.m_sche.DaysOfWeek);
                    this.listViewExSche.SelectedItems[0].SubItems[4].Text = groupForm.m_sche.startDateTime.ToShortDateString();
                    this.listViewExSche.SelectedItems[0].SubItems[5].Text = groupForm.m_sche.endDateTime.ToShortDateString();
                    this.listViewExSche.SelectedItems[0].SubItems[6].Text = groupForm.m_sche.startDateTime.ToShortTimeString();
                    this.listViewExSche.SelectedItems[0].SubItems[7].Text = groupForm.m_sche.endDateTime.ToShortTimeString();
                    // Saves first, then refreshes the media table, so the bottom list shows the
                    // edited schedule's contents.
                    SaveCurrSchedule();
                    RefreshSelectedSchedule();
                }
            }
            else
            {
                LastClickTime = System.DateTime.Now;
            }
        }
        

        public void SaveCurrSchedule()
        {
            MainForm.CurrControllerInfo.SaveSchedule();
        }

        /// <summary>
        /// refresh the currently selected schedule
        /// </summary>
        public void RefreshSelectedSchedule()
        {
            // The media table is always cleared first. With no rows or no selection it stays
            // empty.
            this.listViewExMediaList.Items.Clear();
            if (this.listViewExSche.Items.Count > 0 && (this.listViewExSche.SelectedIndices.Count > 0))
            {
                // Only the first selected row is shown, even when several are selected.
                foreach (MediaItem media in this.scheCollection.ListSchedule[this.listViewExSche.SelectedIndices[0]].contents)
                {
                    ListViewItem newItem = this.listViewExMediaList.Items.Add(media.strItemName);
                    // Token and GPC entries are not files, so they get placeholder type, date and
                    // size columns instead of a file lookup.
                    if (media.MediaType == MediaItem.ContentType.Token)
                    {
                        newItem.SubItems.Add("TOKEN");
                        newItem.SubItems.Add("--/--/----");
                        newItem.SubItems.Add("--");
                    }
                    else if (media.MediaType == MediaItem.ContentType.GPC)
                    {
                        newItem.SubItems.Add("GPC");
                        newItem.SubItems.Add("--/--/----");
                        newItem.SubItems.Add("--");
                    }
                    else
                    {//use try catch to avoid crash accessing file(file not exists)
                        try
                        {
                            FileInfo media_file = new FileInfo(media.strFilePath);
                            if (media_file.Exists)
                            {
                                // The type column is the upper-cased extension including its dot,
                                // for example ".MP4".
                                newItem.SubItems.Add(Path.GetExtension(media.strFilePath).ToUpper());

                                newItem.SubItems.Add(File.GetLastWriteTime(media.strFilePath).ToString());

                                //file size
                                double fileSize = (double)media_file.Length / 1024.0 / 1024.0;//MB
                                // Sizes above 1 MB are shown in MB, and anything else in KB. For
                                // example, 1,572,864 bytes gives "1.50MB", while exactly 1,048,576
                                // bytes is not above 1 and gives "1024.00KB".
                                if (fileSize > 1)
                                {
                                    newItem.SubItems.Add(fileSize.ToString("F2") + "MB");
                                }
                                else
                                {
                                    fileSize *= 1024;
                                    newItem.SubItems.Add(fileSize.ToString("F2") + "KB");
                                }
                            }
                            else
                            {
                                // A missing file gets only this one extra column, so the date and
                                // size columns stay blank for that row.
                                newItem.SubItems.Add("File Not Exist");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Access errors are logged and the row is kept with a message, so one
                            // unreadable file does not stop the rest of the list from filling.
                            EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                            newItem.SubItems.Add("Can not access file");
                        }
                    }
                    newItem.ImageIndex = 0;
                    newItem.Tag = media;
                }
            }
        }

        private void listViewExSche_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSelectedSchedule();
        }

        private void listViewExMediaList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Delete the currently selected schedule entry.
        /// </summary>
        internal void DeleteSelectedItem()
        {
            if (this.listViewExSche.SelectedIndices.Count > 0)
            {
                // Removes from the highest selected index downward, so each removal leaves the
                // lower indices still pointing at the right schedules. The rows are rebuilt
                // afterwards, which clears the selection.
                for (int i = this.listViewExSche.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    this.scheCollection.ListSchedule.RemoveAt(this.listViewExSche.SelectedIndices[i]);
                    
                }
                updateListViewExSche();
            }
        }

        /// <summary>
        /// get the currently selected schedule.
        /// </summary>
        /// <returns></returns>
        internal Schedule GetSelectedItem()
        {
            if (this.listViewExSche.SelectedIndices.Count > 0)
            {
                // Returns the schedule under the first selected row, or null when nothing is
                // selected.
                return this.scheCollection.ListSchedule[this.listViewExSche.SelectedIndices[0]];
            }
            return null;
        }

        private void buttonXScheDown_Click(object sender, EventArgs e)
        {
            if (this.listViewExSche.SelectedIndices.Count > 0)
            {
              
            }
        }

        private void buttonXUp_Click(object sender, EventArgs e)
        {
            if (this.listViewExSche.SelectedIndices.Count > 0)
            {
                int index = this.listViewExSche.SelectedIndices[0];
                // The first row cannot move up. Otherwise the schedule is taken out and reinserted
                // one place earlier, so index 2 becomes index 1 and the old index-1 schedule
                // shifts to 2.
                if (index > 0)
                {
                    Schedule tmpSchedule = this.scheCollection.ListSchedule[index];
                    this.scheCollection.ListSchedule.RemoveAt(index);
                    index--;
                    this.scheCollection.ListSchedule.Insert(index, tmpSchedule);
                    SaveCurrSchedule();
                    // Rebuilding drops the selection, so the RefreshSelectedSchedule call that
                    // follows only clears the media table. Reselecting the moved row afterwards
                    // raises SelectedIndexChanged, which refills the media table for that row.
                    updateListViewExSche();
                    RefreshSelectedSchedule();
                    this.listViewExSche.Items[index].Selected = true;
                }
            }
        }

        private void buttonXDown_Click(object sender, EventArgs e)
        {
            if (this.listViewExSche.SelectedIndices.Count > 0)
            {
                if (this.listViewExSche.SelectedIndices.Count > 0)
                {
                    int index = this.listViewExSche.SelectedIndices[0];
                    // The last row cannot move down. With three schedules, index 2 is left
                    // unchanged, while index 1 moves to 2.
                    if (index < this.scheCollection.ListSchedule.Count - 1)
                    {
                        Schedule tmpSchedule = this.scheCollection.ListSchedule[index];
                        this.scheCollection.ListSchedule.RemoveAt(index);
                        index++;
                        this.scheCollection.ListSchedule.Insert(index, tmpSchedule);
                        SaveCurrSchedule();
                        updateListViewExSche();
                        RefreshSelectedSchedule();
                        // Reselects the moved schedule at its new position, so repeated clicks
                        // keep moving the same schedule.
                        this.listViewExSche.Items[index].Selected = true;
                    }
                }
            }
        }
    }
}
