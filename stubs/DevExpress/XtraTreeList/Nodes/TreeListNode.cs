// Stand-in for DevExpress.XtraTreeList.Nodes: tree list nodes and node collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        object[] values;
        bool visible = true, expanded;
        internal TreeNode ViewNode;

        internal TreeListNode(TreeList tree, object[] values)
        {
            TreeList = tree;
            this.values = values;
            Nodes = new TreeListNodes(tree, this);
        }

        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; TreeList.OnStructureChanged(); }
        }

        public bool Expanded
        {
            get => expanded;
            set { expanded = value; if (ViewNode != null) { if (value) ViewNode.Expand(); else ViewNode.Collapse(); } }
        }
        internal void SetExpanded(bool value) => expanded = value;

        /// <summary>The value in a column, given as the column, its index or its field name.</summary>
        public object GetValue(object column)
        {
            int i = TreeList.ColumnIndex(column);
            return i >= 0 && i < values.Length ? values[i] : null;
        }

        public void SetValue(object column, object value)
        {
            int i = TreeList.ColumnIndex(column);
            if (i < 0) return;
            if (i >= values.Length) Array.Resize(ref values, i + 1);
            values[i] = value;
            TreeList.OnNodeChanged(this);
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        readonly TreeListNode owner;

        internal TreeListNodes(TreeList tree, TreeListNode owner) { this.tree = tree; this.owner = owner; }

        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        internal void Add(TreeListNode node) { node.ParentNode = owner; list.Add(node); }
        internal void Clear() => list.Clear();

        public void Remove(TreeListNode node)
        {
            if (node == null || !list.Remove(node)) return;
            tree.OnNodeRemoved(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
