// Stand-in for DevExpress Utils (outside UI library that cannot be had here): written from the callers; tooltips and appearances only keep their values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum WordWrap { Default, Wrap }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>Collection with AddRange that tells its owner about each added element (the ribbon builds its buttons from it).</summary>
    public class ItemCollection<T> : Collection<T>
    {
        private readonly Action<T> added;

        public ItemCollection(Action<T> added = null)
        {
            this.added = added;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added?.Invoke(item);
        }
    }
}
