// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// a column of an AdvTree: cell N of every node is drawn in column N, Width.Absolute pixels wide.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevComponents.AdvTree
{
    public class ColumnWidth
    {
        public int Absolute { get; set; } = 100;
    }

    public class ColumnHeader
    {
        private readonly ColumnWidth width = new ColumnWidth();

        public string Name { get; set; }
        public string Text { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnWidth Width
        {
            get { return width; }
        }
    }

    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
    }
}
