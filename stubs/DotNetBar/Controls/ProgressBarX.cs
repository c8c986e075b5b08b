// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// ProgressBarX is a WinForms ProgressBar that shows Value; its background style is kept.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }
    }
}
