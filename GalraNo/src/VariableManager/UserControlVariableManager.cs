using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalraNo.VgaCommincation;

namespace GalraNo.VariableManager
{
    /// <summary>
    /// Edits the text variables of the current sign: a list of VariableItem (ID, Text) sent with
    /// FormCommand.SendVaraibles and read back with FormCommand.ReceiveVaraibles.
    /// </summary>
    public partial class UserControlVariableManager : UserControl
    {
        public UserControlVariableManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The rows of the grid as VariableItems. Rows whose ID is not a number from 0 to 65535
        /// are left out.
        /// </summary>
        public List<VariableItem> GetVariables()
        {
            List<VariableItem> vars = new List<VariableItem>();
            foreach (DataGridViewRow row in dataGridViewXVariables.Rows)
            {
                if (row.IsNewRow) continue;
                UInt16 id;
                if (row.Cells[0].Value != null && UInt16.TryParse(row.Cells[0].Value.ToString(), out id))
                    vars.Add(new VariableItem(id, row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString()));
            }
            return vars;
        }

        /// <summary>
        /// Shows the given variables, one row each.
        /// </summary>
        public void SetVariables(List<VariableItem> vars)
        {
            dataGridViewXVariables.Rows.Clear();
            foreach (VariableItem v in vars)
                dataGridViewXVariables.Rows.Add(v.ID.ToString(), v.Text);
        }

        private void buttonXAdd_Click(object sender, EventArgs e)
        {
            // The new row takes the next ID after the highest one in the list.
            int next = 1;
            foreach (VariableItem v in GetVariables())
                if (v.ID >= next) next = v.ID + 1;
            dataGridViewXVariables.Rows.Add(next.ToString(), "");
        }

        private void buttonXDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewXVariables.SelectedRows)
                if (!row.IsNewRow) dataGridViewXVariables.Rows.Remove(row);
        }

        private void buttonXSend_Click(object sender, EventArgs e)
        {
            if (MainForm.CurrControllerInfo == null) return;
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.SendVaraibles(GetVariables());
            formCommand.ShowDialog();
        }

        private void buttonXReceive_Click(object sender, EventArgs e)
        {
            if (MainForm.CurrControllerInfo == null) return;
            FormCommand formCommand = new FormCommand(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
            formCommand.ReceiveVaraibles();
            formCommand.ShowDialog();
            // The list changes only when the sign replied.
            if (formCommand.VgaInfo != null)
                SetVariables(formCommand.VgaInfo.VariableList);
        }
    }
}
