// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the style of a PanelEx; it holds what the designers set, the panel paints its colours from it.
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ItemStyleColor
    {
        public eColorSchemePart ColorSchemePart { get; set; }
        public Color Color { get; set; } = Color.Empty;
    }

    public class ItemStyle
    {
        private readonly ItemStyleColor backColor1 = new ItemStyleColor();
        private readonly ItemStyleColor backColor2 = new ItemStyleColor();
        private readonly ItemStyleColor borderColor = new ItemStyleColor();
        private readonly ItemStyleColor foreColor = new ItemStyleColor();

        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor BackColor1 { get { return backColor1; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor BackColor2 { get { return backColor2; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor BorderColor { get { return borderColor; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor ForeColor { get { return foreColor; } }
    }
}
