// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// GroupPanel is a WinForms GroupBox that groups controls under its Text; its styles are kept.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : GroupBox
    {
        private readonly ElementStyle style = new ElementStyle();
        private readonly ElementStyle styleMouseDown = new ElementStyle();
        private readonly ElementStyle styleMouseOver = new ElementStyle();

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle Style
        {
            get { return style; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle StyleMouseDown
        {
            get { return styleMouseDown; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle StyleMouseOver
        {
            get { return styleMouseOver; }
        }
    }
}
