// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// TabControlPanel is the WinForms TabPage of one TabItem; it holds the tab's controls and paints its style.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControlPanel : TabPage
    {
        private readonly ItemStyle style = new ItemStyle();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemStyle Style
        {
            get { return style; }
        }

        public TabItem TabItem { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!ItemStyle.Paint(style, e.Graphics, ClientRectangle))
                base.OnPaintBackground(e);
        }
    }
}
