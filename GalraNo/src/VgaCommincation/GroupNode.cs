/*
 * Builds a folder-icon node for a named group, unselectable and expanded; ControllerListManager
 * fills its Nodes with controllers.
 */
using DevComponents.AdvTree;
using GalraNo.Properties;
using System.Drawing;

namespace GalraNo.VgaCommincation
{
    public class GroupNode : Node
    {
        public GroupNode(string GroupName)
        {
            this.Name = GroupName;
            this.Text = GroupName;
            this.Image = Resources.folder;
            this.Selectable = false;
            ExpandAll();
            Expanded = true;
        }
    }
}
