// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ComboItem is an item of a ComboBoxEx list; the list shows its Text.
namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
