// Stand-in for DevExpress.XtraGrid.Views.Base: views that read rows from the grid's data source, filter and sort them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText)
        { Column = column; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class DropTargetInfo { public bool Valid { get; set; } = true; }
    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject) { DragObject = dragObject; }
        public object DragObject { get; }
        public DropTargetInfo DropInfo { get; } = new DropTargetInfo();
    }
    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public string ViewCaption { get; set; }
        public object DataSource => GridControl?.DataSource;
        public abstract int RowCount { get; }
        public event EventHandler Layout;

        internal void RaiseLayout() => Layout?.Invoke(this, EventArgs.Empty);
        public virtual void BeginDataUpdate() { }
        public virtual void EndDataUpdate() { }
        public virtual void RefreshData() { }
        public virtual BaseExportLink CreateExportLink(IExportProvider provider) => null;
        public abstract void SaveLayoutToStream(Stream stream);
        public abstract void RestoreLayoutFromStream(Stream stream);
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>
    /// Row handles are positions among the rows that pass the filter, in sort order; ListSourceRow is the index in the
    /// data source list. Values are read by property name through the list's ITypedList ("This" is the row object).
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        IList list;
        PropertyDescriptorCollection props;
        readonly Dictionary<string, PropertyDescriptor> pdCache = new Dictionary<string, PropertyDescriptor>();
        List<int> rows = new List<int>();
        bool dirty = true, activeFilterEnabled = true;
        int dataUpdates;
        IBindingList watched;
        CriteriaOperator viewCriteria;

        protected ColumnView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowFilterEventHandler CustomRowFilter;
        public event DragObjectDropEventHandler DragObjectDrop;
        public event InitNewRowEventHandler InitNewRow;
        public event SelectionChangedEventHandler SelectionChanged;

        public override int RowCount { get { EnsureRows(); return rows.Count; } }

        public bool ActiveFilterEnabled
        {
            get => activeFilterEnabled;
            set { activeFilterEnabled = value; OnFilterChanged(); }
        }

        /// <summary>The column filters joined with AND; setting it replaces them (null clears every filter).</summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            get
            {
                var ops = Columns.Where(c => c.FilterInfo != null).Select(c => c.FilterInfo.Criteria).ToList();
                ops.Add(viewCriteria);
                return CriteriaOperator.And(ops.ToArray());
            }
            set
            {
                foreach (GridColumn c in Columns) c.SetFilterQuietly(null);
                viewCriteria = value;
                OnFilterChanged();
            }
        }

        internal string FilterText
        {
            get
            {
                var parts = Columns.Where(c => c.FilterInfo != null).Select(c => c.FilterInfo.FilterString).ToList();
                if (!ReferenceEquals(viewCriteria, null)) parts.Add(viewCriteria.ToString());
                return string.Join(" AND ", parts);
            }
        }

        public object GetRow(int rowHandle) { EnsureRows(); return rowHandle >= 0 && rowHandle < rows.Count ? list[rows[rowHandle]] : null; }
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetValue(GetRow(rowHandle), column.FieldName);
        public object GetRowCellValue(int rowHandle, string fieldName) => GetValue(GetRow(rowHandle), fieldName);
        public abstract int[] GetSelectedRows();
        public int SelectedRowsCount => GetSelectedRows().Length;

        public override void BeginDataUpdate() => dataUpdates++;
        public override void EndDataUpdate() { if (dataUpdates > 0 && --dataUpdates == 0) { dirty = true; Sync(); } }
        public override void RefreshData() { dirty = true; Sync(); }
        public override BaseExportLink CreateExportLink(IExportProvider provider) => new GridViewExportLink(this, provider);

        internal int ListIndex(int rowHandle) { EnsureRows(); return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : -1; }
        internal int RowHandle(int listIndex) { EnsureRows(); return rows.IndexOf(listIndex); }
        internal object ListRow(int listIndex) => list != null && listIndex >= 0 && listIndex < list.Count ? list[listIndex] : null;
        internal bool Updating => dataUpdates > 0 || (GridControl?.UpdateCount ?? 0) > 0;

        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        internal bool RaiseDragObjectDrop(object o) { var e = new DragObjectDropEventArgs(o); DragObjectDrop?.Invoke(this, e); return e.DropInfo.Valid; }

        // ---- data source ----

        internal void Attach() { OnAttached(); OnDataSourceChanged(); }
        internal abstract void OnAttached();
        internal abstract void OnSourceChanged();
        internal abstract void Sync();
        internal List<int> Rows { get { EnsureRows(); return rows; } }

        internal void OnDataSourceChanged()
        {
            if (watched != null) watched.ListChanged -= OnListChanged;
            object ds = DataSource;
            list = ds == null ? null : ListBindingHelper.GetList(ds) as IList;
            props = ds == null ? null : ListBindingHelper.GetListItemProperties(ds);
            pdCache.Clear();
            watched = (ds as IBindingList) ?? (list as IBindingList);
            if (watched != null) watched.ListChanged += OnListChanged;
            if (Columns.Count == 0 && props != null && props.Count > 0)
                Columns.AddRange(props.Cast<PropertyDescriptor>().Where(p => !typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string))
                    .Select((p, i) => new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i }).ToArray());
            OnSourceChanged();
            OnColumnsChanged();
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.Reset)
            {
                var grid = GridControl;
                if (grid != null && grid.InvokeRequired) { grid.BeginInvoke((Action)OnDataSourceChanged); return; }
                OnDataSourceChanged();
                return;
            }
            var g = GridControl;
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (g == null || !g.IsHandleCreated) return;
                if (g.InvokeRequired) g.BeginInvoke((Action)g.Grid.Invalidate); else g.Grid.Invalidate();
                return;
            }
            dirty = true;
            if (g != null && g.IsHandleCreated && g.InvokeRequired) g.BeginInvoke((Action)Sync);
            else if (g == null || !g.InvokeRequired) Sync();
        }

        internal PropertyDescriptor FindProperty(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!pdCache.TryGetValue(name, out var pd)) pdCache[name] = pd = props?.Find(name, false);
            return pd;
        }

        internal object GetValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            var pd = FindProperty(field);
            try
            {
                if (pd != null) return pd.GetValue(row);
                if (field == "This") return row;
                object v = row;
                foreach (string part in field.Split('.'))
                {
                    if (v == null) return null;
                    v = TypeDescriptor.GetProperties(v).Find(part, false)?.GetValue(v);
                }
                return v;
            }
            catch (Exception) { return null; }
        }

        internal bool SetValue(int listIndex, GridColumn column, object value)
        {
            object row = ListRow(listIndex);
            var pd = FindProperty(column.FieldName) ?? (row == null ? null : TypeDescriptor.GetProperties(row).Find(column.FieldName, false));
            if (row == null || pd == null || pd.IsReadOnly) return false;
            try
            {
                if (value is string s && pd.PropertyType != typeof(string) && pd.PropertyType != typeof(object))
                    value = s.Length == 0 ? null : pd.Converter.ConvertFromString(s);
                if (value == DBNull.Value) value = null;
                pd.SetValue(row, value);
                (row as IEditableObject)?.EndEdit();
                return true;
            }
            catch (Exception) { return false; }
        }

        internal bool IsWritable(GridColumn column) { var pd = FindProperty(column.FieldName); return pd != null && !pd.IsReadOnly; }
        internal Type ValueType(GridColumn column) => FindProperty(column.FieldName)?.PropertyType;

        /// <summary>The text a cell shows: the value formatted with DisplayFormat, then CustomColumnDisplayText.</summary>
        internal string GetDisplayText(GridColumn column, object value)
        {
            string text;
            string fs = column.DisplayFormat.FormatString;
            if (value == null || value == DBNull.Value) text = "";
            else if (!string.IsNullOrEmpty(fs) && value is IFormattable f && column.DisplayFormat.FormatType != Utils.FormatType.None)
            {
                try { text = fs.Contains("{0") ? string.Format(fs, value) : f.ToString(fs, null); }
                catch (FormatException) { text = value.ToString(); }
            }
            else text = value.ToString();
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(column, value, text);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        // ---- filtering and sorting ----

        internal virtual void OnColumnsChanged() { dirty = true; Sync(); }

        internal void OnFilterChanged() { dirty = true; Sync(); }

        internal void EnsureRows()
        {
            if (!dirty) return;
            dirty = false;
            var result = new List<int>();
            int n = list?.Count ?? 0;
            var filtered = activeFilterEnabled ? Columns.Where(c => c.FilterInfo != null).ToList() : new List<GridColumn>();
            for (int i = 0; i < n; i++)
                if (Fits(i, filtered)) result.Add(i);
            var sorts = Columns.Where(c => c.SortDir != 0).OrderBy(c => c.SortIndex).ToList();
            if (sorts.Count > 0)
            {
                var keys = result.ToDictionary(i => i, i => sorts.Select(c => SortKey(c, list[i])).ToArray());
                result.Sort((a, b) =>
                {
                    for (int k = 0; k < sorts.Count; k++)
                    {
                        int r = CompareValues(keys[a][k], keys[b][k]) * sorts[k].SortDir;
                        if (r != 0) return r;
                    }
                    return a.CompareTo(b);
                });
            }
            rows = result;
        }

        bool Fits(int listIndex, List<GridColumn> filtered)
        {
            if (CustomRowFilter != null)
            {
                var e = new RowFilterEventArgs(listIndex);
                CustomRowFilter(this, e);
                if (e.Handled) return e.Visible;
            }
            if (!activeFilterEnabled) return true;
            object row = list[listIndex];
            foreach (GridColumn c in filtered)
                if (!ColumnFits(c, c.FilterInfo, row)) return false;
            return ReferenceEquals(viewCriteria, null) || Evaluate(viewCriteria, row);
        }

        bool ColumnFits(GridColumn c, ColumnFilterInfo fi, object row)
        {
            if (!fi.IsEquality) return ReferenceEquals(fi.Criteria, null) || Evaluate(fi.Criteria, row);
            object v = GetValue(row, c.FieldName);
            if (c.FilterMode == ColumnFilterMode.DisplayText)
                return GetDisplayText(c, v) == Convert.ToString(fi.Value);
            return ValuesEqual(v, fi.Value);
        }

        static bool Evaluate(CriteriaOperator op, object row)
        {
            try { return ExpressionEvaluator.Evaluate(op, row); }
            catch (Exception) { return true; }
        }

        internal static bool ValuesEqual(object v, object wanted)
        {
            if (v == null || wanted == null) return v == null && wanted == null;
            if (Equals(v, wanted)) return true;
            try
            {
                Type t = v.GetType();
                object w = t.IsEnum ? (wanted is string ws ? Enum.Parse(t, ws, true) : Enum.ToObject(t, wanted))
                    : wanted is IConvertible ? Convert.ChangeType(wanted, t) : wanted;
                if (Equals(v, w)) return true;
            }
            catch (Exception) { }
            return string.Equals(Convert.ToString(v), Convert.ToString(wanted), StringComparison.CurrentCultureIgnoreCase);
        }

        object SortKey(GridColumn c, object row)
        {
            object v = GetValue(row, c.FieldName);
            return c.SortMode == ColumnSortMode.DisplayText || (v != null && !(v is IComparable)) ? GetDisplayText(c, v) : v;
        }

        internal static int CompareValues(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? 0 : -1;
            if (b == null || b == DBNull.Value) return 1;
            if (a is string sa) return string.Compare(sa, Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
            if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        internal void SetSort(GridColumn column, int dir, bool add)
        {
            if (!add) foreach (GridColumn c in Columns) if (c != column) c.SortDir = 0;
            column.SortIndex = Columns.Max(c => c.SortDir != 0 ? c.SortIndex + 1 : 0);
            column.SortDir = dir;
            dirty = true;
            Sync();
        }

        // ---- layout ----

        public override void SaveLayoutToStream(Stream stream)
        {
            // This stub writes only each column's name, field name, visible index, width and sort
            // settings, while the DevExpress layout also stores the filter and many view options.
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("GridLayout"));
            foreach (GridColumn c in Columns)
            {
                var e = (XmlElement)root.AppendChild(doc.CreateElement("Column"));
                e.SetAttribute("Name", c.Name ?? "");
                e.SetAttribute("FieldName", c.FieldName);
                e.SetAttribute("VisibleIndex", c.VisibleIndex.ToString());
                e.SetAttribute("Width", c.Width.ToString());
                e.SetAttribute("Sort", c.SortDir.ToString());
                e.SetAttribute("SortIndex", c.SortIndex.ToString());
            }
            var w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false });
            doc.Save(w);
            w.Flush();
        }

        /// <summary>Applies saved column order, visibility, widths and sorting; columns not in the layout are left alone.</summary>
        public override void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            var order = new List<KeyValuePair<GridColumn, int>>();
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Column"))
            {
                string name = e.GetAttribute("Name"), field = e.GetAttribute("FieldName");
                GridColumn c = Columns.FirstOrDefault(x => !string.IsNullOrEmpty(name) && x.Name == name) ?? Columns.FirstOrDefault(x => x.FieldName == field);
                if (c == null) continue;
                c.SetWidthQuietly(int.Parse(e.GetAttribute("Width")));
                c.SortDir = int.Parse(e.GetAttribute("Sort"));
                int.TryParse(e.GetAttribute("SortIndex"), out c.SortIndex);
                order.Add(new KeyValuePair<GridColumn, int>(c, int.Parse(e.GetAttribute("VisibleIndex"))));
            }
            foreach (var p in order) p.Key.SetVisibleIndex(p.Value < 0 ? -1 : p.Value);
            var vis = Columns.Visible;
            for (int i = 0; i < vis.Count; i++) vis[i].SetVisibleIndex(i);
            OnColumnsChanged();
            RaiseLayout();
        }
    }
}
