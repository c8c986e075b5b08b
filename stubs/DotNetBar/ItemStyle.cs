// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// the style of a PanelEx; it holds what the designers set, the panel paints its colours from it.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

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
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public int GradientAngle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor BackColor1 { get { return backColor1; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor BackColor2 { get { return backColor2; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor BorderColor { get { return borderColor; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyleColor ForeColor { get { return foreColor; } }

        /// <summary>
        /// Paints a background set as a colour (a colour-scheme part alone leaves the control's own) and the
        /// border on the chosen sides. Returns false when the control must paint its own background.
        /// </summary>
        internal static bool Paint(ItemStyle style, Graphics g, Rectangle bounds)
        {
            bool painted = false;
            if (!style.BackColor1.Color.IsEmpty)
            {
                Color back2 = style.BackColor2.Color.IsEmpty ? style.BackColor1.Color : style.BackColor2.Color;
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(bounds, style.BackColor1.Color, back2, style.GradientAngle))
                        g.FillRectangle(brush, bounds);
                    painted = true;
                }
            }
            if (painted && style.Border != eBorderType.None)
            {
                Color border = style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : style.BorderColor.Color;
                using (Pen pen = new Pen(border))
                {
                    Rectangle r = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    if ((style.BorderSide & eBorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                    if ((style.BorderSide & eBorderSide.Right) != 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                    if ((style.BorderSide & eBorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    if ((style.BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
            return painted;
        }
    }
}
