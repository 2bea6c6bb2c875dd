// Stand-in for DevExpress.XtraGrid.Export: writes a view's visible columns and rows to an export provider.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Export
{
    public class ProgressEventArgs : EventArgs { }
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public abstract class BaseExportLink
    {
        public event ProgressEventHandler Progress;
        protected void OnProgress() => Progress?.Invoke(this, new ProgressEventArgs());
        public abstract bool ExportTo(bool createFile);
    }

    public class GridViewExportLink : BaseExportLink
    {
        readonly ColumnView view;
        readonly IExportProvider provider;

        internal GridViewExportLink(ColumnView view, IExportProvider provider) { this.view = view; this.provider = provider; }

        public bool ExpandAll { get; set; } = true;
        /// <summary>True: every row that passes the filter; false: the selected rows only.</summary>
        public bool ExportAll { get; set; } = true;
        public bool ExportCellsAsDisplayText { get; set; } = true;

        public override bool ExportTo(bool createFile)
        {
            if (!(provider is ExportProviderBase target)) return false;
            List<GridColumn> cols = view.Columns.Visible;
            int[] handles = ExportAll ? Enumerable.Range(0, view.RowCount).ToArray() : view.GetSelectedRows();
            var rows = new List<object[]>();
            foreach (int h in handles)
                rows.Add(cols.Select(c => CellValue(c, view.GetRowCellValue(h, c))).ToArray());
            OnProgress();
            target.Write(cols.Select(c => c.Caption).ToArray(), rows);
            OnProgress();
            return true;
        }

        /// <summary>Plain values (numbers, text, dates) stay typed unless display text is asked for; other objects export as their display text.</summary>
        object CellValue(GridColumn c, object v)
        {
            if (v == null || v == DBNull.Value) return "";
            bool plain = v is string || v is DateTime || v is bool || (v is IConvertible && !(v is Enum));
            return ExportCellsAsDisplayText || !plain ? view.GetDisplayText(c, v) : v;
        }
    }
}
