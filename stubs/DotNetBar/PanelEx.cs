// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// PanelEx is a WinForms Panel that holds controls; its style is kept, and a style colour set as a colour
// (not as a colour-scheme part) is painted.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        private readonly ItemStyle style = new ItemStyle();

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyle Style
        {
            get { return style; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!style.BackColor1.Color.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(style.BackColor1.Color))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            else
                base.OnPaintBackground(e);
            if (style.Border != eBorderType.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                    style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : style.BorderColor.Color, ButtonBorderStyle.Solid);
        }
    }
}
