// Stand-in for DevComponents DotNetBar (a commercial control suite that no registry serves):
// TabControl is a WinForms TabControl whose pages are the TabControlPanels attached to its Tabs; the pages
// stand in the order of Tabs, a TabItem that is not Visible has no page, and selecting a page switches it.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// This derives from the WinForms TabControl, so the system draws the tabs and Style,
    /// TabLayoutType, SelectedTabFont and CanReorderTabs change nothing, unlike DotNetBar's
    /// TabControl, which draws its own tab strip with these settings.
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        private readonly TabsCollection tabs;
        private bool initializing;
        private int selectedTabIndex;

        public TabControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            tabs = new TabsCollection(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabsCollection Tabs
        {
            get { return tabs; }
        }

        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public new TabItem SelectedTab
        {
            get
            {
                foreach (TabItem item in tabs)
                    if (item.AttachedControl != null && item.AttachedControl == base.SelectedTab)
                        return item;
                return null;
            }
        }

        public int SelectedTabIndex
        {
            get { return initializing ? selectedTabIndex : SelectedIndex; }
            set
            {
                selectedTabIndex = value;
                if (!initializing && value >= 0 && value < TabPages.Count)
                    SelectedIndex = value;
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            RefreshTabs();
            SelectedTabIndex = selectedTabIndex;
        }

        /// <summary>
        /// Makes the pages follow the tabs: their text, their order and which are shown.
        /// </summary>
        internal void RefreshTabs()
        {
            if (initializing)
                return;
            TabPage selected = base.SelectedTab;
            int index = 0;
            bool same = true;
            foreach (TabItem item in tabs)
            {
                TabPage page = item.AttachedControl as TabPage;
                if (page == null)
                    continue;
                page.Text = item.Text;
                if (!item.Visible)
                    continue;
                if (index >= TabPages.Count || TabPages[index] != page)
                    same = false;
                index++;
            }
            if (same && index == TabPages.Count)
                return;
            SuspendLayout();
            TabPages.Clear();
            foreach (TabItem item in tabs)
                if (item.Visible && item.AttachedControl is TabPage page)
                    TabPages.Add(page);
            if (selected != null && TabPages.Contains(selected))
                base.SelectedTab = selected;
            ResumeLayout();
        }
    }

    public class TabsCollection : Collection<TabItem>
    {
        private readonly TabControl owner;

        internal TabsCollection(TabControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, TabItem item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.RefreshTabs();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            owner.RefreshTabs();
        }
    }
}
