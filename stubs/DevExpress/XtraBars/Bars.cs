// Stand-in for DevExpress.XtraBars: bars become a MenuStrip, ToolStrips and a StatusStrip on the form; shortcuts and clicks reach ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    [Flags] public enum BarCanDockStyle { Left = 1, Top = 2, Right = 4, Bottom = 8, Floating = 16, All = 31 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    [Flags] public enum BarLinkUserDefines { None = 0, PaintStyle = 1 }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        internal Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ShortcutItemClickEventArgs : CancelEventArgs
    {
        public ShortcutItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

    public class BarItem : Component
    {
        string caption = "", hint = "";
        bool enabled = true;
        int imageIndex = -1;
        BarItemVisibility visibility;
        BarShortcut shortcut;
        internal readonly List<ToolStripItem> Links = new List<ToolStripItem>();
        internal BarManager Manager;

        public event ItemClickEventHandler ItemClick;
        public string Name { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
        public string Hint { get => hint; set { hint = value ?? ""; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; Update(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
        public BarShortcut ItemShortcut { get => shortcut; set { shortcut = value; Update(); } }

        internal void RaiseItemClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        internal Image Image
        {
            get
            {
                // Images come only from a WinForms ImageList. Any other object in Images, such as
                // a DevExpress image collection that the real BarManager accepts, gives no image.
                var list = Manager?.Images as ImageList;
                return list != null && imageIndex >= 0 && imageIndex < list.Images.Count ? list.Images[imageIndex] : null;
            }
        }

        internal void Update()
        {
            foreach (var link in Links)
            {
                link.Text = caption;
                link.ToolTipText = hint;
                link.Enabled = enabled;
                // Only Never hides a link here. Real XtraBars also hides OnlyInCustomizing items
                // outside customization mode, but this stub shows them.
                link.Available = visibility != BarItemVisibility.Never;
                var image = Image;
                // An image is only ever set, never cleared. Moving ImageIndex to -1 or out of
                // range leaves the previous image on the link, where a real item drops it.
                if (image != null) link.Image = image;
                bool onBar = !(link is ToolStripMenuItem) && !(link.Owner is StatusStrip);
                if (onBar && image != null && this is BarLargeButtonItem large && !large.ShowCaptionOnBar)
                    link.DisplayStyle = ToolStripItemDisplayStyle.Image;
                if (link is ToolStripMenuItem mi && shortcut != null)
                    mi.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(shortcut.Key);
            }
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem
    {
        public bool ShowCaptionOnBar { get; set; } = true;
    }

    public class BarStaticItem : BarItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public StringAlignment TextAlignment { get; set; }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    public class LinkPersistInfo
    {
        internal readonly BarItem Item;
        internal readonly bool BeginGroup;
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// userDefines and paintStyle are ignored, so the link keeps the default display style
        /// rather than the paint style the real constructor applies.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item, false) { }
    }

    public class LinksInfo
    {
        internal readonly List<LinkPersistInfo> List = new List<LinkPersistInfo>();
        public void AddRange(LinkPersistInfo[] links) => List.AddRange(links);
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class Bars
    {
        internal readonly List<Bar> List = new List<Bar>();
        public void AddRange(Bar[] bars) => List.AddRange(bars);
    }

    public class BarItems
    {
        internal readonly List<BarItem> List = new List<BarItem>();
        public void AddRange(BarItem[] items) => List.AddRange(items);
    }

    public class BarDockControls
    {
        internal readonly List<BarDockControl> List = new List<BarDockControl>();
        public void Add(BarDockControl control) => List.Add(control);
    }

    /// <summary>An edge strip of the form that holds the bars docked there.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; Size = Size.Empty; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController(IContainer container) { container?.Add(this); }
        public BarAndDockingController Controller { get; } = new BarAndDockingController();
    }

    /// <summary>A context menu built from its links when shown.</summary>
    public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
    {
        ContextMenuStrip menu;
        public PopupMenu(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public void BeginInit() { }
        public void EndInit() { }

        public void Show(Control control, Point screenLocation)
        {
            // The menu is built on the first Show only, so links added afterwards never appear,
            // and the control argument is not used. A real PopupMenu shows its current links each
            // time it opens.
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                BarManager.AddLinks(menu.Items, LinksPersistInfo, Manager, true);
            }
            menu.Show(screenLocation);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        int initCount;
        Control form;
        readonly List<ToolStrip> strips = new List<ToolStrip>();

        public BarManager(IContainer container) { container?.Add(this); }

        public event ShortcutItemClickEventHandler ShortcutItemClick;
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public Bars Bars { get; } = new Bars();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public BarItems Items { get; } = new BarItems();
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ToolTipController ToolTipController { get; set; }

        public Control Form
        {
            get => form;
            set
            {
                if (form is Form old) old.KeyDown -= OnFormKeyDown;
                form = value;
                if (form is Form f) { f.KeyPreview = true; f.KeyDown += OnFormKeyDown; }
                if (initCount == 0) Build();
            }
        }

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; if (initCount == 0) Build(); }

        IEnumerable<BarItem> AllItems()
        {
            var seen = new HashSet<BarItem>();
            var stack = new Stack<BarItem>(Items.List.Concat(Bars.List.SelectMany(b => b.LinksPersistInfo.List.Select(l => l.Item))).Reverse());
            while (stack.Count > 0)
            {
                var item = stack.Pop();
                if (item == null || !seen.Add(item)) continue;
                yield return item;
                if (item is BarSubItem sub) foreach (var l in sub.LinksPersistInfo.List) stack.Push(l.Item);
            }
        }

        void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            var item = AllItems().FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == e.KeyData);
            if (item == null) return;
            var args = new ShortcutItemClickEventArgs(item);
            ShortcutItemClick?.Invoke(this, args);
            if (args.Cancel || !item.Enabled || item.Visibility == BarItemVisibility.Never) return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            item.RaiseItemClick();
        }

        BarDockControl DockControl(int index, DockStyle dock)
        {
            BarDockControl c;
            if (index < DockControls.List.Count) c = DockControls.List[index];
            else
            {
                c = new BarDockControl();
                DockControls.List.Add(c);
            }
            if (c.Parent == null) form.Controls.Add(c);
            c.Dock = dock;
            return c;
        }

        void Build()
        {
            if (form == null) return;
            foreach (var s in strips) { s.Parent?.Controls.Remove(s); s.Dispose(); }
            strips.Clear();
            foreach (var item in AllItems()) { item.Links.Clear(); item.Manager = this; }
            var top = DockControl(0, DockStyle.Top);
            var bottom = DockControl(1, DockStyle.Bottom);
            DockControl(2, DockStyle.Left).Width = 0;
            DockControl(3, DockStyle.Right).Width = 0;
            // Every bar gets its own strip docked Top, added from the highest DockRow and DockCol
            // down, so the last one added (row 0, col 0) docks outermost. Bars that share a row
            // therefore sit on separate lines rather than side by side as in real XtraBars, and
            // bars with Left, Right or None dock styles all go to the top edge.
            foreach (var bar in Bars.List.OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
            {
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text;
                strip.Dock = DockStyle.Top;
                if (!(strip is StatusStrip)) strip.GripStyle = ToolStripGripStyle.Hidden;
                AddLinks(strip.Items, bar.LinksPersistInfo, this, strip is MenuStrip, strip is StatusStrip);
                strips.Add(strip);
                (bar.DockStyle == BarDockStyle.Bottom ? bottom : top).Controls.Add(strip);
                if (strip is MenuStrip ms && form is Form f) f.MainMenuStrip = ms;
            }
            foreach (var c in new[] { top, bottom })
                c.Height = c.Controls.Cast<Control>().Sum(s => s.GetPreferredSize(Size.Empty).Height);
            foreach (var item in AllItems()) item.Update();
        }

        internal static void AddLinks(ToolStripItemCollection target, LinksInfo links, BarManager manager, bool inMenu, bool status = false)
        {
            foreach (var link in links.List)
            {
                var item = link.Item;
                if (item == null) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                ToolStripItem ts;
                if (item is BarSubItem sub)
                {
                    var drop = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                    AddLinks(drop.DropDownItems, sub.LinksPersistInfo, manager, true);
                    ts = drop;
                }
                else if (item is BarStaticItem st)
                {
                    ts = status
                        ? new ToolStripStatusLabel { Spring = st.Alignment == BarItemLinkAlignment.Right, TextAlign = ContentAlignment.MiddleLeft }
                        : new ToolStripLabel();
                }
                else
                {
                    ts = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                    ts.Click += (s, e) => item.RaiseItemClick();
                }
                ts.Name = item.Name;
                target.Add(ts);
                item.Links.Add(ts);
                if (item.Manager == null) item.Manager = manager;
                item.Update();
            }
        }
    }
}
