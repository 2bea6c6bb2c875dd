// Stand-in for DevExpress.XtraTreeList.Columns: tree list columns (which value of a node each one holds).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraTreeList.Data;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        int visibleIndex = -1;
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        /// <summary>
        /// Width and MinWidth are only stored, since the TreeView here shows one column; DevExpress
        /// sizes each column from them.
        /// </summary>
        public int MinWidth { get; set; }
        public int Width { get; set; } = 50;
        public UnboundColumnType UnboundType { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public bool Visible { get => visibleIndex >= 0; set { if (value != Visible) visibleIndex = value ? int.MaxValue : -1; } }
        public int VisibleIndex { get => visibleIndex; set => visibleIndex = value < 0 ? -1 : value; }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        readonly List<TreeListColumn> list = new List<TreeListColumn>();
        internal TreeListColumnCollection(TreeList tree) { }

        public int Count => list.Count;
        public TreeListColumn this[int index] => list[index];
        public TreeListColumn this[string fieldName] => list.Find(c => c.FieldName == fieldName) ?? list.Find(c => c.Name == fieldName);
        public int IndexOf(TreeListColumn column) => list.IndexOf(column);
        public void Add(TreeListColumn column) => list.Add(column);
        public void AddRange(TreeListColumn[] columns) => list.AddRange(columns);
        public IEnumerator<TreeListColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
