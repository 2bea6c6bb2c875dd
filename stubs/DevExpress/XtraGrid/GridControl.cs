// Stand-in for DevExpress.XtraGrid: the grid control (a DataGridView host), its view list and summaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText }

    /// <summary>Shows its MainView's rows in a DataGridView; a strip at the bottom shows the active filter.</summary>
    public class GridControl : Control, ISupportInitialize, INavigatableControl
    {
        internal readonly DataGridView Grid = new GridDataView();
        internal readonly Panel FilterPanel = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
        internal readonly CheckBox FilterCheck = new CheckBox { Dock = DockStyle.Left, Width = 20, Checked = true };
        internal readonly LinkLabel FilterClear = new LinkLabel { Dock = DockStyle.Right, Width = 60, Text = "Clear", TextAlign = ContentAlignment.MiddleCenter };
        internal readonly Label FilterText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        object dataSource;
        BaseView mainView;
        ControlNavigator navigator;
        bool loaded;
        internal int UpdateCount;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            TabStop = false; // Tab stops at the grid alone; focus given to the control goes on to it (OnGotFocus)
            FilterPanel.Controls.Add(FilterText);
            FilterPanel.Controls.Add(FilterCheck);
            FilterPanel.Controls.Add(FilterClear);
            Controls.Add(Grid);
            Controls.Add(FilterPanel);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Size = new Size(400, 200);
        }

        public event EventHandler Load;
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (mainView as ColumnView)?.OnDataSourceChanged(); }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null) { value.GridControl = this; (value as ColumnView)?.Attach(); }
            }
        }

        /// <summary>
        /// This stub always gives the main view, while in DevExpress it can be a detail view that
        /// holds the focus.
        /// </summary>
        public BaseView FocusedView => mainView;
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator => navigator ?? (navigator = new ControlNavigator());
        /// <summary>
        /// Setting this changes nothing in this stub, unlike DevExpress, where true shows the
        /// embedded navigator along the grid's bottom edge; EmbeddedNavigator is only created on
        /// first read and is never added to the controls.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public bool FormsUseDefaultLookAndFeel { get; set; }
        public object MenuManager { get; set; }

        public void BeginUpdate() => UpdateCount++;
        public void EndUpdate() { if (UpdateCount > 0 && --UpdateCount == 0) (mainView as ColumnView)?.Sync(); }
        public void RefreshDataSource() { (DataSource as System.Windows.Forms.BindingSource)?.ResetBindings(false); mainView?.RefreshData(); }
        public void BeginInit() => UpdateCount++;
        public void EndInit() => EndUpdate();

        int INavigatableControl.RecordCount => mainView?.RowCount ?? 0;
        int INavigatableControl.Position
        {
            get => (mainView as Views.Grid.GridView)?.FocusedRowHandle ?? -1;
            set { if (mainView is Views.Grid.GridView v) v.FocusedRowHandle = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            (mainView as ColumnView)?.Sync();
            if (loaded) return;
            loaded = true;
            Load?.Invoke(this, EventArgs.Empty);
        }

        sealed class GridDataView : DataGridView
        {
            // Tab and Shift+Tab pass the focus on to the next or previous control; the arrow keys move between rows and cells.
            public GridDataView() { DoubleBuffered = true; StandardTab = true; }

            // A click takes the keyboard focus as the real grid's does; Mono's click only makes it the active control, keyless after a dialog.
            protected override void OnMouseDown(MouseEventArgs e) { if (!ContainsFocus) Focus(); base.OnMouseDown(e); }
        }
    }

    public class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        readonly List<BaseView> list = new List<BaseView>();
        public void AddRange(BaseView[] views) => list.AddRange(views);
        public int Count => list.Count;
        public IEnumerator<BaseView> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// This stub ignores showInColumn, while DevExpress sets ShowInGroupColumnFooter from it.
        /// </summary>
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, Columns.GridColumn showInColumn, string displayFormat)
        {
            SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat;
        }
    }

    public class GridGroupSummaryItemCollection : IEnumerable<GridSummaryItem>
    {
        readonly List<GridSummaryItem> list = new List<GridSummaryItem>();
        public void AddRange(GridSummaryItem[] items) => list.AddRange(items);
        public int Count => list.Count;
        public GridSummaryItem this[int index] => list[index];
        public IEnumerator<GridSummaryItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
