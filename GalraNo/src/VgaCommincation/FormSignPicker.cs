/*
 * Shows the signs from ControllerListManager's check box list in a tree and returns the ones the
 * user checks. The constructor adds the manager's own node objects to the tree, so check marks set
 * in the tree are read back later through ControllerNodeList. Send fills SelectedControllers from
 * the checked ControllerNode entries, then closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// Lists the signs of Controllercfg.xml with check boxes (ControllerListManager's check box
    /// list); OK hands on the checked signs in SelectedControllers.
    /// </summary>
    public partial class FormSignPicker : DevComponents.DotNetBar.Office2007Form
    {
        private ControllerListManager controllerManager = new ControllerListManager();
        private List<ControllerInfo> selectedControllers = new List<ControllerInfo>();

        public FormSignPicker()
        {
            InitializeComponent();
            controllerManager.LoadControllerListCheckBox();
            foreach (Node node in controllerManager.ControllerNodeList)
                advTreeSigns.Nodes.Add(node);
            advTreeSigns.ExpandAll();
        }

        public List<ControllerInfo> SelectedControllers
        {
            get { return selectedControllers; }
        }

        private void buttonXOK_Click(object sender, EventArgs e)
        {
            // The list is cleared first, so pressing Send again does not add the same signs twice.
            selectedControllers.Clear();
            foreach (Node node in controllerManager.ControllerNodeList)
            {
                if (node is ControllerNode && node.Checked)
                    selectedControllers.Add(((ControllerNode)node).Info);
                // Only direct children of each top-level node are scanned, so nodes nested deeper
                // are never collected.
                foreach (TreeNode child in node.Nodes)
                {
                    if (child is ControllerNode && child.Checked)
                        selectedControllers.Add(((ControllerNode)child).Info);
                }
            }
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
