/*
 * Lets the user view and change the communication package size. On load, the saved PackageSize is
 * read from XML into an input limited to 128–32768. Set writes the new value and applies it at
 * once; Cancel closes without saving.
 */
using System;
using System.Windows.Forms;

namespace GalraNo.VgaCommincation
{
    public partial class FormPkgSize : DevComponents.DotNetBar.Office2007Form
    {
        private CommunicationSettings commSettings;

        public FormPkgSize()
        {
            InitializeComponent();
        }

        private void buttonXSet_Click(object sender, EventArgs e)
        {
            CommunicationSettings settings = new CommunicationSettings();
            settings.PackageSize = integerInputPkgSize.Value;
            settings.WriteToXML();
            // Set writes through a fresh CommunicationSettings, separate from the one loaded on
            // open. The static limit is updated as well, so the new size takes effect without
            // rereading XML.
            ClientPackageMgr.MAX_PACKAGE_SIZE = settings.PackageSize;
            this.Close();
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormPkgSize_Load(object sender, EventArgs e)
        {
            commSettings = new CommunicationSettings();
            commSettings.ReadFromXML();
            integerInputPkgSize.Value = commSettings.PackageSize;
        }
    }
}
