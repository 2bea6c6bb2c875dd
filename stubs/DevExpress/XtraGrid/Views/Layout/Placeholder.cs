// Stand-in for DevExpress.XtraGrid.Views.Layout: namespace named only in using lines.
namespace DevExpress.XtraGrid.Views.Layout { internal class Placeholder { } }
