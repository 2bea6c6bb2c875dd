// Stand-in for DevExpress.XtraTreeList.Data: the unbound column type enum.
namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
