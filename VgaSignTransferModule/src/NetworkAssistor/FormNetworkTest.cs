/*
 * Checks whether a sign controller can be reached. The button hands the entered address and port
 * to a background worker. The worker opens and closes a TCP connection within a time-out and, only
 * if that succeeds, asks VgaSignController for a wake-up. Each outcome is sent back as a progress
 * message that the UI thread appends to the log, and completion re-enables the button.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Windows.Forms;
using VgaSignTransferModule;

namespace NetworkAssistor
{
    /// <summary>
    /// Tests the link to one sign controller: a TCP connect with a time-out, then the controller
    /// wake-up through VgaSignController.SendWakeUp. The test runs off the UI thread and each step
    /// is written to the log.
    /// </summary>
    public partial class FormNetworkTest : Form
    {
        // the same time-out the transfer module waits for a reply
        private const int ConnectTimeOut = 2000;

        public FormNetworkTest()
        {
            InitializeComponent();
        }

        public FormNetworkTest(string ip, int port)
            : this()
        {
            textBoxIP.Text = ip;
            numericUpDownPort.Value = port;
        }

        private void AddLog(string text)
        {
            listBoxLog.Items.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + text);
            listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            // A second click while a test runs is ignored, since RunWorkerAsync on a busy worker
            // would throw.
            if (backgroundWorkerTest.IsBusy)
                return;
            buttonTest.Enabled = false;
            string ip = textBoxIP.Text.Trim();
            int port = (int)numericUpDownPort.Value;
            AddLog("Testing " + ip + ":" + port + " ...");
            // The values are read here on the UI thread and passed in, because DoWork runs on
            // another thread and must not touch the controls.
            backgroundWorkerTest.RunWorkerAsync(new object[] { ip, port });
        }

        private void backgroundWorkerTest_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            string ip = (string)args[0];
            int port = (int)args[1];

            //Check Whether the controller accepts a connection
            TcpClient client = new TcpClient();
            try
            {
                // Waiting on the asynchronous connect limits the probe to ConnectTimeOut ms, so an
                // address that does not answer ends here instead of blocking.
                IAsyncResult result = client.BeginConnect(ip, port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(ConnectTimeOut, false))
                {
                    backgroundWorkerTest.ReportProgress(0, "Connection failed: no answer within " + ConnectTimeOut + " ms.");
                    return;
                }
                // Throws when the connect failed, for example when the port refuses it; the catch
                // below logs that.
                client.EndConnect(result);
                backgroundWorkerTest.ReportProgress(0, "Connected to " + ip + ":" + port + ".");
            }
            catch (Exception ex)
            {
                backgroundWorkerTest.ReportProgress(0, "Connection failed: " + ex.Message);
                return;
            }
            finally
            {
                // Runs on every path, the early returns included, so the probe connection is
                // closed before the wake-up step.
                client.Close();
            }

            //Wake up the controller
            VgaSignController controller = new VgaSignController();
            if (controller.SendWakeUp(ip, port))
                backgroundWorkerTest.ReportProgress(0, "Wake-up answered by the controller.");
            else
                backgroundWorkerTest.ReportProgress(0, "Wake-up failed: the controller did not answer.");
        }

        private void backgroundWorkerTest_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            AddLog((string)e.UserState);
        }

        private void backgroundWorkerTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set when DoWork throws past its own catch, for example in the wake-up step; the log
            // entry and the button are restored either way.
            if (e.Error != null)
                AddLog("Test failed: " + e.Error.Message);
            AddLog("Test finished.");
            buttonTest.Enabled = true;
        }
    }
}
