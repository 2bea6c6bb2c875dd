// Stand-in for DevExpress.XtraLayout: a layout control that places its items' controls (with painted captions) from their designed positions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public class OptionsView
    {
        public bool AllowItemSkining { get; set; } = true;
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        string text = "";
        bool textVisible = true;
        internal LayoutControl Owner;
        internal Padding? padding;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public Padding Spacing { get; set; }
        public Padding Padding { get => padding ?? DefaultPadding; set { padding = value; Changed(); } }
        public string Text { get => text; set { text = value ?? ""; Changed(); } }
        public bool TextVisible { get => textVisible; set { textVisible = value; Changed(); } }

        internal virtual Padding DefaultPadding => new Padding(2, 2, 2, 2);
        internal void Changed() => Owner?.PerformLayout();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutItem : BaseLayoutItem
    {
        public Size MaxSize { get; set; }
        /// <summary>
        /// MinSize and SizeConstraintsType are only stored here. With Custom constraints,
        /// DevExpress enforces both MinSize and MaxSize; in this stub only a set MaxSize height has
        /// any effect, and all it does is stop a row from growing.
        /// </summary>
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
    }

    public class LayoutControlItem : LayoutItem
    {
        Control control;
        internal int labelWidth;
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public Control Control { get => control; set { control = value; Changed(); } }
        public TextAlignModeItem TextAlignMode { get; set; }
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; } = 5;
    }

    public class EmptySpaceItem : LayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
    }

    public class LayoutGroupItemCollection
    {
        internal readonly List<BaseLayoutItem> List = new List<BaseLayoutItem>();
        public void AddRange(BaseLayoutItem[] items) => List.AddRange(items);
    }

    public class LayoutGroup : BaseLayoutItem
    {
        bool expanded = true;
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        /// <summary>
        /// This flag is only stored, so no expand button is painted in the group caption as
        /// DevExpress does when it is true.
        /// </summary>
        public bool ExpandButtonVisible { get; set; }
        public bool Expanded { get => expanded; set { expanded = value; Changed(); } }
        public bool GroupBordersVisible { get; set; } = true;
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        internal override Padding DefaultPadding => new Padding(0, 0, 0, 0);
    }

    public class LayoutControlGroup : LayoutGroup { }

    /// <summary>
    /// Places each item in its group: columns scale with the width, and extra height goes to rows
    /// whose items can grow (groups holding such items, tall controls, empty space). Items without
    /// designed positions are stacked top to bottom; items that do not fit are reached by scrolling.
    /// Captions are painted left of (or above) the controls.
    /// </summary>
    public class LayoutControl : ScrollableControl, IStyleController, ISupportInitialize
    {
        const int Caption = 22, Border = 6;
        LayoutControlGroup root;
        int updating;
        bool arranging;
        Point arrangedAt;
        readonly List<(Rectangle rect, string text, Font font)> captions = new List<(Rectangle, string, Font)>();
        readonly List<(Rectangle rect, string text, Font font)> frames = new List<(Rectangle, string, Font)>();

        // No tab stop of its own, like a panel: Tab and Shift+Tab go through it to the controls it places.
        public LayoutControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); AutoScroll = true; TabStop = false; }

        /// <summary>
        /// This flag is only stored, and this stub never shows a customization menu. In
        /// DevExpress's LayoutControl the flag is on by default and enables a right-click menu for
        /// customizing the layout.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }
        public OptionsView OptionsView { get; } = new OptionsView();
        public LayoutControlGroup Root { get => root; set { root = value; PerformLayout(); } }

        public void BeginInit() => updating++;
        public void EndInit() { if (updating > 0) updating--; PerformLayout(); }
        public void BeginUpdate() => updating++;
        public void EndUpdate() { if (updating > 0) updating--; PerformLayout(); }

        public LayoutControlItem GetItemByControl(Control control) => Find(root, control);

        static LayoutControlItem Find(BaseLayoutItem item, Control control)
        {
            if (item is LayoutControlItem ci) return ci.Control == control ? ci : null;
            return (item as LayoutGroup)?.Items.List.Select(i => Find(i, control)).FirstOrDefault(i => i != null);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (root != null && updating == 0 && !arranging)
            {
                arranging = true;
                try
                {
                    captions.Clear();
                    frames.Clear();
                    // Mono draws the scroll bar over the client area instead of taking it out.
                    int width = VerticalScroll.Visible && ClientSize.Width == Width ? Width - SystemInformation.VerticalScrollBarWidth : ClientSize.Width;
                    arrangedAt = AutoScrollPosition;
                    Arrange(root, new Rectangle(arrangedAt, new Size(width, ClientSize.Height)));
                }
                finally { arranging = false; }
                Invalidate();
            }
            // After the items are placed, so the scroll range follows where they now are.
            base.OnLayout(e);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            PerformLayout();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The controls may have been scrolled since they were placed (wheel, focus): captions follow them.
            int dx = AutoScrollPosition.X - arrangedAt.X, dy = AutoScrollPosition.Y - arrangedAt.Y;
            foreach (var f in frames)
            {
                var r = f.rect;
                r.Offset(dx, dy);
                using (var pen = new Pen(SystemColors.ControlDark)) e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                if (f.text != null)
                    TextRenderer.DrawText(e.Graphics, f.text, f.font, new Rectangle(r.X + 6, r.Y + 2, r.Width - 12, Caption - 4), ForeColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            foreach (var c in captions)
            {
                var r = c.rect;
                r.Offset(dx, dy);
                TextRenderer.DrawText(e.Graphics, c.text, c.font, r, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        static Rectangle Deflate(Rectangle r, Padding p) =>
            new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Left - p.Right), Math.Max(0, r.Height - p.Top - p.Bottom));

        void Arrange(BaseLayoutItem item, Rectangle cell)
        {
            item.Owner = this;
            cell = Deflate(cell, item.Spacing);
            if (item is LayoutGroup g)
            {
                var content = cell;
                if (g.GroupBordersVisible)
                {
                    frames.Add((cell, g.TextVisible ? g.Text : null, g.AppearanceGroup.Font));
                    content = Rectangle.FromLTRB(cell.Left + Border, cell.Top + (g.TextVisible ? Caption : Border), cell.Right - Border, cell.Bottom - Border);
                }
                content = Deflate(content, g.Padding);
                if (!g.Expanded) { foreach (var c in ItemControls(g)) c.Visible = false; return; }
                ArrangeChildren(g, content);
            }
            else if (item is LayoutControlItem ci)
            {
                var inner = Deflate(cell, ci.Padding);
                var ctl = ci.Control;
                if (ctl != null && ctl.Parent != this) base.Controls.Add(ctl);
                if (ci.TextVisible && ci.Text.Length > 0)
                {
                    var font = ci.AppearanceItemCaption.Font;
                    int gap = ci.TextToControlDistance;
                    if (ci.TextLocation == Locations.Top || ci.TextLocation == Locations.Bottom)
                    {
                        int h = ci.TextSize.Height > 0 ? ci.TextSize.Height : font.Height + 2;
                        bool top = ci.TextLocation == Locations.Top;
                        captions.Add((new Rectangle(inner.X, top ? inner.Y : inner.Bottom - h, inner.Width, h), ci.Text, font));
                        inner = new Rectangle(inner.X, top ? inner.Y + h + gap : inner.Y, inner.Width, Math.Max(0, inner.Height - h - gap));
                    }
                    else
                    {
                        int w = ci.TextSize.Width > 0 ? ci.TextSize.Width : ci.labelWidth;
                        bool right = ci.TextLocation == Locations.Right;
                        captions.Add((new Rectangle(right ? inner.Right - w : inner.X, inner.Y, w, inner.Height), ci.Text, font));
                        inner = new Rectangle(right ? inner.X : inner.X + w + gap, inner.Y, Math.Max(0, inner.Width - w - gap), inner.Height);
                    }
                }
                // The control takes the size given here: WinForms would shrink an AutoSize one back to its preferred size.
                if (ctl != null) { ctl.AutoSize = false; ctl.Bounds = inner; ctl.Visible = true; }
            }
        }

        static IEnumerable<Control> ItemControls(BaseLayoutItem item) =>
            item is LayoutControlItem ci ? (ci.Control != null ? new[] { ci.Control } : new Control[0])
            : item is LayoutGroup g ? g.Items.List.SelectMany(ItemControls) : new Control[0];

        static bool Growable(BaseLayoutItem item, int designedHeight)
        {
            if (item is LayoutItem li && li.MaxSize.Height > 0) return false;
            if (item is LayoutGroup g) return g.Expanded && g.Items.List.Any(i => Growable(i, i.Size.Height > 0 ? i.Size.Height : PreferredHeight(i)));
            return designedHeight >= 60;
        }

        static int PreferredHeight(BaseLayoutItem item)
        {
            if (item.Size.Height > 0) return item.Size.Height;
            if (item is LayoutGroup g)
                return (g.GroupBordersVisible ? (g.TextVisible ? Caption : Border) + Border : 0) + (g.Expanded ? g.Items.List.Sum(PreferredHeight) : 0);
            if (item is LayoutControlItem ci)
                return (ci.Control?.Height ?? 20) + 4 + (ci.TextVisible && ci.TextLocation == Locations.Top ? ci.AppearanceItemCaption.Font.Height + 2 + ci.TextToControlDistance : 0);
            return 10;
        }

        void ArrangeChildren(LayoutGroup g, Rectangle content)
        {
            var items = g.Items.List;
            if (items.Count == 0) return;
            int labelWidth = items.OfType<LayoutControlItem>()
                .Where(i => i.TextVisible && i.Text.Length > 0)
                .Select(i => TextRenderer.MeasureText(i.Text, i.AppearanceItemCaption.Font).Width + 2).DefaultIfEmpty(0).Max();
            foreach (var ci in items.OfType<LayoutControlItem>()) ci.labelWidth = labelWidth;

            bool positioned = items.Count == 1 || items.Select(i => i.Location).Distinct().Count() > 1;
            var rects = new Rectangle[items.Count];
            int y = 0, fullWidth = Math.Max(1, items.Max(i => i.Size.Width));
            for (int k = 0; k < items.Count; k++)
            {
                var it = items[k];
                int h = PreferredHeight(it);
                if (positioned) rects[k] = new Rectangle(it.Location, new Size(it.Size.Width > 0 ? it.Size.Width : fullWidth, h));
                else { rects[k] = new Rectangle(0, y, fullWidth, h); y += h; }
            }

            int minX = rects.Min(r => r.Left), maxX = rects.Max(r => r.Right);
            double sx = (double)content.Width / Math.Max(1, maxX - minX);
            Func<int, int> mapX = x => content.X + (int)Math.Round((x - minX) * sx);

            var ys = rects.SelectMany(r => new[] { r.Top, r.Bottom }).Distinct().OrderBy(v => v).ToArray();
            var grow = new bool[ys.Length - 1];
            for (int t = 0; t < grow.Length; t++)
            {
                var covering = Enumerable.Range(0, items.Count).Where(k => rects[k].Top <= ys[t] && rects[k].Bottom >= ys[t + 1]).ToList();
                grow[t] = covering.Count > 0 && covering.All(k => Growable(items[k], rects[k].Height));
            }
            int growTotal = Enumerable.Range(0, grow.Length).Where(t => grow[t]).Sum(t => ys[t + 1] - ys[t]);
            int extra = content.Height - (ys[ys.Length - 1] - ys[0]);
            // Rows that can grow also give up height, unless even that cannot make the items fit:
            // then every row keeps its designed height and the control scrolls.
            if (extra < -growTotal) extra = 0;
            var newY = new Dictionary<int, int> { [ys[0]] = content.Y };
            double acc = content.Y;
            for (int t = 0; t < grow.Length; t++)
            {
                int h = ys[t + 1] - ys[t];
                acc += h + (grow[t] && growTotal > 0 ? (double)extra * h / growTotal : 0);
                newY[ys[t + 1]] = (int)Math.Round(acc);
            }
            for (int k = 0; k < items.Count; k++)
            {
                var r = rects[k];
                Arrange(items[k], Rectangle.FromLTRB(mapX(r.Left), newY[r.Top], mapX(r.Right), newY[r.Bottom]));
            }
        }
    }
}
