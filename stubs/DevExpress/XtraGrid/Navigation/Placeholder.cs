// Stand-in for DevExpress.XtraGrid.Navigation: namespace named only in using lines.
namespace DevExpress.XtraGrid.Navigation { internal class Placeholder { } }
