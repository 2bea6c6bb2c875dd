// Stand-in for DevExpress.XtraTab.ViewInfo: a namespace named only in using directives.
namespace DevExpress.XtraTab.ViewInfo { internal class Placeholder { } }
