// Stand-in for DevExpress XtraTab and XtraTabbedMdi (outside UI library that cannot be had here): written from the callers; tabs are a TabControl.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InTabControlHeader }

    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabPageCollection
    {
        private readonly TabControl.TabPageCollection pages;

        internal XtraTabPageCollection(TabControl.TabPageCollection pages)
        {
            this.pages = pages;
        }

        public int Count => pages.Count;

        public XtraTabPage this[int index] => (XtraTabPage)pages[index];

        public void Add(XtraTabPage page)
        {
            pages.Add(page);
        }
    }

    public class XtraTabControl : TabControl
    {
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(base.TabPages);
        }

        public new XtraTabPageCollection TabPages { get; }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>MDI children stay ordinary MDI windows.</summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        public XtraTabbedMdiManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// The close-button mode and the tooltip flag are only stored here, so no page shows
        /// either, while the DevExpress manager draws close buttons and tooltips on its pages as
        /// these are set.
        /// </summary>
        public XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public Form MdiParent { get; set; }
        public DefaultBoolean ShowToolTips { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
