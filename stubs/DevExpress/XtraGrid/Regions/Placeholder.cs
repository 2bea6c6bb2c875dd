// Stand-in for DevExpress.XtraGrid.Regions: namespace named only in using lines.
namespace DevExpress.XtraGrid.Regions { internal class Placeholder { } }
