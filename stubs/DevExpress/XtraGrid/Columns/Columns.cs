// Stand-in for DevExpress.XtraGrid.Columns: grid columns, their options and column filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType { None, Value, Custom, AutoFilter }

    /// <summary>A filter on one column: a criteria string, or equality with a value (new ColumnFilterInfo(column, value)).</summary>
    public class ColumnFilterInfo
    {
        CriteriaOperator criteria;
        bool parsed;

        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString)
        {
            Type = type; Value = value; FilterString = filterString ?? "";
        }

        public ColumnFilterInfo(GridColumn column, object value)
        {
            Type = ColumnFilterType.Value; Value = value; IsEquality = true; FieldName = column.FieldName;
            FilterString = "[" + column.FieldName + "] = '" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        public ColumnFilterType Type { get; }
        public object Value { get; }
        public string FilterString { get; }
        internal bool IsEquality { get; }
        internal string FieldName { get; }

        /// <summary>The criteria this filter stands for; null when the string does not parse.</summary>
        internal CriteriaOperator Criteria
        {
            get
            {
                if (parsed) return criteria;
                parsed = true;
                try
                {
                    criteria = IsEquality ? new BinaryOperator(FieldName, Value)
                        : string.IsNullOrEmpty(FilterString) ? null : CriteriaOperator.Parse(FilterString);
                }
                catch (Exception) { criteria = null; }
                return criteria;
            }
        }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        string caption, fieldName = "";
        int visibleIndex = -1, width = 75;
        ColumnFilterInfo filterInfo;
        RepositoryItem columnEdit;
        internal ColumnView View;
        internal int SortDir, SortIndex;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; View?.OnColumnsChanged(); } }
        public int MinWidth { get; set; } = 20;
        public int Width { get => width; set { width = Math.Max(value, 1); Changed(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        /// <summary>Position among the visible columns; -1 hides the column. Other columns move to make room.</summary>
        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                if (View == null) { visibleIndex = value < 0 ? -1 : value; return; }
                View.Columns.Place(this, value);
                Changed();
            }
        }
        internal void SetVisibleIndex(int index) => visibleIndex = index;
        internal void SetWidthQuietly(int value) => width = Math.Max(value, 1);
        internal void SetFilterQuietly(ColumnFilterInfo value) => filterInfo = value;

        public ColumnFilterInfo FilterInfo
        {
            get => filterInfo;
            set { filterInfo = value; View?.OnFilterChanged(); }
        }

        public void ClearFilter() => FilterInfo = null;

        void Changed() => View?.OnColumnsChanged();
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly List<GridColumn> list = new List<GridColumn>();
        readonly ColumnView view;

        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public int Count => list.Count;
        public GridColumn this[int index] => list[index];
        /// <summary>
        /// When no FieldName matches, this falls back to matching Name. In DevExpress this indexer
        /// looks up the field name only and gives null when none matches.
        /// </summary>
        public GridColumn this[string fieldName] =>
            list.Find(c => c.FieldName == fieldName) ?? list.Find(c => c.Name == fieldName);

        public void Add(GridColumn column) => AddRange(new[] { column });
        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) { c.View = view; list.Add(c); }
            Renumber();
            view.OnColumnsChanged();
        }
        public void Remove(GridColumn column) { if (list.Remove(column)) { column.View = null; Renumber(); view.OnColumnsChanged(); } }
        public void Clear() { foreach (GridColumn c in list) c.View = null; list.Clear(); view.OnColumnsChanged(); }

        /// <summary>Visible columns in display order.</summary>
        internal List<GridColumn> Visible
        {
            get
            {
                var v = list.FindAll(c => c.Visible);
                v.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : list.IndexOf(a).CompareTo(list.IndexOf(b)));
                return v;
            }
        }

        internal void Place(GridColumn column, int index)
        {
            var v = Visible;
            v.Remove(column);
            if (index >= 0) v.Insert(Math.Min(index, v.Count), column);
            else column.SetVisibleIndex(-1);
            for (int i = 0; i < v.Count; i++) v[i].SetVisibleIndex(i);
        }

        void Renumber() { var v = Visible; for (int i = 0; i < v.Count; i++) v[i].SetVisibleIndex(i); }

        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
