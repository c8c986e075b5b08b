// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// a cell of an AdvTree node: Cells[0] is the node's own text, the others are drawn in the tree's columns.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevComponents.AdvTree
{
    public class Cell
    {
        private readonly CellImages images;
        private string text;

        public Cell(string text)
        {
            this.text = text;
            images = new CellImages(this);
        }

        internal Node Parent { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Invalidate(); }
        }

        public CellImages Images
        {
            get { return images; }
        }

        internal void Invalidate()
        {
            if (Parent != null && Parent.TreeView != null)
                Parent.TreeView.Invalidate();
        }
    }

    public class CellImages
    {
        private readonly Cell owner;
        private Image image;

        internal CellImages(Cell owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; owner.Invalidate(); }
        }
    }

    public class CellCollection : Collection<Cell>
    {
        private readonly Node owner;

        internal CellCollection(Node owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Cell item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
            item.Invalidate();
        }

        protected override void SetItem(int index, Cell item)
        {
            item.Parent = owner;
            base.SetItem(index, item);
            item.Invalidate();
        }
    }
}
