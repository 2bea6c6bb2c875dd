/*
 * Abstract, non-persistent layer between the event-firing base and the logical-delete base, adding
 * only pass-through constructors.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

using HomeBase.Utilities;

namespace HomeBase.DataModel.Xpo
{
    [NonPersistent]
    public abstract class XPOCoreObject : XPOEventFiringBase
    {
        public XPOCoreObject() : base() { }
        public XPOCoreObject(Session s) : base(s) { }
    }
}
