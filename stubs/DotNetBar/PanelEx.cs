// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// PanelEx is a WinForms Panel that holds controls; its style is kept, and a style colour set as a colour
// (not as a colour-scheme part) is painted; DialogResult is kept as the designers set it.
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
        public DialogResult DialogResult { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyle Style
        {
            get { return style; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!ItemStyle.Paint(style, e.Graphics, ClientRectangle))
                base.OnPaintBackground(e);
        }
    }
}
