// Stand-in for DevExpress.XtraTab: a tab control whose pages are panels shown one at a time under a WinForms tab strip.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage Page { get; }
        public XtraTabPage PrevPage { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : Panel
    {
        internal readonly TabPage Header = new TabPage();
        public XtraTabPage() { Header.Tag = this; }
        protected override void OnTextChanged(EventArgs e) { Header.Text = Text; base.OnTextChanged(e); }
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, XtraTabPage page) { base.InsertItem(index, page); owner.PageAdded(index, page); }
        protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); owner.PageRemoved(p); }
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        readonly TabControl headers = new TabControl { Dock = DockStyle.Top, Height = 24 };
        XtraTabPage selected;
        bool syncing;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            TabStop = false; // Tab stops at the tab headers alone; focus given to the control goes on to them (OnGotFocus)
            Controls.Add(headers);
            headers.SelectedIndexChanged += (s, e) => { if (!syncing) SelectedTabPage = headers.SelectedTab?.Tag as XtraTabPage; };
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); headers.Focus(); }
        /// <summary>
        /// HeaderButtonsShowMode is only stored; this stub draws no header buttons, unlike
        /// DevExpress, which uses it to decide when the header buttons appear.
        /// </summary>
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public XtraTabPageCollection TabPages { get; }

        public XtraTabPage SelectedTabPage
        {
            get => selected;
            set
            {
                if (value == selected || value == null) return;
                var prev = selected;
                selected = value;
                ShowSelected();
                if (TabPages.Contains(value)) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }

        internal void PageAdded(int index, XtraTabPage page)
        {
            headers.TabPages.Insert(index, page.Header);
            page.Header.Text = page.Text;
            page.Visible = false;
            Controls.Add(page);
            headers.TabIndex = page.TabIndex + 1; // the tab strip comes after the page's boxes in tab order
            if (selected == null) selected = page;
            ShowSelected();
        }

        internal void PageRemoved(XtraTabPage page)
        {
            headers.TabPages.Remove(page.Header);
            Controls.Remove(page);
            if (page == selected) { selected = null; if (TabPages.Count > 0) SelectedTabPage = TabPages[0]; }
        }

        void ShowSelected()
        {
            syncing = true;
            foreach (var p in TabPages) p.Visible = p == selected;
            if (selected != null && TabPages.Contains(selected)) headers.SelectedTab = selected.Header;
            syncing = false;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var area = Rectangle.FromLTRB(0, headers.Bottom, ClientSize.Width, ClientSize.Height);
            foreach (var p in TabPages) p.Bounds = area;
        }
    }
}
