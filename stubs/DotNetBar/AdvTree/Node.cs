// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// an AdvTree node is a WinForms TreeNode with an image, cells, a per-node check box, a style and a tooltip.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class Node : TreeNode
    {
        private readonly CellCollection cells;
        private Image image;
        private bool checkBoxVisible;
        private ElementStyle style;

        public Node()
        {
            cells = new CellCollection(this);
            cells.Add(new Cell(""));
        }

        /// <summary>The node's cells; Cells[0] is the node's own cell, the next ones follow in the columns.</summary>
        public CellCollection Cells
        {
            get { return cells; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public bool CheckBoxVisible
        {
            get { return checkBoxVisible; }
            set { checkBoxVisible = value; Invalidate(); }
        }

        /// <summary>False keeps the node from being selected.</summary>
        public bool Selectable { get; set; } = true;

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        /// <summary>The colours the node is drawn with; null uses the tree's node styles.</summary>
        public ElementStyle Style
        {
            get { return style; }
            set { style = value; Invalidate(); }
        }

        public new Node Parent
        {
            get { return base.Parent as Node; }
        }

        /// <summary>Takes the node out of its tree and lets go of its child nodes.</summary>
        public void Dispose()
        {
            if (TreeView != null)
                Remove();
            Nodes.Clear();
        }

        private void Invalidate()
        {
            if (TreeView != null)
                TreeView.Invalidate();
        }
    }
}
