// Stand-in for DevExpress.XtraGrid.Views.Grid: the grid view, shown through its GridControl's DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { Column, Row }

    public class FilterItem
    {
        public FilterItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; }
        public object Value { get; }
        public override string ToString() => Text;
    }

    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox) { Column = column; ComboBox = comboBox; }
        public GridColumn Column { get; }
        public RepositoryItemComboBox ComboBox { get; }
    }
    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    public class GridViewMenu : DXSubMenuItem
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridMenuType type, GridViewMenu menu) { MenuType = type; Menu = menu; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class GridOptionsBehavior { public bool AllowIncrementalSearch { get; set; } public bool Editable { get; set; } = true; }
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; public bool ShowDetailTabs { get; set; } = true; public bool SmartDetailExpand { get; set; } = true; }
    public class GridOptionsFilter { public int ColumnFilterPopupMaxRecordsCount { get; set; } = -1; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } public bool UseTabKey { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } }
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridView : ColumnView
    {
        static readonly object AllValues = new object();
        DataGridView grid;
        CurrencyManager cm;
        Form customizationForm;
        int[] shown = new int[0];
        bool syncing, columnsDirty = true, building;

        public event EventHandler ShowCustomizationForm;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event GridMenuEventHandler ShowGridMenu;

        public int BestFitMaxRowCount { get; set; } = -1;
        public Form CustomizationForm => customizationForm;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        bool IsMain => GridControl != null && GridControl.MainView == this && grid != null;
        GridColumn ColumnAt(int index) => index >= 0 && index < grid.ColumnCount ? grid.Columns[index].Tag as GridColumn : null;

        public override void EndInit() { Sync(); }

        /// <summary>Handle of the focused (current) row, -1 when none.</summary>
        public int FocusedRowHandle
        {
            // When no row is focused this stub gives -1, which is the DataGridView convention.
            // DevExpress instead uses negative handles such as -1 for group rows, and returns
            // GridControl.InvalidRowHandle when nothing is focused.
            get => IsMain && grid.CurrentCell != null ? grid.CurrentCell.RowIndex : -1;
            set
            {
                if (!IsMain || value < 0 || value >= grid.RowCount || grid.ColumnCount == 0) return;
                int col = grid.CurrentCell?.ColumnIndex ?? grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index;
                grid.CurrentCell = grid[col, value];
            }
        }

        public override int[] GetSelectedRows()
        {
            if (!IsMain) return new int[0];
            var sel = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            return sel.Length == 0 && grid.CurrentCell != null ? new[] { grid.CurrentCell.RowIndex } : sel;
        }

        public void SelectRow(int rowHandle) { if (IsMain && rowHandle >= 0 && rowHandle < grid.RowCount) grid.Rows[rowHandle].Selected = true; }
        public void ClearSelection() { if (IsMain) grid.ClearSelection(); }

        /// <summary>
        /// The result carries only the kind of element under the point, and never a plain Row hit.
        /// DevExpress's GridHitInfo also reports the row handle and column found there.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            if (!IsMain) return new GridHitInfo(GridHitTest.None);
            var h = grid.HitTest(pt.X - grid.Left, pt.Y - grid.Top);
            switch (h.Type)
            {
                case DataGridViewHitTestType.Cell: return new GridHitInfo(GridHitTest.RowCell);
                case DataGridViewHitTestType.ColumnHeader: return new GridHitInfo(GridHitTest.Column);
                case DataGridViewHitTestType.RowHeader: return new GridHitInfo(GridHitTest.RowIndicator);
                default: return new GridHitInfo(GridHitTest.None);
            }
        }

        // ---- wiring to the DataGridView ----

        internal override void OnAttached()
        {
            if (grid == GridControl.Grid) return;
            grid = GridControl.Grid;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.AllowUserToResizeRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grid.BackgroundColor = SystemColors.Window;
            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += (s, e) =>
            {
                var c = ColumnAt(e.ColumnIndex);
                // Mono's combo cell pushes the shown text, not the item's value.
                object v = c?.ColumnEdit is RepositoryItemLookUpEdit lu && e.Value is string t && lu.FindRowByText(t, false) is object r ? lu.GetValue(r) : e.Value;
                if (c != null && e.RowIndex < shown.Length) SetValue(shown[e.RowIndex], c, v);
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.IsCurrentCellDirty && !(grid.CurrentCell is DataGridViewTextBoxCell)) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.DataError += (s, e) => e.ThrowException = false;
            // Mono's combo cell shows the value's ToString, not the lookup's display text.
            grid.CellFormatting += (s, e) =>
            {
                if (grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && ColumnAt(e.ColumnIndex)?.ColumnEdit is RepositoryItemLookUpEdit lu && lu.FindRowByValue(e.Value) is object r) { e.Value = lu.GetDisplayText(r); e.FormattingApplied = true; }
            };
            grid.SelectionChanged += (s, e) => { if (!syncing) RaiseSelectionChanged(); };
            grid.CurrentCellChanged += (s, e) => PushPosition();
            grid.MouseDown += OnMouseDown;
            grid.ColumnHeaderMouseClick += OnHeaderClick;
            grid.CellPainting += OnCellPainting;
            grid.ColumnWidthChanged += (s, e) => { if (!building && e.Column.Tag is GridColumn c) { c.SetWidthQuietly(e.Column.Width); RaiseLayout(); } };
            grid.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (building) return;
                building = true;
                foreach (DataGridViewColumn dc in grid.Columns) ((GridColumn)dc.Tag).SetVisibleIndex(dc.DisplayIndex);
                building = false;
                RaiseLayout();
            };
            GridControl.FilterCheck.CheckedChanged += (s, e) => { if (!syncing) ActiveFilterEnabled = GridControl.FilterCheck.Checked; };
            GridControl.FilterClear.LinkClicked += (s, e) => ActiveFilterCriteria = null;
        }

        internal override void OnSourceChanged()
        {
            if (cm != null) cm.PositionChanged -= OnPositionChanged;
            object ds = DataSource;
            cm = (ds as ICurrencyManagerProvider)?.CurrencyManager
                 ?? (ds != null && GridControl?.BindingContext != null ? GridControl.BindingContext[ds] as CurrencyManager : null);
            if (cm != null) cm.PositionChanged += OnPositionChanged;
            columnsDirty = true;
        }

        internal override void OnColumnsChanged() { columnsDirty = true; base.OnColumnsChanged(); }

        /// <summary>Brings the DataGridView up to date with the columns, the filtered and sorted rows and the options.</summary>
        internal override void Sync()
        {
            if (syncing || !IsMain || Updating || !GridControl.IsHandleCreated || grid.InvokeRequired) return;
            int top = grid.FirstDisplayedScrollingRowIndex;
            var selected = grid.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < shown.Length).Select(r => shown[r.Index]).ToList();
            int current = grid.CurrentCell != null && grid.CurrentCell.RowIndex < shown.Length ? shown[grid.CurrentCell.RowIndex] : -1;
            syncing = true;
            try
            {
                if (grid.IsCurrentCellInEditMode) grid.EndEdit();
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
                grid.EditMode = OptionsBehavior.Editable ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditProgrammatically;
                if (columnsDirty) BuildColumns();
                shown = Rows.ToArray();
                grid.RowCount = 0;
                if (grid.ColumnCount > 0) grid.RowCount = shown.Length;
                if (grid.ColumnCount > 0 && shown.Length > 0)
                {
                    int h = Array.IndexOf(shown, current);
                    if (h < 0 && cm != null) h = Array.IndexOf(shown, cm.Position);
                    FocusedRowHandle = Math.Max(h, 0);
                    if (selected.Count > 0) grid.ClearSelection();
                    var handleOf = new Dictionary<int, int>();
                    if (selected.Count > 0) for (int r = 0; r < shown.Length; r++) handleOf[shown[r]] = r;
                    foreach (int li in selected) if (handleOf.TryGetValue(li, out int r)) grid.Rows[r].Selected = true;
                }
                if (top >= 0 && top < grid.RowCount) grid.FirstDisplayedScrollingRowIndex = top;
                grid.Invalidate();
                string text = FilterText;
                GridControl.FilterText.Text = text;
                GridControl.FilterCheck.Checked = ActiveFilterEnabled;
                GridControl.FilterPanel.Visible = OptionsView.ShowFilterPanelMode != ShowFilterPanelMode.Never && text.Length > 0;
            }
            finally { syncing = false; }
            RaiseSelectionChanged();
        }

        void BuildColumns()
        {
            building = true;
            try
            {
                columnsDirty = false;
                grid.Columns.Clear();
                foreach (GridColumn c in Columns.Visible)
                {
                    DataGridViewColumn dc = MakeColumn(c);
                    dc.HeaderText = c.OptionsColumn.ShowCaption ? c.Caption : "";
                    dc.Width = c.Width;
                    dc.MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, c.Width));
                    dc.Resizable = c.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.Tag = c;
                    grid.Columns.Add(dc);
                    dc.HeaderCell.SortGlyphDirection = c.SortDir > 0 ? SortOrder.Ascending : c.SortDir < 0 ? SortOrder.Descending : SortOrder.None;
                }
            }
            finally { building = false; }
        }

        DataGridViewColumn MakeColumn(GridColumn c)
        {
            bool edit = OptionsBehavior.Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly
                        && !(c.ColumnEdit?.ReadOnly ?? false) && IsWritable(c);
            DataGridViewColumn dc;
            if (edit && c.ColumnEdit is RepositoryItemLookUpEdit lu)
                dc = new DataGridViewComboBoxColumn
                {
                    DataSource = lu.GetRows().Select(r => new KeyValuePair<string, object>(lu.GetDisplayText(r), lu.GetValue(r))).ToList(),
                    DisplayMember = "Key", ValueMember = "Value", DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox
                };
            else if (edit && c.ColumnEdit is RepositoryItemComboBox cb)
            {
                var cc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox };
                foreach (object o in cb.Items) cc.Items.Add(Convert.ToString(o));
                dc = cc;
            }
            else if (ValueType(c) == typeof(bool)) dc = new DataGridViewCheckBoxColumn();
            else dc = new DataGridViewTextBoxColumn();
            dc.ReadOnly = !edit;
            return dc;
        }

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null || e.RowIndex >= shown.Length) return;
            object v = GetValue(ListRow(shown[e.RowIndex]), c.FieldName);
            e.Value = grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn ? GetDisplayText(c, v) : v is bool || !(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) ? v : false;
        }

        void PushPosition()
        {
            if (syncing || cm == null || grid.CurrentCell == null || grid.CurrentCell.RowIndex >= shown.Length) return;
            int li = shown[grid.CurrentCell.RowIndex];
            if (li < cm.Count && cm.Position != li) { syncing = true; try { cm.Position = li; } finally { syncing = false; } }
        }

        void OnPositionChanged(object sender, EventArgs e)
        {
            if (syncing || !IsMain || grid.InvokeRequired) return;
            int h = Array.IndexOf(shown, cm.Position);
            if (h >= 0 && h != FocusedRowHandle) FocusedRowHandle = h;
        }

        // ---- user actions: sorting, menus, filter popup, column chooser ----

        bool CanSort(GridColumn c) => OptionsCustomization.AllowSort && c.OptionsColumn.AllowSort != DefaultBoolean.False;
        bool CanFilter(GridColumn c) => OptionsCustomization.AllowFilter && c.OptionsFilter.AllowFilter;

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left) return;
            var rect = grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            if (CanFilter(c) && e.X >= rect.Width - 16) ShowFilterPopup(c, new Point(rect.Left, rect.Bottom));
            else if (CanSort(c)) { SetSort(c, c.SortDir > 0 ? -1 : 1, (Control.ModifierKeys & Keys.Shift) != 0); RaiseLayout(); }
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Mono's text cell takes "&" for a mnemonic prefix: such text is drawn here as it is.
            if (e.RowIndex >= 0 && e.FormattedValue is string t && t.IndexOf('&') >= 0 && grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                var r = new Rectangle(e.CellBounds.X, e.CellBounds.Y + 1, e.CellBounds.Width - 3, e.CellBounds.Height - 4);
                TextRenderer.DrawText(e.Graphics, t, e.CellStyle.Font, r, (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                    TextFormatFlags.EndEllipsis | TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                e.Handled = true;
                return;
            }
            var c = e.RowIndex == -1 ? ColumnAt(e.ColumnIndex) : null;
            if (c == null || !CanFilter(c)) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            int x = e.CellBounds.Right - 12, y = e.CellBounds.Top + e.CellBounds.Height / 2 - 2;
            using (var b = new SolidBrush(c.FilterInfo != null ? Color.RoyalBlue : Color.Gray))
                e.Graphics.FillPolygon(b, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
            e.Handled = true;
        }

        void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var h = grid.HitTest(e.X, e.Y);
            if (h.Type == DataGridViewHitTestType.ColumnHeader) ShowMenu(GridMenuType.Column, ColumnAt(h.ColumnIndex), e.Location);
            else if (h.RowIndex >= 0 && (h.Type == DataGridViewHitTestType.Cell || h.Type == DataGridViewHitTestType.RowHeader))
            {
                if (!grid.Rows[h.RowIndex].Selected) { FocusedRowHandle = h.RowIndex; grid.ClearSelection(); grid.Rows[h.RowIndex].Selected = true; }
                ShowMenu(GridMenuType.Row, null, e.Location);
            }
        }

        void ShowMenu(GridMenuType type, GridColumn column, Point at)
        {
            var menu = new GridViewMenu(this);
            // The header menu built here holds only sorting, filter and column chooser entries.
            // DevExpress's own header menu also offers grouping, best-fit and column-removal
            // entries.
            if (type == GridMenuType.Column && column != null)
            {
                if (CanSort(column))
                {
                    Add(menu, "Sort Ascending", () => SetSort(column, 1, false), true);
                    Add(menu, "Sort Descending", () => SetSort(column, -1, false), true);
                    Add(menu, "Clear Sorting", () => SetSort(column, 0, false), column.SortDir != 0);
                }
                if (CanFilter(column))
                {
                    Add(menu, "Filter...", () => ShowFilterPopup(column, at), true).BeginGroup = true;
                    Add(menu, "Clear Filter", column.ClearFilter, column.FilterInfo != null);
                }
                Add(menu, "Column Chooser", ShowColumnChooser, true).BeginGroup = true;
            }
            var e = new GridMenuEventArgs(type, menu);
            ShowGridMenu?.Invoke(this, e);
            if (!e.Allow) return;
            var strip = new ContextMenuStrip();
            AddItems(strip.Items, menu.Items);
            if (strip.Items.Count > 0) strip.Show(grid, at);
        }

        static DXMenuItem Add(DXSubMenuItem menu, string caption, Action click, bool enabled)
        {
            var item = new DXMenuItem(caption) { Enabled = enabled };
            item.Click += (s, e) => click();
            menu.Items.Add(item);
            return item;
        }

        static void AddItems(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem item in items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var ti = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                if (item is DXSubMenuItem sub) AddItems(ti.DropDownItems, sub.Items);
                else { DXMenuItem it = item; ti.Click += (s, e) => it.OnClick(); }
                target.Add(ti);
            }
        }

        /// <summary>The header filter drop-down: (All), the column's values, then what ShowFilterPopupListBox adds.</summary>
        void ShowFilterPopup(GridColumn column, Point at)
        {
            var combo = new RepositoryItemComboBox();
            // Only (All) comes before the column's values, and values whose display text is empty
            // are left out. DevExpress's list-style filter popup also offers (Custom), (Blanks)
            // and (Non blanks) entries.
            combo.Items.Add(new FilterItem("(All)", AllValues));
            int max = OptionsFilter.ColumnFilterPopupMaxRecordsCount;
            if (max != 0)
            {
                var seen = new SortedDictionary<string, object>(StringComparer.CurrentCultureIgnoreCase);
                for (int i = 0; i < RowCount && (max < 0 || seen.Count < max); i++)
                {
                    object v = GetRowCellValue(i, column);
                    string text = GetDisplayText(column, v);
                    if (text.Length > 0 && !seen.ContainsKey(text)) seen[text] = column.FilterMode == ColumnFilterMode.DisplayText ? text : v;
                }
                foreach (var p in seen) combo.Items.Add(new FilterItem(p.Key, p.Value));
            }
            ShowFilterPopupListBox?.Invoke(this, new FilterPopupListBoxEventArgs(column, combo));
            var strip = new ContextMenuStrip();
            foreach (object o in combo.Items)
            {
                if (o as string == "-") { strip.Items.Add(new ToolStripSeparator()); continue; }
                object value = o is FilterItem fi ? fi.Value : o;
                strip.Items.Add(Convert.ToString(o), null, (s, e) =>
                {
                    if (value == AllValues) column.ClearFilter();
                    else column.FilterInfo = value as ColumnFilterInfo ?? new ColumnFilterInfo(column, value);
                    RaiseLayout();
                });
            }
            strip.Show(grid, at);
        }

        /// <summary>A tool window listing the columns; unchecking one hides it unless DragObjectDrop marks the drop invalid.</summary>
        void ShowColumnChooser()
        {
            if (customizationForm != null && !customizationForm.IsDisposed) { customizationForm.Activate(); return; }
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Caption" };
            foreach (GridColumn c in Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm)) list.Items.Add(c, c.Visible);
            list.ItemCheck += (s, e) =>
            {
                var c = (GridColumn)list.Items[e.Index];
                if (e.NewValue == CheckState.Checked) c.Visible = true;
                else if (RaiseDragObjectDrop(c)) c.Visible = false;
                else e.NewValue = CheckState.Checked;
                RaiseLayout();
            };
            customizationForm = new Form
            {
                Text = "Customization", FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                Size = new Size(220, 320), StartPosition = FormStartPosition.CenterParent
            };
            customizationForm.Controls.Add(list);
            ShowCustomizationForm?.Invoke(this, EventArgs.Empty);
            customizationForm.Show(GridControl.FindForm());
        }
    }
}
