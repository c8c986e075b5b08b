/*
 * Lets the user pick one GPC entry from a list control that allows a single selection, and hands
 * it back through Content. A caller shows the form modally, checks for DialogResult.OK, and only
 * then reads Content. On Cancel, or if the form closes without a selection, Content keeps its
 * earlier value: the empty GPCContent made in the constructor unless the caller replaced it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeRio.GPCControls;
using GalraNo.GPCControls;


namespace GalraNo.GPC
{
    public partial class FormGPCLoad : DevComponents.DotNetBar.Office2007Form
    {
        private GPCContent content;

        public FormGPCLoad()
        {
            InitializeComponent();
            Content = new GPCContent();
            userControlGPCList1.SingleSelect = true;
        }

        public GPCContent Content 
        { 
            get 
            { 
                return content; 
            } 
            set 
            { 
                content = value; 
            } 
        }

        private void buttonXLoad_Click(object sender, EventArgs e)
        {
            List<GPCContent> gpclist = new List<GPCContent>();

            gpclist = userControlGPCList1.GetCurrentSelectedGPCs();

            // With nothing selected the click does nothing and the dialog stays open.
            if (gpclist == null || gpclist.Count == 0) return;

            Content = gpclist[0];

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
