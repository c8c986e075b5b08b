// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the style objects and enums hold what the designers set.
namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }
}
