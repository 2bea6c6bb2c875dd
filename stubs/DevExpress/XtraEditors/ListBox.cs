// Stand-in for DevExpress.XtraEditors: ListBoxControl (wraps a WinForms ListBox) used by HomeBase.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class BaseListBoxControl : BaseStyleControl, ISupportInitialize
    {
        internal readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };

        public BaseListBoxControl()
        {
            Controls.Add(list);
            list.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            list.Click += (s, e) => OnClick(e);
            list.DoubleClick += (s, e) => OnDoubleClick(e);
            Appearance.Host = list;
        }

        public event EventHandler SelectedIndexChanged;

        protected override Size DefaultSize => new Size(120, 95);

        public object DataSource
        {
            get => list.DataSource;
            set { list.DataSource = value is IList || value is IListSource ? value : null; }
        }

        public string DisplayMember { get => list.DisplayMember; set => list.DisplayMember = value; }
        /// <summary>
        /// Only stored, never applied to the list; in DevExpress it sets the horizontal scroll
        /// position.
        /// </summary>
        public int LeftCoord { get; set; }
        public int SelectedIndex { get => list.SelectedIndex; set => list.SelectedIndex = value < list.Items.Count ? value : -1; }
        public object SelectedItem => list.SelectedItem;
        public SelectedItemCollection SelectedItems => new SelectedItemCollection(list);

        /// <summary>
        /// Empty here; in DevExpress these hold back the control's updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The chosen items.</summary>
        public class SelectedItemCollection : IEnumerable
        {
            readonly ListBox list;
            internal SelectedItemCollection(ListBox list) { this.list = list; }
            public int Count => list.SelectedItems.Count;
            public object this[int index] => list.SelectedItems[index];
            public IEnumerator GetEnumerator() => new ArrayList(list.SelectedItems).GetEnumerator();
        }
    }

    public class ListBoxItemCollection : IEnumerable
    {
        readonly ListBox list;
        internal ListBoxItemCollection(ListBox list) { this.list = list; }

        public int Count => list.Items.Count;
        public object this[int index] => list.Items[index];
        public void AddRange(object[] items) { if (list.DataSource != null) list.DataSource = null; list.Items.AddRange(items); }
        public void Clear() { if (list.DataSource != null) list.DataSource = null; list.Items.Clear(); }
        public IEnumerator GetEnumerator() => list.Items.GetEnumerator();
    }

    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxControl() { Items = new ListBoxItemCollection(list); }
        public ListBoxItemCollection Items { get; }
    }
}
