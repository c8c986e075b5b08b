/*
 * Builds the slot list and rectangle inputs from the schedule at construction, and rebuilds them
 * after every Add or Delete. Save copies the rectangle inputs back and writes the schedule file.
 * Each display button sends one command through the shared client, then waits on showAnswer for
 * its reply. The client opened here serves every command and the upload dialog until ReleaseSocket
 * closes it.
 */
using System;
using System.Windows.Forms;
using GalraNo.Remote;

namespace GalraNo.VideoOutput
{
    /// <summary>
    /// Edits the live-video layout schedule (daily time slots and the X/Y/W/H rectangle, kept in
    /// Settings\VideoSpliterSchedule.xml by VideoLayoutSchedule) and drives the display server
    /// through TClientControl: display rectangle, current layout, DVI output, layout refresh and
    /// file upload.
    /// </summary>
    public partial class UserControlLiveVideoSchedule : UserControl
    {
        VideoLayoutSchedule layoutSchedule;
        TClientControl client;

        public UserControlLiveVideoSchedule()
        {
            InitializeComponent();
            // Enum.GetNames lists names in value order, so the SelectedIndex later sent by Switch
            // Layout equals the enum value only while the values run 0, 1, 2 without gaps.
            comboBoxLayout.Items.AddRange(Enum.GetNames(typeof(VideoLayoutSchedule.BroadCastLayoutType)));
            comboBoxLayout.SelectedIndex = 0;
            layoutSchedule = new VideoLayoutSchedule();
            showSchedule();

            client = new TClientControl();
            // A failed Init only sets the status text; the buttons stay enabled and still go
            // through this client.
            if (!client.Init(GalraNoSettings.RemoteDisplayAddress, GalraNoSettings.RemoteDisplayPort, GalraNoSettings.RemoteDisplayListenPort))
                labelXStatus.Text = "Display connection could not be opened.";
        }

        /// <summary>
        /// Closes the UDP connection to the display server.
        /// </summary>
        public void ReleaseSocket()
        {
            client.Release();
        }

        private void showSchedule()
        {
            listViewSlots.Items.Clear();
            foreach (VideoLayoutItem item in layoutSchedule.schedule)
            {
                ListViewItem viewItem = listViewSlots.Items.Add(item.StartTime.ToString("HH:mm"));
                viewItem.SubItems.Add(item.EndTime.ToString("HH:mm"));
            }
            integerInputX.Value = layoutSchedule.X;
            integerInputY.Value = layoutSchedule.Y;
            integerInputW.Value = layoutSchedule.Width;
            integerInputH.Value = layoutSchedule.Height;
        }

        /// <summary>
        /// Shows the display server's answer to the last command, or its time-out.
        /// </summary>
        private void showAnswer()
        {
            // Polls every 20 ms on the UI thread, so the control does not repaint until the client
            // sets Responded or Failure; this loop has no time limit of its own.
            while (!client.Responded && !client.Failure)
                System.Threading.Thread.Sleep(20);
            labelXStatus.Text = client.AnswerMessage;
        }

        private void buttonXAdd_Click(object sender, EventArgs e)
        {
            // Only the time of day is compared, so a slot cannot cross midnight: 22:00 to 02:00
            // gives 22:00 >= 02:00 and is dropped without a message.
            VideoLayoutItem item = new VideoLayoutItem();
            item.StartTime = dateTimePickerStart.Value;
            item.EndTime = dateTimePickerEnd.Value;
            // A slot must start before it ends.
            if (item.StartTime.TimeOfDay >= item.EndTime.TimeOfDay) return;
            layoutSchedule.addSchedule(item);
            showSchedule();
        }

        private void buttonXDelete_Click(object sender, EventArgs e)
        {
            if (listViewSlots.SelectedIndices.Count > 0)
            {
                // The list index equals the schedule index because showSchedule rebuilds the list
                // in schedule order after each change.
                layoutSchedule.deleteSchduleByIndex(listViewSlots.SelectedIndices[0]);
                showSchedule();
            }
        }

        private void buttonXSave_Click(object sender, EventArgs e)
        {
            // The rectangle is stored only here; Send Display Rectangle does not change the
            // schedule.
            layoutSchedule.X = integerInputX.Value;
            layoutSchedule.Y = integerInputY.Value;
            layoutSchedule.Width = integerInputW.Value;
            layoutSchedule.Height = integerInputH.Value;
            labelXStatus.Text = layoutSchedule.WriteToXML() ? "Schedule saved." : "Schedule not saved.";
        }

        private void buttonXSendRect_Click(object sender, EventArgs e)
        {
            // The casts cannot wrap, because the inputs are limited to 0–65535; the DVI input is
            // limited to 0–255 and fits a byte.
            client.SendDisplayRect((UInt16)integerInputX.Value, (UInt16)integerInputY.Value, (UInt16)integerInputW.Value, (UInt16)integerInputH.Value);
            showAnswer();
        }

        private void buttonXSwitchLayout_Click(object sender, EventArgs e)
        {
            client.SwitchCurrentLayout((UInt16)comboBoxLayout.SelectedIndex);
            showAnswer();
        }

        private void buttonXSwitchDVI_Click(object sender, EventArgs e)
        {
            client.SwitchDVIOutput((byte)integerInputDVI.Value);
            showAnswer();
        }

        private void buttonXRefreshLayout_Click(object sender, EventArgs e)
        {
            client.RefreshLayout();
            showAnswer();
        }

        private void buttonXSendFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
                SendFile(ofd.FileName);
        }

        /// <summary>
        /// Sends one file to the display's target folder with the progress dialog.
        /// </summary>
        public bool SendFile(string fileName)
        {
            FileSendProgressForm form = new FileSendProgressForm(client);
            form.AddUploadFile(fileName, textBoxXTargetDir.Text);
            // OK from the dialog means the upload finished; otherwise the client's last answer is
            // shown as the reason.
            bool sent = form.ShowDialog() == DialogResult.OK;
            labelXStatus.Text = sent ? "File Sent" : "File not sent: " + client.AnswerMessage;
            return sent;
        }
    }
}
