// Stand-in for DevExpress XtraBars items (outside UI library that cannot be had here): written from the callers; each link of an item is a plain WinForms control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public enum CheckBoxVisibility { None, BeforeText }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        internal Keys Key { get; }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        private Image image, largeImage;

        internal BarItemImageOptions(BarItem owner)
        {
            this.owner = owner;
        }

        public Image Image { get => image; set { image = value; owner.Sync(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; owner.Sync(); } }
        /// <summary>
        /// Only stored; DevExpress tints the item's glyph with the skin colour when this is on.
        /// </summary>
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    /// <summary>Links of items in a ribbon group or the quick toolbar: each added item gets a control in the host.</summary>
    public class BarItemLinkCollection : ItemCollection<BarItem>
    {
        private readonly Control.ControlCollection host;

        internal BarItemLinkCollection(Control.ControlCollection host)
        {
            this.host = host;
        }

        /// <summary>beginGroup: the link stands a little apart from the one before.</summary>
        public void Add(BarItem item, bool beginGroup)
        {
            Add(item);
            if (beginGroup)
                host[host.Count - 1].Margin = new Padding(16, 3, 3, 3);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            host.Add(item.AddLink());
        }
    }

    public class BarItem
    {
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;
        /// <summary>The controls that show this item (one per link in a ribbon group or the quick toolbar).</summary>
        internal readonly List<Control> links = new List<Control>();

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
        }

        public string Caption { get => caption; set { caption = value; Sync(); } }
        public bool Enabled { get => enabled; set { enabled = value; Sync(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Sync(); } }
        public BarItemImageOptions ImageOptions { get; }
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Only stored; DevExpress shows Hint as the item's tooltip, this stub shows none.
        /// </summary>
        public string Hint { get; set; }
        public string AccessibleDescription { get; set; }
        /// <summary>
        /// Only stored: every button link gets the same 56-pixel minimum size, while DevExpress
        /// chooses large or small links from RibbonStyle.
        /// </summary>
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarShortcut ItemShortcut { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>What a click on one of the item's links does: raises ItemClick.</summary>
        public virtual void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal Control AddLink()
        {
            Control link = CreateLinkControl();
            link.Click += (s, e) => PerformClick();
            links.Add(link);
            Sync();
            return link;
        }

        internal virtual Control CreateLinkControl()
        {
            return new Button { AutoSize = true, MinimumSize = new Size(56, 56), TextImageRelation = TextImageRelation.ImageAboveText };
        }

        internal virtual void Sync()
        {
            foreach (Control link in links)
            {
                link.Text = caption;
                link.Enabled = enabled;
                link.Visible = visibility != BarItemVisibility.Never;
                if (link is ButtonBase button)
                    button.Image = ImageOptions.LargeImage ?? ImageOptions.Image;
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarStaticItem : BarItem
    {
        public bool ShowImageInToolbar { get; set; }
        public StringAlignment TextAlignment { get; set; }

        internal override Control CreateLinkControl()
        {
            return new Label { AutoSize = true };
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;
        private CheckBoxVisibility checkBoxVisibility;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Sync();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public bool BindableChecked { get => Checked; set => Checked = value; }
        public CheckBoxVisibility CheckBoxVisibility { get => checkBoxVisibility; set { checkBoxVisibility = value; Sync(); } }

        public event ItemClickEventHandler CheckedChanged;

        /// <summary>A click toggles Checked (raising CheckedChanged), then raises ItemClick.</summary>
        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        internal override Control CreateLinkControl()
        {
            return new CheckBox { AutoSize = true, AutoCheck = false };
        }

        internal override void Sync()
        {
            base.Sync();
            foreach (CheckBox box in links)
            {
                box.Checked = isChecked;
                box.Appearance = checkBoxVisibility == CheckBoxVisibility.BeforeText ? Appearance.Normal : Appearance.Button;
            }
        }
    }
}
