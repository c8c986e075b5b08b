// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ElementStyle holds what the designers set; AdvTree nodes and GroupPanel paint with its colours.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Setting a property here only stores the value: no change is announced and no control
    /// repaints, whereas DotNetBar's ElementStyle tells its owner so the control redraws.
    /// </summary>
    public class ElementStyle
    {
        public ElementStyle()
        {
        }

        public ElementStyle(Color textColor, Color backColor)
        {
            TextColor = textColor;
            BackColor = backColor;
        }

        public string Name { get; set; }
        public string Class { get; set; }
        public string Description { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
    }
}
