// Stand-in for DevExpress.XtraGrid.Filter: namespace named only in using lines.
namespace DevExpress.XtraGrid.Filter { internal class Placeholder { } }
