/*
 * Holds the editors for a sign's connection settings and exposes each one as a property. The
 * string setters store null as an empty string. Each editor's change event runs value_Changed,
 * which forwards it as valChanged. A property set in code that changes a field therefore raises
 * valChanged, just as typing does.
 */
using System;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Edits how a sign is reached: the controller's IP address and TCP port, and the FTP server,
    /// account, sign name and target folder used by FTP publishing. Every edit raises valChanged.
    /// </summary>
    public partial class UserControlConnectionMode : UserControl
    {
        public event CommValueChangedEventHandler valChanged;

        public string IPAddr
        {
            get { return textBoxXIP.Text; }
            set { textBoxXIP.Text = value == null ? "" : value; }
        }

        public int Port
        {
            get { return integerInputPort.Value; }
            // The designer limits the editor to 0 to 65535, and no further check is made here.
            set { integerInputPort.Value = value; }
        }

        public string FTPServer
        {
            get { return textBoxXFTPServer.Text; }
            set { textBoxXFTPServer.Text = value == null ? "" : value; }
        }

        public string FTPUsername
        {
            get { return textBoxXFTPUsername.Text; }
            set { textBoxXFTPUsername.Text = value == null ? "" : value; }
        }

        public string FTPPassword
        {
            // The '*' mask only hides the text on screen; the getter returns the password exactly
            // as typed.
            get { return textBoxXFTPPassword.Text; }
            set { textBoxXFTPPassword.Text = value == null ? "" : value; }
        }

        public string FTPSignName
        {
            get { return textBoxXFTPSignName.Text; }
            set { textBoxXFTPSignName.Text = value == null ? "" : value; }
        }

        public string FTPTargetDir
        {
            get { return textBoxXFTPTargetDir.Text; }
            set { textBoxXFTPTargetDir.Text = value == null ? "" : value; }
        }

        public UserControlConnectionMode()
        {
            InitializeComponent();
        }

        private void value_Changed(object sender, EventArgs e)
        {
            // The sender is this control rather than the inner editor, and the original EventArgs
            // are passed on unchanged. With no subscriber attached, nothing is raised.
            if (valChanged != null)
                valChanged(this, e);
        }
    }
}
