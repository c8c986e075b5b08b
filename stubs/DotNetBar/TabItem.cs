// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// a tab of a TabControl: its Text is the caption of the attached page, Visible shows or hides the page.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabItem : Component
    {
        private Control attachedControl;
        private string text;
        private bool visible = true;

        public TabItem()
        {
        }

        public TabItem(IContainer container)
        {
            container.Add(this);
        }

        internal TabControl Parent { get; set; }

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Refresh(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Refresh(); }
        }

        public Control AttachedControl
        {
            get { return attachedControl; }
            set { attachedControl = value; Refresh(); }
        }

        private void Refresh()
        {
            if (Parent != null)
                Parent.RefreshTabs();
        }
    }
}
