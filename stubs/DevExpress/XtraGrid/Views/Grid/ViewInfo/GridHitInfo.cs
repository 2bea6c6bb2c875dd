// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo: what lies under a point of the grid.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, Row, RowCell, RowIndicator }

    public class GridHitInfo
    {
        internal GridHitInfo(GridHitTest hitTest) { HitTest = hitTest; }
        public GridHitTest HitTest { get; }
    }
}
