// Stand-in for DevExpress.XtraEditors.Filtering(.Templates): namespaces named only in using directives.
namespace DevExpress.XtraEditors.Filtering { internal class Placeholder { } }
namespace DevExpress.XtraEditors.Filtering.Templates { internal class Placeholder { } }
