// Stand-in for DevExpress.XtraTreeList: an unbound tree list shown through a TreeView, with multi-selection and node filtering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { Percent50, None, Solid }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public class FilterNodeEventArgs : EventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
        public bool Handled { get; set; }
    }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) { Node = node; Column = column; Appearance = appearance; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListAppearanceCollection
    {
        internal TreeListAppearanceCollection(Control host) { Empty = new AppearanceObject(host); }
        public AppearanceObject Empty { get; }
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        internal TreeListMultiSelection(TreeList tree) { this.tree = tree; }

        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        public bool Contains(TreeListNode node) => list.Contains(node);
        public void Add(TreeListNode node) { if (node != null && !list.Contains(node)) { list.Add(node); tree.OnSelectionChanged(); } }
        public void Add(IEnumerable nodes) { foreach (TreeListNode n in nodes) if (!list.Contains(n)) list.Add(n); tree.OnSelectionChanged(); }
        public void Remove(TreeListNode node) { if (list.Remove(node)) tree.OnSelectionChanged(); }
        public void Clear() { if (list.Count == 0) return; list.Clear(); tree.OnSelectionChanged(); }
        internal void Set(IEnumerable<TreeListNode> nodes) { list.Clear(); list.AddRange(nodes.Distinct()); tree.OnSelectionChanged(); }
        internal void Drop(TreeListNode node) => list.Remove(node);
        public IEnumerator<TreeListNode> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoFocusNewNode { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
    }
    /// <summary>
    /// Both menu options are only stored, and this stub shows no column or footer menu, unlike
    /// DevExpress, where these options turn those menus on or off.
    /// </summary>
    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } }
    public class TreeListOptionsView
    {
        /// <summary>
        /// Of the view options only ShowRoot is read, in Rebuild. The others are only stored,
        /// because the TreeView here has no column headers, grid lines or row indicator, unlike the
        /// DevExpress control.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    /// <summary>
    /// Node values are kept per column; the TreeView shows the first visible column's value. Hidden nodes (Visible=false,
    /// or hidden by FilterNode) are left out together with their children. Ctrl/Shift+click select several nodes.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, DrawMode = TreeViewDrawMode.OwnerDrawText, FullRowSelect = true };
        int updates;
        bool pending, quiet;
        TreeListNode anchor, focused;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Selection = new TreeListMultiSelection(this);
            Appearance = new TreeListAppearanceCollection(view);
            TabStop = false; // Tab stops at the tree alone; focus given to the list goes on to it (OnGotFocus)
            Controls.Add(view);
            view.DrawNode += OnDrawNode;
            view.NodeMouseClick += OnNodeMouseClick;
            view.AfterSelect += (s, e) => { if (!quiet && e.Action == TreeViewAction.ByKeyboard) Click(e.Node?.Tag as TreeListNode, Keys.None); };
            view.AfterExpand += (s, e) => { if (e.Node.Tag is TreeListNode n) n.SetExpanded(true); };
            view.AfterCollapse += (s, e) => { if (e.Node.Tag is TreeListNode n) n.SetExpanded(false); };
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            Size = new Size(200, 200);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); view.Focus(); }
        public event FilterNodeEventHandler FilterNode;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event EventHandler SelectionChanged;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListMultiSelection Selection { get; }
        public TreeListAppearanceCollection Appearance { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        /// <summary>
        /// BestFitVisibleOnly and ShowButtonMode are only stored and change nothing in this stub,
        /// unlike DevExpress, where they affect best-fit sizing and editor buttons.
        /// </summary>
        public bool BestFitVisibleOnly { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>
        /// Only LineStyle.None is told apart here. Any other value shows the TreeView's standard
        /// lines, so Percent50 and Solid look the same, unlike DevExpress, which draws them
        /// differently.
        /// </summary>
        public LineStyle TreeLineStyle { get; set; }

        public TreeListNode FocusedNode
        {
            get => focused;
            set
            {
                if (value == focused) return;
                var old = focused;
                focused = value;
                quiet = true;
                view.SelectedNode = value?.ViewNode;
                quiet = false;
                if (value != null) { anchor = value; Selection.Set(new[] { value }); }
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, nodeData as object[] ?? new[] { nodeData });
            (parentNode?.Nodes ?? Nodes).Add(node);
            Rebuild();
            if (OptionsBehavior.AutoFocusNewNode && node.ViewNode != null) FocusedNode = node;
            return node;
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            TreeListColumn c = Columns[fieldName];
            return c == null ? null : AllNodes(Nodes).FirstOrDefault(n => Equals(n.GetValue(c), value));
        }

        public void ClearNodes() { Nodes.Clear(); Selection.Clear(); focused = anchor = null; Rebuild(); }
        /// <summary>
        /// ClearSorting does nothing in this stub, unlike DevExpress, which removes the sort from
        /// every column.
        /// </summary>
        public void ClearSorting() { }
        public void MoveFirst() { FocusedNode = Nodes.FirstOrDefault(n => n.ViewNode != null); }
        public void ExpandAll() { foreach (var n in AllNodes(Nodes)) n.Expanded = true; }
        public void CollapseAll() { foreach (var n in AllNodes(Nodes)) n.Expanded = false; }
        public void BeginUpdate() => updates++;
        public void EndUpdate() { if (updates > 0 && --updates == 0 && pending) Rebuild(); }
        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() { pending = true; EndUpdate(); }
        public void BeginInit() => BeginUpdate();
        public void EndInit() { pending = true; EndUpdate(); }

        internal static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes) =>
            nodes.SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        internal int ColumnIndex(object column)
        {
            if (column is TreeListColumn c) return Columns.IndexOf(c);
            if (column is int i) return i;
            return column is string s ? Columns.IndexOf(Columns[s]) : -1;
        }

        internal void OnSelectionChanged() { view.Invalidate(); SelectionChanged?.Invoke(this, EventArgs.Empty); }

        internal void OnNodeChanged(TreeListNode node)
        {
            if (node.ViewNode != null) { node.ViewNode.Text = Text(node); Style(node); }
        }

        internal void OnStructureChanged() { if (!quiet) Rebuild(); }

        internal void OnNodeRemoved(TreeListNode node)
        {
            node.ViewNode?.Remove();
            bool sel = false;
            foreach (var n in new[] { node }.Concat(AllNodes(node.Nodes))) { sel |= Selection.Contains(n); Selection.Drop(n); n.ViewNode = null; }
            if (focused != null && (focused == node || AllNodes(node.Nodes).Contains(focused))) focused = null;
            if (sel) OnSelectionChanged();
        }

        /// <summary>Runs FilterNode over every node, then rebuilds the TreeView from the visible nodes.</summary>
        void Rebuild()
        {
            if (updates > 0) { pending = true; return; }
            pending = false;
            quiet = true;
            try
            {
                if (OptionsBehavior.EnableFiltering && FilterNode != null)
                    foreach (var n in AllNodes(Nodes).ToList()) FilterNode(this, new FilterNodeEventArgs(n));
                view.ShowRootLines = view.ShowPlusMinus = OptionsView.ShowRoot;
                view.ShowLines = TreeLineStyle != LineStyle.None;
                view.BeginUpdate();
                view.Nodes.Clear();
                Fill(view.Nodes, Nodes);
                view.SelectedNode = focused?.ViewNode;
                view.EndUpdate();
            }
            finally { quiet = false; }
        }

        void Fill(TreeNodeCollection target, TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                n.ViewNode = null;
                foreach (var child in AllNodes(n.Nodes)) child.ViewNode = null;
                if (!n.Visible) continue;
                var tn = new TreeNode(Text(n)) { Tag = n };
                n.ViewNode = tn;
                Style(n);
                target.Add(tn);
                Fill(tn.Nodes, n.Nodes);
                if (n.Expanded) tn.Expand();
            }
        }

        string Text(TreeListNode n)
        {
            // Each node shows the value of a single column here, unlike DevExpress, which shows a
            // cell for each visible column.
            var c = Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).FirstOrDefault() ?? Columns.FirstOrDefault();
            return Convert.ToString(c == null ? n.GetValue(0) : n.GetValue(c));
        }

        void Style(TreeListNode n)
        {
            var tn = n.ViewNode;
            var a = new AppearanceObject { Font = Appearance.Row.Font, ForeColor = Appearance.Row.ForeColor };
            // NodeCellStyle is raised once per node, with the first column, and only Font and
            // ForeColor are used. DevExpress raises it once for each cell and also applies the
            // back color.
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(n, Columns.FirstOrDefault(), a));
            tn.NodeFont = a.Font.Equals(view.Font) ? null : a.Font;
            tn.ForeColor = a.ForeColor;
        }

        void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var hit = view.HitTest(e.Location);
            if (hit.Location == TreeViewHitTestLocations.PlusMinus || e.Button != MouseButtons.Left) return;
            Click(e.Node.Tag as TreeListNode, Control.ModifierKeys);
        }

        void Click(TreeListNode n, Keys mods)
        {
            if (n == null) return;
            bool multi = OptionsSelection.MultiSelect;
            if (multi && (mods & Keys.Control) != 0)
            {
                if (Selection.Contains(n)) Selection.Remove(n); else Selection.Add(n);
                SetFocused(n);
            }
            else if (multi && (mods & Keys.Shift) != 0 && anchor?.ViewNode != null)
            {
                var shown = AllNodes(Nodes).Where(x => x.ViewNode != null).ToList();
                int a = shown.IndexOf(anchor), b = shown.IndexOf(n);
                Selection.Set(shown.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1));
                SetFocused(n);
            }
            else if (focused == n && Selection.Count == 1 && Selection.Contains(n)) return;
            else { var old = anchor; FocusedNode = n; if (old == n) Selection.Set(new[] { n }); }
        }

        void SetFocused(TreeListNode n)
        {
            var old = focused;
            focused = n;
            quiet = true;
            view.SelectedNode = n.ViewNode;
            quiet = false;
            if (old != n) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, n));
        }

        void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (!(e.Node.Tag is TreeListNode n) || e.Bounds.IsEmpty) { e.DrawDefault = true; return; }
            bool sel = Selection.Contains(n);
            Font font = e.Node.NodeFont ?? view.Font;
            var size = TextRenderer.MeasureText(e.Node.Text, font);
            var r = new Rectangle(e.Bounds.X, e.Bounds.Y, size.Width + 2, e.Bounds.Height);
            using (var b = new SolidBrush(sel ? SystemColors.Highlight : view.BackColor)) e.Graphics.FillRectangle(b, r);
            Color fore = sel ? SystemColors.HighlightText : e.Node.ForeColor.IsEmpty ? view.ForeColor : e.Node.ForeColor;
            TextRenderer.DrawText(e.Graphics, e.Node.Text, font, r, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            if (n == focused && view.Focused) ControlPaint.DrawFocusRectangle(e.Graphics, r);
        }
    }
}
