// Stand-in for DevExpress.XtraGrid.Data: namespace named only in using lines.
namespace DevExpress.XtraGrid.Data { internal class Placeholder { } }
