using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeRio.GPCControls;
using GalraNo.EventLog;
using GalraNo.Utilities;

namespace GalraNo.GPCControls
{
    /// <summary>
    /// Grid of the stored GPC templates (DBGPCContentManager): check box, image and name, each row
    /// carrying its GPCContent in Row.Tag. With SingleSelect, checking a row clears the others.
    /// </summary>
    public partial class UserControlGPCList : UserControl
    {
        private DBGPCContentManager gpcMgr;
        private bool singleSelect;

        public bool SingleSelect
        {
            get { return singleSelect; }
            set { singleSelect = value; }
        }

        public UserControlGPCList()
        {
            InitializeComponent();
            gpcMgr = new DBGPCContentManager();
            RenewDataGrid();
        }

        public void RenewDataGrid()
        {
            dataGridViewXGPC.Rows.Clear();
            foreach (GPCContent gpc in gpcMgr.getAllGPCContents())
            {
                int index = dataGridViewXGPC.Rows.Add();
                dataGridViewXGPC.Rows[index].Tag = gpc;
                // Cell order follows Columns.AddRange: check box, image, name.
                dataGridViewXGPC.Rows[index].Cells[1].Value = gpc.Image;
                dataGridViewXGPC.Rows[index].Cells[2].Value = gpc.Name;
            }
        }

        /// <summary>
        /// Reading the selection also clears it, as in the token list.
        /// </summary>
        public List<GPCContent> GetCurrentSelectedGPCs()
        {
            return GalraNoUtilities.TakeCheckedRows<GPCContent>(dataGridViewXGPC);
        }

        private void dataGridViewXGPC_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!singleSelect || e.ColumnIndex != 0 || e.RowIndex < 0)
                return;
            if (!Convert.ToBoolean(dataGridViewXGPC.Rows[e.RowIndex].Cells[0].Value))
                return;
            foreach (DataGridViewRow dr in dataGridViewXGPC.Rows)
            {
                if (dr.Index != e.RowIndex && Convert.ToBoolean(dr.Cells[0].Value))
                    dr.Cells[0].Value = false;
            }
        }

        private void dataGridViewXGPC_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box click at once so CellValueChanged sees it.
            if (dataGridViewXGPC.IsCurrentCellDirty)
                dataGridViewXGPC.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
