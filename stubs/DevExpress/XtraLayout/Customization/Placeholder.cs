// Stand-in for DevExpress.XtraLayout.Customization: a namespace named only in using directives.
namespace DevExpress.XtraLayout.Customization { internal class Placeholder { } }
