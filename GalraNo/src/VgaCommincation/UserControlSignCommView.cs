/*
 * A WinForms control that keeps the list of sign controllers and groups in a tree, edits the
 * selected controller's details, and sends commands to the sign through modal FormCommand dialogs.
 * Selecting a tree node sets CurrSelectedNode and MainForm.CurrControllerInfo. The edit boxes'
 * change handlers then write straight into that node's Info. Every command handler reads the
 * target IP and port from MainForm.CurrControllerInfo, so a controller must be selected first.
 * Tree changes reach the file by copying the root nodes into ControllerManager.ControllerNodeList
 * and calling SaveControllerList. The arrays brLevel, brThreshold and brSchedule hold the
 * brightness tables that the grid shows and edits and that the Set buttons send.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using GalraNo.Password;
using GalraNo.EventLog;

namespace GalraNo.VgaCommincation
{
    public partial class UserControlSignCommView : UserControl
    {
        /// <summary>
        /// Ten brightness levels on a 0-255 scale, one per threshold step; the grid shows each as a
        /// whole percent (level * 100 / 255).
        /// </summary>
        byte []brLevel=new byte[10];
        /// <summary>
        /// Ten dim-value thresholds paired index by index with brLevel; row 0 of the two-row grid
        /// edits them directly.
        /// </summary>
        ushort[]  brThreshold=new ushort[10];
        /// <summary>
        /// Twelve brightness levels on a 0-255 scale, one per two-hour slot, so index i covers the
        /// hours 2i to 2i+1 (index 5 is 10:00-11:59).
        /// </summary>
        byte[] brSchedule = new byte[12];

        /// <summary>
        /// Holds the loaded node list and reads and writes the controller file; every save path
        /// here replaces its ControllerNodeList before saving.
        /// </summary>
        public ControllerListManager ControllerManager = new ControllerListManager();

        public UserControlSignCommView()
        {
            // Controls must exist before the arrays and tree are filled, since the tree selection
            // handler writes into them.
            InitializeComponent();
            // The arrays get defaults before any grid is built from them; a later Get or a grid
            // edit overwrites them.
            InitBrSettings();
            // Done last, because restoring the selection runs the selection handler, which fills
            // the edit boxes.
            ReloadControllerList();
        }

        /// <summary>
        /// Read the controller list from file and configure the control list
        /// </summary>
        public void ReloadControllerList()
        {
            // Cleared first so that loading does not add a second copy of every node. The
            // selection is dropped first, so clearing selects no other sign on the way.
            advTreeCtrlList.SelectedNode = null;
            advTreeCtrlList.Nodes.Clear();
            // The manager rebuilds its ControllerNodeList from file, and that list is what the
            // tree shows.
            ControllerManager.LoadControllerListDetail();
            advTreeCtrlList.Nodes.AddRange(ControllerManager.ControllerNodeList.ToArray());

            // Select last select node
            if (MainForm.CurrControllerInfo != null)
                advTreeCtrlList.SelectedNode = (Node)ControllerManager.FindNodeByControllerInfo(MainForm.CurrControllerInfo);
        }

        /// <summary>
        /// Initialize the brightness settings with default settings
        /// </summary>
        public void InitBrSettings()
        {
            // Defaults pair rising thresholds with rising levels; for example level 76 shows as 76
            // * 100 / 255 = 29 percent and 255 as 100 percent.
            brLevel[0] = 76; brThreshold[0] = 0;
            brLevel[1] = 89; brThreshold[1] = 256;
            brLevel[2] = 102; brThreshold[2] = 512;
            brLevel[3] = 115; brThreshold[3] = 768;
            brLevel[4] = 128; brThreshold[4] = 1024;
            brLevel[5] = 153; brThreshold[5] = 1280;
            brLevel[6] = 178; brThreshold[6] = 2048;
            brLevel[7] = 204; brThreshold[7] = 4096;
            brLevel[8] = 230; brThreshold[8] = 8192;
            brLevel[9] = 255; brThreshold[9] = 10240;

            // One value per two-hour column that initScheduleBrSettings builds, in the same order.
            brSchedule[0] = 51;
            brSchedule[1] = 51;
            brSchedule[2] = 76;
            brSchedule[3] = 127;
            brSchedule[4] = 178;
            brSchedule[5] = 255;
            brSchedule[6] = 255;
            brSchedule[7] = 229;
            brSchedule[8] = 204;
            brSchedule[9] = 102;
            brSchedule[10] = 76;
            brSchedule[11] = 51;
        }

        private void tabControlPanel1_Click(object sender, EventArgs e)
        {

        }

        private void buttonXSignInfoRefresh_Click(object sender, EventArgs e)
        {
            // FormCommand is built with the current controller's address; the request is set up
            // before ShowDialog, and the reply is read only after the dialog closes.
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.SendReceiveSignInfo();
            formCommand.ShowDialog();
            // A null VgaInfo means no reply, and the grid keeps its old rows.
            if (formCommand.VgaInfo != null)
            {
                // The stored controller info is updated from the reply before the grid is redrawn
                // from that same reply.
                MainForm.CurrControllerInfo.UpdateSignInfo(formCommand.VgaInfo);

                // The grid is rebuilt from scratch on each reply, so rows never pile up across
                // refreshes.
                dataGridView1.Rows.Clear();

                int index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Version";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SoftSigninfo.versionMajor + "." + formCommand.VgaInfo.SoftSigninfo.versionMinor + "." + formCommand.VgaInfo.SoftSigninfo.versionRelease + "." + formCommand.VgaInfo.SoftSigninfo.versionBuild;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Software Pos(X x Y)";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SoftSigninfo.sign_pos_x + "x" + formCommand.VgaInfo.SoftSigninfo.sign_pos_y;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Software Size(W x H)";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SoftSigninfo.sign_width + "x" + formCommand.VgaInfo.SoftSigninfo.sign_height;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Brightness Control:";
                // Only the two codes checked here get a name; any other value shows as Unknown.
                if (formCommand.VgaInfo.SoftSigninfo.sin_br_ctrl == 241)
                    dataGridView1.Rows[index].Cells[1].Value = "Hardware";
                else if (formCommand.VgaInfo.SoftSigninfo.sin_br_ctrl == 242)
                    dataGridView1.Rows[index].Cells[1].Value = "Software";
                else
                    dataGridView1.Rows[index].Cells[1].Value = "Unknown";

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Brightness:";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SoftSigninfo.sign_brightness + "%";

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Serial Number:";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.AddSignInfo.serial_num;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Board Type:";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.AddSignInfo.board_type;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Firmware Version:";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SignInfo.ver_hi + "." + formCommand.VgaInfo.SignInfo.ver_lo;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Brightness Mode:";
                // Only the code checked here reads as Auto; every other value shows as Manual.
                if (formCommand.VgaInfo.SignInfo.br_mode == 170)
                    dataGridView1.Rows[index].Cells[1].Value = "Auto";
                else
                    dataGridView1.Rows[index].Cells[1].Value = "Manual";

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Dim Reading:";
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SignInfo.dim_sersor;

                index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].Value = "Temperature:";
                // Integer and fraction parts are joined as text, e.g. 23 and 5 gives "23.5".
                dataGridView1.Rows[index].Cells[1].Value = formCommand.VgaInfo.SignInfo.tempC_int + "." + formCommand.VgaInfo.SignInfo.tempC_fraq;
            }
        }

        private void buttonXPlayInfoRefresh_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // Only the play file name is taken from the reply; no other field is shown.
            formCommand.SendReceivePlayInfo();
            formCommand.ShowDialog();
            if (formCommand.VgaInfo != null)
                labelX1.Text = formCommand.VgaInfo.CurrPlayFile;
        }

        private void buttonXSendSize_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sign position and size settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXSendPosSize_Click(object sender, EventArgs e)
        {
            // Needs a selected controller node, since the values are stored on it before anything
            // is sent.
            if (CurrSelectedNode == null)
                return;
            // Size is held in a Point, with X as width and Y as height, the same layout used
            // wherever this control reads or writes Info.Size.
            CurrSelectedNode.Info.Position = new Point((int)numericUpDownLeft.Value, (int)numericUpDownTop.Value);
            CurrSelectedNode.Info.Size = new Point((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value);
            // The file is written before the command goes out, so the stored values stay even if
            // the sign does not answer.
            ControllerManager.SaveControllerList();

            // MainForm.CurrControllerInfo is the same Info that the selection handler took from
            // CurrSelectedNode, so the values are sent to the sign just stored.
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);

            formCommand.SendSignPosAndSize(
                new Point((int)numericUpDownLeft.Value, (int)numericUpDownTop.Value),
                new Point((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value));
            formCommand.ShowDialog();
        }

        private void buttonXDeleteFilesNotInSche_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // Nothing is read back; the dialog only carries out the exchange and reports on it.
            formCommand.SendDeleteFilesNotInSchedule();
            formCommand.ShowDialog();
        }

        /// <summary>
        /// Reboot the sign
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXRebootSign_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.SendSignReboot();
            formCommand.ShowDialog();
        }

        /// <summary>
        /// Set the sign datetime 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXSetSignDateTime_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // The local time zone is passed with the command, so the sign takes the PC's local
            // time.
            formCommand.SendDateTime(TimeZoneInfo.Local);
            formCommand.ShowDialog();
        }

        private void tabControlPanel3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps the brightness combo's position to the value sent: positions 0 to 10 give 0 to 100
        /// in steps of ten, e.g. position 7 gives 70.
        /// </summary>
        private int comboSelectionLookUpTable()
        {
            int grade=0;

            switch (comboBoxExBr.SelectedIndex)
            {
                case 0: grade = 0;
                    break;
                case 1: grade = 10;
                    break;
                case 2: grade = 20;
                    break;
                case 3: grade = 30;
                    break;
                case 4: grade = 40;
                    break;
                case 5: grade = 50;
                    break;
                case 6: grade = 60;
                    break;
                case 7: grade = 70;
                    break;
                case 8: grade = 80;
                    break;
                case 9: grade = 90;
                    break;
                case 10: grade = 100;
                    break;
                // Position 11 is the Auto item and 12 the Schedule item; these two send -1 and -2
                // in place of a percent.
                case 11: grade = -1;
                    break;
                case 12: grade = -2;
                    break;
               }
 
            // With nothing selected (index -1) no case matches and 0 is returned.
            return grade;
        }

        private void buttonXBrSend_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Add a new controller
        /// </summary>
        public void AddNewSign()
        {
            // The manager creates the new controller's info, and the detail node wraps it for
            // display at the tree's root.
            ControllerInfo ctrlInfo = ControllerManager.GenerateNewController();
            ControllerNodeDetail detailNode = new ControllerNodeDetail(ctrlInfo);
            advTreeCtrlList.Nodes.Add(detailNode);

            List<Node> nodeList = new List<Node>();

            // Only root nodes are copied; controllers inside groups travel with their group node.
            foreach (Node updateNode in advTreeCtrlList.Nodes)
            {
                nodeList.Add(updateNode);
            }

            // Update with new node and save to file
            ControllerManager.ControllerNodeList = nodeList;
            // Writes the file right away, unlike the New Sign button, which only adds the node.
            saveControllerList();
        }

        /// <summary>
        /// Save controller list to file by following the current structure
        /// </summary>
        public void saveControllerList()
        {
            // The manager's list is replaced from the tree's root nodes, so the file follows the
            // order and grouping the tree shows.
            List<Node> nodeList = new List<Node>();

            foreach (Node updateNode in advTreeCtrlList.Nodes)
            {
                nodeList.Add(updateNode);
            }

            ControllerManager.ControllerNodeList = nodeList; 
            ControllerManager.SaveControllerList();
        }

        /// <summary>
        /// Delete current controller from list, update file
        /// </summary>
        public void DeleteSign()
        {
            // Only controller nodes are removed here; a selected group is left to DeleteGroup.
            if (advTreeCtrlList.SelectedNode != null && advTreeCtrlList.SelectedNode is ControllerNode)
            {
                // The reference is kept because the node is disposed after it leaves the tree.
                Node deleteNode = advTreeCtrlList.SelectedNode;

                try
                {
                    // The controller's schedule file is removed first; a failure is logged and the
                    // node is still removed.
                    System.IO.File.Delete(((ControllerNode)deleteNode).Info.SchedulePath);
                }
                catch (Exception ex)
                {
                    EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                }
                
                advTreeCtrlList.SelectedNode.Remove();
                deleteNode.Dispose();
                // The file is saved after removal, so the deleted sign is gone from the saved
                // list.
                saveControllerList();
            }
        }

        /// <summary>
        /// Add a new group to controller list
        /// </summary>
        public void AddGroup()
        {


            FormAddControllerGroup frm = new FormAddControllerGroup();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The group takes the name typed in the dialog, is made selectable and is
                    // added at the root.
                    GroupNode newGroupNode = new GroupNode(frm.GroupName);
                    newGroupNode.Selectable = true;

                    advTreeCtrlList.Nodes.Add(newGroupNode);
                    // Saved right away; a cancelled dialog adds and saves nothing.
                    saveControllerList();
                }
            
        }

        /// <summary>
        /// Delete current group from list, update file. Controllers under the group will be removed as well.
        /// </summary>
        public void DeleteGroup()
        {
            // Only group nodes are removed here; a selected controller is left to DeleteSign.
            if (advTreeCtrlList.SelectedNode != null && advTreeCtrlList.SelectedNode is GroupNode)
            {
                Node deleteNode = advTreeCtrlList.SelectedNode;
                advTreeCtrlList.SelectedNode.Remove();
                deleteNode.Dispose();
                saveControllerList();
            }
        }

        /// <summary>
        /// Add a new sign to the root of the controller list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXNewController_Click(object sender, EventArgs e)
        {
            // Adds the node at the root without writing the file; it is stored the next time the
            // list is saved.
            ControllerInfo ctrlInfo = ControllerManager.GenerateNewController();
            ControllerNodeDetail detailNode = new ControllerNodeDetail(ctrlInfo);
            advTreeCtrlList.Nodes.Add(detailNode);
        }

        /// <summary>
        /// Deletecurrent sign from controller list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXDeleteController_Click(object sender, EventArgs e)
        {
            // Removes the node from the tree only; the file is unchanged until the next save, and
            // no schedule file is deleted.
            if (advTreeCtrlList.SelectedNode != null && advTreeCtrlList.SelectedNode is ControllerNode)
            {
                Node deleteNode = advTreeCtrlList.SelectedNode;
                advTreeCtrlList.SelectedNode.Remove();
                deleteNode.Dispose();
            }
        }

        /// <summary>
        /// Refresh the sign position and size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXRefresh_Click(object sender, EventArgs e)
        {
           FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.SendReceiveSignInfo();
            formCommand.ShowDialog();
            // A reply with zero width or height is ignored, so a blank size never overwrites the
            // stored one.
            if (formCommand.VgaInfo != null && formCommand.VgaInfo.SoftSigninfo.sign_width != 0 && formCommand.VgaInfo.SoftSigninfo.sign_height != 0)
            {
                MainForm.CurrControllerInfo.UpdateSignInfo(formCommand.VgaInfo);
                // The position and size are stored on the current controller's info and shown in
                // the read-only boxes.
                MainForm.CurrControllerInfo.Position = new Point(formCommand.VgaInfo.SoftSigninfo.sign_pos_x, formCommand.VgaInfo.SoftSigninfo.sign_pos_y);
                MainForm.CurrControllerInfo.Size = new Point(formCommand.VgaInfo.SoftSigninfo.sign_width, formCommand.VgaInfo.SoftSigninfo.sign_height);

                // Each box accepts 0 to 4096, as set in the designer.
                numericUpDownLeft.Value = (decimal)formCommand.VgaInfo.SoftSigninfo.sign_pos_x;
                numericUpDownTop.Value = (decimal)formCommand.VgaInfo.SoftSigninfo.sign_pos_y;
                numericUpDownWidth.Value = (decimal)formCommand.VgaInfo.SoftSigninfo.sign_width;
                numericUpDownHeight.Value = (decimal)formCommand.VgaInfo.SoftSigninfo.sign_height;

                // CurrSelectedNode.Info is normally the same object as
                // MainForm.CurrControllerInfo, so the boxes' values are stored again and then
                // saved to file.
                CurrSelectedNode.Info.Position = new Point((int)numericUpDownLeft.Value,(int)numericUpDownTop.Value);
                CurrSelectedNode.Info.Size = new Point((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value);
                saveControllerList();
            }
        }

        private void buttonXBrModeSw_Click(object sender, EventArgs e)
        {
            // The two mode buttons act as a pair with exactly one checked; buttonXBRSet_Click
            // reads which one.
            buttonXBrModeSw.Checked = true;
            buttonXBrModeHw.Checked = false;
        }

        private void buttonXBrModeHw_Click(object sender, EventArgs e)
        {
            buttonXBrModeSw.Checked = false;
            buttonXBrModeHw.Checked = true;
        }

        /// <summary>
        /// The grid's row count tells which table it holds: one row is the twelve-slot schedule,
        /// two rows are the auto table of thresholds and levels.
        /// </summary>
        private void dataGridViewXBrTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 as an index and are skipped.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (dataGridViewXBrTable.Rows.Count == 1)
                {
                    int val;

                    // Text that is not a whole number puts back the stored percent in the else
                    // branch.
                    if (int.TryParse(dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out val))
                    {
                        if (val > 100)
                        {
                            // A value above 100 is rejected by writing back the stored percent.
                            dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = brSchedule[e.ColumnIndex]*100/255;
                        }
                        else if (val != brSchedule[e.ColumnIndex] * 100 / 255)
                        {
                            // Only a percent other than the stored level's own changes the level:
                            // the cells written from the levels leave them as they are.
                            brSchedule[e.ColumnIndex] = (byte)((val * 255) / 100);
                        }
                    }
                    else
                    {
                        // Setting the cell raises this event again; the written-back percent
                        // equals the stored one, so that second pass changes nothing.
                        dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = brSchedule[e.ColumnIndex] * 100 / 255;
                    }
                }
                else if (dataGridViewXBrTable.Rows.Count == 2)
                {
                    ushort val;

                    // A negative number or one above 65535 fails the parse and restores the stored
                    // value below.
                    if (ushort.TryParse(dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(),out val))
                    {
                        // Row 0 holds raw thresholds and is stored as typed, with no range check
                        // beyond ushort.
                        if (e.RowIndex == 0)
                            brThreshold[e.ColumnIndex] = val;
                        else if(e.RowIndex==1)
                        {
                            // Row 1 follows the same percent rules as the schedule row, against
                            // brLevel.
                            if (val > 100)
                                dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = brLevel[e.ColumnIndex] * 100 / 255;
                            else if (val != brLevel[e.ColumnIndex] * 100 / 255)
                                brLevel[e.ColumnIndex] = (byte)((val * 255) / 100);
                        }
                    }
                    else
                    {
                        // Restores the cell from the array that matches its row.
                        if (e.RowIndex == 0)
                            dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = brThreshold[e.ColumnIndex];
                        else if (e.RowIndex == 1)
                            dataGridViewXBrTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = brLevel[e.ColumnIndex] * 100 / 255;
                    }
                }
            }
        }

        private void buttonXBrTableSet_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // Sends both ten-entry arrays as they stand, including any grid edits and defaults.
            formCommand.SendDimmerThresholdTableCommand(brThreshold,brLevel);
            formCommand.ShowDialog();
            // The reply is not used here; the arrays stay as sent.
            if (formCommand.VgaInfo != null)
            {
            }
        }

        private void initScheduleBrSettings()
        {
            // Clearing the columns also drops all rows, so the grid is rebuilt in full for the
            // schedule layout.
            dataGridViewXBrTable.Columns.Clear();
            dataGridViewXBrTable.Columns.Add("Time1", "0:00 - 1:59");
            dataGridViewXBrTable.Columns.Add("Time2", "2:00 - 3:59");
            dataGridViewXBrTable.Columns.Add("Time3", "4:00 - 5:59");
            dataGridViewXBrTable.Columns.Add("Time4", "6:00 - 7:59");
            dataGridViewXBrTable.Columns.Add("Time5", "8:00 - 9:59");
            dataGridViewXBrTable.Columns.Add("Time6", "10:00 - 11:59");
            dataGridViewXBrTable.Columns.Add("Time7", "12:00 - 13:59");
            dataGridViewXBrTable.Columns.Add("Time8", "14:00 - 15:59");
            dataGridViewXBrTable.Columns.Add("Time9", "16:00 - 17:59");
            dataGridViewXBrTable.Columns.Add("Time10", "18:00 - 19:59");
            dataGridViewXBrTable.Columns.Add("Time11", "20:00 - 21:59");
            dataGridViewXBrTable.Columns.Add("Time12", "22:00 - 23:59");

            foreach (DataGridViewColumn col in dataGridViewXBrTable.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dataGridViewXBrTable.Rows.Clear();
            dataGridViewXBrTable.RowHeadersWidth = 100;
            dataGridViewXBrTable.Rows.Add();
            dataGridViewXBrTable.Rows[0].HeaderCell.Value = "Brightness";
            // Each cell is a truncated percent, e.g. brSchedule value 127 shows as 12700 / 255 =
            // 49.
            for (int i = 0; i < 12; i++)
            {
                // Each set raises CellValueChanged with one row present; the value equals the
                // stored percent, so brSchedule is left unchanged.
                dataGridViewXBrTable.Rows[0].Cells[i].Value = brSchedule[i] * 100 / 255;
            }
        }

        private void updateAutoBrSettings()
        {
            // Rebuilt in full with ten columns, one per threshold and level pair.
            dataGridViewXBrTable.Columns.Clear();
            dataGridViewXBrTable.Columns.Add("Col1", "1");
            dataGridViewXBrTable.Columns.Add("Col2", "2");
            dataGridViewXBrTable.Columns.Add("Col3", "3");
            dataGridViewXBrTable.Columns.Add("Col4", "4");
            dataGridViewXBrTable.Columns.Add("Col5", "5");
            dataGridViewXBrTable.Columns.Add("Col6", "6");
            dataGridViewXBrTable.Columns.Add("Col7", "7");
            dataGridViewXBrTable.Columns.Add("Col8", "8");
            dataGridViewXBrTable.Columns.Add("Col9", "9");
            dataGridViewXBrTable.Columns.Add("Col10", "10");

            foreach (DataGridViewColumn col in dataGridViewXBrTable.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dataGridViewXBrTable.Rows.Clear();
            dataGridViewXBrTable.RowHeadersWidth = 100;
            // Both rows are added before filling, so the change handler already sees two rows
            // while the cells are set.
            dataGridViewXBrTable.Rows.Add();
            dataGridViewXBrTable.Rows[0].HeaderCell.Value = "Dim Value";
            dataGridViewXBrTable.Rows.Add();
            dataGridViewXBrTable.Rows[1].HeaderCell.Value = "Brightness(%)";
            for (int i = 0; i < 10; i++)
            {
                // Writing the threshold back through the handler stores the same number, and the
                // percent row matches the stored level, so the arrays do not change.
                dataGridViewXBrTable.Rows[0].Cells[i].Value = brThreshold[i];
                dataGridViewXBrTable.Rows[1].Cells[i].Value = brLevel[i] * 100 / 255;
            }
            
        }

        private void comboBoxExBr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The table buttons are hidden first and shown again only for Auto, so other choices
            // never leave them visible.
            buttonXBrTableGet.Visible = false;
            buttonXBrTableSet.Visible = false;
            buttonXDefault.Visible = false;

            // Index 11 is the Auto item, which edits the threshold table.
            if (comboBoxExBr.SelectedIndex == 11)
            {
                buttonXBrTableGet.Visible = true;
                buttonXBrTableSet.Visible = true;
                buttonXDefault.Visible = true;
                updateAutoBrSettings();
            }
            else if (comboBoxExBr.SelectedIndex == 12)
                initScheduleBrSettings();
        }

        private void buttonXApplyCommSetting_Click(object sender, EventArgs e)
        {

        }

        private void textBoxXName_TextChanged(object sender, EventArgs e)
        {
            // Edits go straight into the selected node and its Info; they reach the file only on a
            // later save.
            if (CurrSelectedNode != null)
            {
                CurrSelectedNode.Name = textBoxXName.Text;
                CurrSelectedNode.Text = textBoxXName.Text;
                CurrSelectedNode.Info.Name = textBoxXName.Text;
            }
        }

        /// <summary>
        /// Communication with sign, get brightness table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXBrTableGet_Click(object sender, EventArgs e)
        {
            // The brightness table is read from the same sign-info reply as the General Info tab.
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.SendReceiveSignInfo();
            formCommand.ShowDialog();
            if (formCommand.VgaInfo != null)
            {
                MainForm.CurrControllerInfo.UpdateSignInfo(formCommand.VgaInfo);
                
                // Exactly ten entries are copied into each array, then the grid is redrawn from
                // them.
                for (int i = 0; i < 10; i++)
                {
                    brThreshold[i] = formCommand.VgaInfo.Threshold[i];
                    brLevel[i] = formCommand.VgaInfo.BrLevel[i];
                }
                updateAutoBrSettings();
            }
        }

        private void buttonXUpdateTable_Click(object sender, EventArgs e)
        {
            
        }

        private void advTree2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires for any change of selection, including clearing it in ReloadControllerList.
            if (advTreeCtrlList.SelectedNode == null)
            {
                // The tabs act on the selected sign, so they stay disabled while none is selected.
                CurrSelectedNode = null;
                tabControl1.Enabled = false;
            }
            else if (advTreeCtrlList.SelectedNode is GroupNode)
            {
                // A group keeps CurrSelectedNode as the last controller, but the tabs are disabled
                // so its boxes cannot be edited.
                tabControl1.Enabled = false;
            }
            else
            {
                tabControl1.Enabled = true;
                if(CurrSelectedNode!=null)
                    CurrSelectedNode.Style = new ElementStyle(Color.Black, Color.White);
                // Assigned before the boxes are filled: filling them raises their change handlers,
                // which write into CurrSelectedNode, so they must hit the new node with its own
                // values.
                CurrSelectedNode = (ControllerNode)advTreeCtrlList.SelectedNode;
                CurrSelectedNode.Style = new ElementStyle(Color.White, Color.DarkBlue);
                textBoxXName.Text = CurrSelectedNode.Info.Name;

                userControlConnectionMode1.IPAddr = CurrSelectedNode.Info.IPAddr;
                userControlConnectionMode1.Port = CurrSelectedNode.Info.Port;
                userControlConnectionMode1.FTPServer = CurrSelectedNode.Info.FTPServer;
                userControlConnectionMode1.FTPUsername = CurrSelectedNode.Info.FTPUsername;
                userControlConnectionMode1.FTPPassword = CurrSelectedNode.Info.FTPPassword;
                userControlConnectionMode1.FTPSignName = CurrSelectedNode.Info.FTPSignName;
                userControlConnectionMode1.FTPTargetDir = CurrSelectedNode.Info.FTPTargetDir;

                // Position and size come from Info; X and Y of Size are width and height.
                numericUpDownLeft.Value = CurrSelectedNode.Info.Position.X;
                numericUpDownTop.Value = CurrSelectedNode.Info.Position.Y;
                numericUpDownWidth.Value = CurrSelectedNode.Info.Size.X;
                numericUpDownHeight.Value = CurrSelectedNode.Info.Size.Y;

                textBoxXAddr.Text = CurrSelectedNode.Info.Address;
                textBoxXDescription.Text = CurrSelectedNode.Info.Description;
                maskedTextBoxAdvPhoneNum.Text=CurrSelectedNode.Info.PhoneNum;
                textBoxXPhoneExt.Text=CurrSelectedNode.Info.PhoneExt;

                // A controller inside a group shows that group's name; one at the root shows a
                // blank group.
                if (CurrSelectedNode.Parent != null)
                {
                    comboBoxExGroup.Text = CurrSelectedNode.Parent.Text;
                }
                else
                {
                    comboBoxExGroup.Text = "";
                }
                
                // Set last, so the command buttons target this controller from now on.
                MainForm.CurrControllerInfo = CurrSelectedNode.Info;
            }
        }

        private void buttonXDeleteGroup_Click(object sender, EventArgs e)
        {
            // Removes the group and the controllers under it from the tree only; the file is
            // unchanged until the next save.
            if (advTreeCtrlList.SelectedNode != null && advTreeCtrlList.SelectedNode is GroupNode)
            {
                Node deleteNode = advTreeCtrlList.SelectedNode;
                advTreeCtrlList.SelectedNode.Remove();
                deleteNode.Dispose();
            }
        }

        private void buttonXNewGroup_Click(object sender, EventArgs e)
        {
            FormAddControllerGroup frm = new FormAddControllerGroup();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Unlike AddGroup, the node is not marked selectable here and the file is not
                // saved.
                GroupNode newGroupNode = new GroupNode(frm.GroupName);
                advTreeCtrlList.Nodes.Add(newGroupNode);
            }
        }

        private void textBoxXAddr_TextChanged(object sender, EventArgs e)
        {
            if (CurrSelectedNode != null)
            {
                CurrSelectedNode.Info.Address = textBoxXAddr.Text;
                // Cell 2 is the Address column of the tree.
                CurrSelectedNode.Cells[2].Text = textBoxXAddr.Text;
            }
        }

        private void maskedTextBoxAdvPhoneNum_TextChanged(object sender, EventArgs e)
        {
            if (CurrSelectedNode != null)
            {
                // The phone column shows the extension only when the stored one has exactly three
                // characters, e.g. "(123) 456-7890" and "042" give "(123) 456-7890x042".
                CurrSelectedNode.Info.PhoneNum = maskedTextBoxAdvPhoneNum.Text;
                if(CurrSelectedNode.Info.PhoneExt.Length!=3)
                    CurrSelectedNode.Cells[3].Text = maskedTextBoxAdvPhoneNum.Text;
                else
                    CurrSelectedNode.Cells[3].Text = maskedTextBoxAdvPhoneNum.Text+"x"+CurrSelectedNode.Info.PhoneExt;
            }
        }

        private void textBoxXPhoneExt_TextChanged(object sender, EventArgs e)
        {
            // Counts the position of the character being checked, so the first non-digit can be
            // removed by index.
            int val=0;

            foreach (char i in textBoxXPhoneExt.Text)
            {
                if (i < '0' || i > '9')
                {
                    // Setting Text raises this event again, so each pass removes one non-digit
                    // until only digits remain; "4a2" becomes "42".
                    textBoxXPhoneExt.Text = textBoxXPhoneExt.Text.Remove(val,1);
                    return;
                }
                val++;
            }

            // Only a full three-digit extension is stored; a shorter one leaves the stored
            // extension as it was.
            if (textBoxXPhoneExt.Text.Length == 3)
            {
                if (CurrSelectedNode != null)
                {
                    CurrSelectedNode.Info.PhoneExt = textBoxXPhoneExt.Text;
                    // Cell 3 is the Phone column and shows number and extension joined by "x".
                    CurrSelectedNode.Cells[3].Text = maskedTextBoxAdvPhoneNum.Text + "x" + textBoxXPhoneExt.Text;
                }
            }
        }

        private void textBoxXDescription_TextChanged(object sender, EventArgs e)
        {
            if (CurrSelectedNode != null)
            {
                // Stored on Info only; no tree column shows the description.
                CurrSelectedNode.Info.Description = textBoxXDescription.Text;
            }
        }


        private void buttonXSaveSignList_Click(object sender, EventArgs e)
        {
            // Builds the root node list from the tree and saves it, as saveControllerList does.
            List<Node> nodeList = new List<Node>();

            foreach (Node updateNode in advTreeCtrlList.Nodes)
            {
                nodeList.Add(updateNode);
            }

            ControllerManager.ControllerNodeList = nodeList;
            ControllerManager.SaveControllerList();
        }

        private void buttonXLoadSignList_Click(object sender, EventArgs e)
        {
            // Replaces the tree with the nodes read from file, without first clearing the
            // selection.
            advTreeCtrlList.Nodes.Clear();
            ControllerManager.LoadControllerListDetail();
            advTreeCtrlList.Nodes.AddRange(ControllerManager.ControllerNodeList.ToArray());

            // Select last select node
            advTreeCtrlList.SelectedNode = (Node)ControllerManager.FindNodeByControllerInfo(MainForm.CurrControllerInfo);
        }

        private void buttonXSetPwd_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // Nothing is read back from the reply.
            formCommand.SendSignPassword();
            formCommand.ShowDialog();
        }

        private void buttonXUpdate_Click(object sender, EventArgs e)
        {

            // Disposed once closed, so its timer stops with it.
            using (FormSignUpdate formSignUpdate = new FormSignUpdate(MainForm.CurrControllerInfo.IPAddr,MainForm.CurrControllerInfo.Port))
                formSignUpdate.ShowDialog();
        }

        private void buttonXGetTemperature_Click(object sender, EventArgs e)
        {
            // The temperature and offset are shown only when the sign replies.
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.SendGetTemperature();
            formCommand.ShowDialog();
            if (formCommand.VgaInfo != null)
            {
                // The "#.#" format keeps one decimal, e.g. 23.46 shows as "23.5"; zero shows as an
                // empty string.
                labelXTemp.Text = formCommand.VgaInfo.TemperatureC.ToString("#.#");
                doubleInputTemoOffset.Value = formCommand.VgaInfo.TemperatureOffset;
            }
        }

        private void buttonXSetTemperatureOffset_Click(object sender, EventArgs e)
        {
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // The offset is sent as entered; the reply refreshes both the reading and the offset.
            formCommand.SendSetTemperatureOffset(doubleInputTemoOffset.Value);
            formCommand.ShowDialog();
            if (formCommand.VgaInfo != null)
            {
                labelXTemp.Text = formCommand.VgaInfo.TemperatureC.ToString("#.#");
                doubleInputTemoOffset.Value = formCommand.VgaInfo.TemperatureOffset;
            }
        }

        private void buttonXBRSet_Click(object sender, EventArgs e)
        {

            // All settings go in one command: the mode, the chosen percent or Auto and Schedule
            // code, and the twelve schedule levels.
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            // False is sent when Software mode is checked, true otherwise.
            if (buttonXBrModeSw.Checked)
                formCommand.SendManualBrightness(false, comboSelectionLookUpTable(), brSchedule);
            else
                formCommand.SendManualBrightness(true, comboSelectionLookUpTable(), brSchedule);
            
            formCommand.ShowDialog();
        }

        private void comboTreeGroup_PopupOpen(object sender, EventArgs e)
        {
            
        }

        private void comboBoxExGroup_DropDown(object sender, EventArgs e)
        {
            // Rebuilt on each drop-down, so groups added or removed since the last time show up.
            comboBoxExGroup.Items.Clear();

            // The blank first item stands for no group, i.e. the tree's root.
            comboBoxExGroup.Items.Add("");
            foreach (Node i in advTreeCtrlList.Nodes)
            {
                // Only root-level nodes are scanned, so only top-level groups are offered.
                if (i is GroupNode)
                {
                    comboBoxExGroup.Items.Add(i);
                }
            }
        }

        private void comboBoxExGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any group item moves the selected controller under that group; index 0 or no
            // selection moves the selected node to the root.
            if (comboBoxExGroup.SelectedIndex > 0)
            {
                GroupNode node = (GroupNode)comboBoxExGroup.SelectedItem;

                for (int i = 0; i < advTreeCtrlList.Nodes.Count; i++)
                {
                    // The chosen item is the group node itself, so the match is by reference
                    // against the root nodes.
                    if (advTreeCtrlList.Nodes[i] == node)
                    {
                        if (advTreeCtrlList.SelectedNode != null && advTreeCtrlList.SelectedNode is ControllerNode)
                        {
                            Node itemNode = advTreeCtrlList.SelectedNode;

                            // A controller already in that group is left in place.
                            if (itemNode.Parent != node)
                            {
                                if (itemNode.Parent != null)
                                {
                                    // The node is detached from its current parent or from the
                                    // root before being added to the group, so it is never in two
                                    // places.
                                    advTreeCtrlList.SelectedNode.Parent.Nodes.Remove(itemNode);
                                }
                                else
                                {
                                    advTreeCtrlList.Nodes.Remove(itemNode);
                                }
                                node.Nodes.Add(itemNode);

                                // Reselected, because moving the node can drop the selection.
                                advTreeCtrlList.SelectedNode = itemNode;
                            }
                        }
                    }
                }
            }
            else
            {
                if (advTreeCtrlList.SelectedNode != null)
                {
                    Node itemNode = advTreeCtrlList.SelectedNode;

                    if (itemNode.Parent != null)
                    {
                        advTreeCtrlList.SelectedNode.Parent.Nodes.Remove(itemNode);
                        // A node already at the root is not moved.
                        advTreeCtrlList.Nodes.Add(itemNode);
                    }

                    advTreeCtrlList.SelectedNode = itemNode;
                }
            }
        }

        private void buttonXSaveSignSettings_Click(object sender, EventArgs e)
        {
            // The root nodes are gathered first; the connection settings below go into the node
            // Info objects these nodes hold.
            List<Node> cacheNodeList = new List<Node>();

            foreach (Node i in advTreeCtrlList.Nodes)
                cacheNodeList.Add(i);

            if (CurrSelectedNode != null)
            {
                // Connection settings are copied from the connection sub-control only on Save,
                // unlike the other boxes, which write on every change.
                CurrSelectedNode.Info.IPAddr = userControlConnectionMode1.IPAddr;
                CurrSelectedNode.Info.Port = userControlConnectionMode1.Port;
                CurrSelectedNode.Info.FTPServer = userControlConnectionMode1.FTPServer;
                CurrSelectedNode.Info.FTPUsername = userControlConnectionMode1.FTPUsername;
                CurrSelectedNode.Info.FTPPassword = userControlConnectionMode1.FTPPassword;
                CurrSelectedNode.Info.FTPSignName = userControlConnectionMode1.FTPSignName;
                CurrSelectedNode.Info.FTPTargetDir = userControlConnectionMode1.FTPTargetDir;
            }

            ControllerManager.ControllerNodeList = cacheNodeList;
            ControllerManager.SaveControllerList();
            // Schedules for all controllers are written along with the list.
            ControllerManager.SaveScheduleForAllControllers();

            // A detail node is refreshed with Update after the save.
            if (advTreeCtrlList.SelectedNode is ControllerNodeDetail)
            {
                ((ControllerNodeDetail)advTreeCtrlList.SelectedNode).Update();
            }
        }

        private void buttonXCancelSignSettings_Click(object sender, EventArgs e)
        {
            // Replaces the tree's nodes with those ControllerManager loads from file.
            ReloadControllerList();
        }

        private void buttonXSetSize_Click(object sender, EventArgs e)
        {
            if (MainForm.CurrControllerInfo != null)
            {
                // The size dialog opens with the current controller's stored position and size.
                FormSignSize formSignSize = new FormSignSize(MainForm.CurrControllerInfo.Position.X, MainForm.CurrControllerInfo.Position.Y,
                    MainForm.CurrControllerInfo.Size.X, MainForm.CurrControllerInfo.Size.Y);
                formSignSize.ShowDialog(this);
                // Values are taken back only when the dialog reports that a size was sent or
                // received, and then saved to file.
                if (formSignSize.SizeSentOrReceived)
                {
                    numericUpDownLeft.Value = (decimal)formSignSize.X;
                    numericUpDownTop.Value = (decimal)formSignSize.Y;
                    numericUpDownWidth.Value = (decimal)formSignSize.W;
                    numericUpDownHeight.Value = (decimal)formSignSize.H;

                    CurrSelectedNode.Info.Position = new Point((int)numericUpDownLeft.Value, (int)numericUpDownTop.Value);
                    CurrSelectedNode.Info.Size = new Point((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value);
                    saveControllerList();
                }
            }
            else
            {
                // With no current controller the dialog opens with the designer's default position
                // and size, and its result is not kept.
                FormSignSize formSignSize = new FormSignSize(0, 0, 96, 48);
                formSignSize.ShowDialog(this);
            }
        }

        private void buttonXDefault_Click(object sender, EventArgs e)
        {
            // Resets all three arrays to defaults and redraws the auto table; nothing is sent to
            // the sign.
            InitBrSettings();
            updateAutoBrSettings();
        }

        /// <summary>
        /// Start Network Assist to test the newwork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXNetworkTest_Click(object sender, EventArgs e)
        {
            // The tool path is relative, so it resolves against the process's working directory;
            // the arguments are the selected controller's IP and port, separated by a space.
            System.Diagnostics.Process.Start(@".\tools\NetworkAssistor.exe", CurrSelectedNode.Info.IPAddr + " " + CurrSelectedNode.Info.Port);
        }

        private void buttonXSignTempProtection_Click(object sender, EventArgs e)
        {
            FormDummyPassword formDummyPassword = new FormDummyPassword();
            formDummyPassword.PasswordCode = "PASSWORD_CODE_PLACEHOLDER";
            // The protection dialog opens only when the password dialog returns OK.
            if (formDummyPassword.ShowDialog() == DialogResult.OK)
            {
                FormSignTempProtection formSignTempProtection = new FormSignTempProtection(CurrSelectedNode.Info.IPAddr, CurrSelectedNode.Info.Port);
                formSignTempProtection.ShowDialog();
            }
        }

        private void userControlConnectionMode1_valChanged(object sender, EventArgs e)
        {
        }

    }
}
