// Stand-in for DevExpress XtraBars ribbon (outside UI library that cannot be had here): written from the callers; a TabControl of the visible pages, each group's item links as buttons.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { All, Large }

    public enum RibbonControlStyle { Default, Office2013 }

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Item shortcuts (BarItem.ItemShortcut) of the ribbon's items.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (Ribbon != null)
            {
                foreach (BarItem item in Ribbon.Items)
                {
                    if (item.ItemShortcut != null && item.ItemShortcut.Key == keyData && item.Enabled && item.Visibility != BarItemVisibility.Never)
                    {
                        item.PerformClick();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel quickToolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            PageTabs = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(PageTabs);
            Controls.Add(quickToolbar);
            Pages = new ItemCollection<RibbonPage>(page => { page.Ribbon = this; UpdatePages(); });
            QuickToolbarItemLinks = new BarItemLinkCollection(quickToolbar.Controls);
        }

        /// <summary>The tabs shown: one per visible page, in the order of Pages.</summary>
        public TabControl PageTabs { get; }
        public ItemCollection<RibbonPage> Pages { get; }
        public ItemCollection<BarItem> Items { get; } = new ItemCollection<BarItem>();
        public BarItemLinkCollection QuickToolbarItemLinks { get; }
        /// <summary>
        /// This item is never added to any control here, so no collapse button appears, unlike the
        /// DevExpress ribbon.
        /// </summary>
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        public RibbonQuickToolbar Toolbar { get; } = new RibbonQuickToolbar();
        /// <summary>
        /// Only stored; DevExpress offers its ribbon customization menu when this is true.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }

        internal void UpdatePages()
        {
            TabPage selected = PageTabs.SelectedTab;
            PageTabs.SuspendLayout();
            PageTabs.TabPages.Clear();
            foreach (RibbonPage page in Pages)
            {
                if (page.Visible)
                    PageTabs.TabPages.Add(page.Tab);
            }
            if (selected != null && PageTabs.TabPages.Contains(selected))
                PageTabs.SelectedTab = selected;
            PageTabs.ResumeLayout();
        }

        /// <summary>
        /// Empty here, so each change applies at once; DevExpress holds back updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RibbonQuickToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class RibbonExpandCollapseItem : BarButtonItem
    {
        public bool AllowDrawArrowInMenu { get; set; }
        public RibbonItemAppearances ItemAppearance { get; } = new RibbonItemAppearances();
    }

    public class RibbonPage
    {
        private bool visible = true;
        private readonly FlowLayoutPanel groupPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };

        public RibbonPage()
        {
            Tab.Controls.Add(groupPanel);
            Groups = new ItemCollection<RibbonPageGroup>(group => groupPanel.Controls.Add(group.Panel));
        }

        internal TabPage Tab { get; } = new TabPage();
        internal RibbonControl Ribbon { get; set; }

        public ItemCollection<RibbonPageGroup> Groups { get; }
        public string Name { get; set; }
        public string Text { get => Tab.Text; set => Tab.Text = value; }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                Ribbon?.UpdatePages();
            }
        }
    }

    public class RibbonPageGroup
    {
        private bool visible = true;
        private readonly FlowLayoutPanel linkPanel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
        private readonly Label caption = new Label { AutoSize = true, Anchor = AnchorStyles.None };

        public RibbonPageGroup()
        {
            Panel.Controls.Add(linkPanel);
            Panel.Controls.Add(caption);
            ItemLinks = new BarItemLinkCollection(linkPanel.Controls);
        }

        /// <summary>The group as shown: its links in a row with the group's text under them.</summary>
        internal FlowLayoutPanel Panel { get; } = new FlowLayoutPanel
        {
            FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink, BorderStyle = BorderStyle.FixedSingle
        };

        public BarItemLinkCollection ItemLinks { get; }
        public string Name { get; set; }
        public string Text { get => caption.Text; set => caption.Text = value; }
        /// <summary>
        /// Only stored; DevExpress shows the super tooltip when the pointer rests on the group.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public bool AllowMinimize { get; set; }
        public bool AllowTextClipping { get; set; }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                Panel.Visible = value;
            }
        }
    }
}
