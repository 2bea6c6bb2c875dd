// Stand-in for DevExpress.XtraGrid.Drawing: namespace named only in using lines.
namespace DevExpress.XtraGrid.Drawing { internal class Placeholder { } }
