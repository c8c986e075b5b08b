// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the AdvTree style enums the designers set; the tree keeps the chosen value.
namespace DevComponents.AdvTree
{
    public enum eSelectionStyle { HighlightCells, FullRowSelect, NodeMarker }

    public enum eExpandButtonType { Rectangle, Ellipse, Triangle }
}
