using System;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Reads and sets a sign's temperature protection: on/off, the temperature that triggers it
    /// and the lowest brightness it may dim to. Each command runs through FormCommand.
    /// </summary>
    public partial class FormSignTempProtection : DevComponents.DotNetBar.Office2007Form
    {
        string ipAddr;
        int port;

        public FormSignTempProtection(string ip, int port)
        {
            InitializeComponent();
            this.ipAddr = ip;
            this.port = port;
        }

        /// <summary>
        /// Reads the sign's settings into the editors. Returns false when the sign gave none.
        /// </summary>
        public bool GetProtection()
        {
            FormCommand formCommand = new FormCommand(ipAddr, port);
            formCommand.SendGetTemperatureProtection();
            formCommand.ShowDialog();
            if (formCommand.VgaInfo == null || formCommand.VgaInfo.TemperatureProtection == null)
            {
                labelXStatus.Text = "Failed";
                return false;
            }
            checkBoxOnOff.Checked = formCommand.VgaInfo.TemperatureProtection.Onoff;
            integerInputTemp.Value = formCommand.VgaInfo.TemperatureProtection.Temperature;
            integerInputBr.Value = formCommand.VgaInfo.TemperatureProtection.Brightness;
            labelXStatus.Text = "Received";
            return true;
        }

        /// <summary>
        /// Sends the editors' settings. Returns false when the sign did not acknowledge them.
        /// </summary>
        public bool SetProtection()
        {
            FormCommand formCommand = new FormCommand(ipAddr, port);
            formCommand.SendSetTemperatureProtection(checkBoxOnOff.Checked, integerInputTemp.Value, integerInputBr.Value);
            formCommand.ShowDialog();
            bool ok = formCommand.VgaInfo != null && !formCommand.UserCancelled;
            labelXStatus.Text = ok ? "Sent" : "Failed";
            return ok;
        }

        private void FormSignTempProtection_Shown(object sender, EventArgs e)
        {
            GetProtection();
        }

        private void buttonXGet_Click(object sender, EventArgs e)
        {
            GetProtection();
        }

        private void buttonXSet_Click(object sender, EventArgs e)
        {
            SetProtection();
        }

        private void buttonXClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
