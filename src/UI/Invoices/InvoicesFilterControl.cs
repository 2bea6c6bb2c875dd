using System;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Filter;

namespace HomeBase.UI.Invoices
{
    /// <summary>
    /// Filter panel of the invoices tab.
    /// </summary>
    public class InvoicesFilterControl : MetaFilterControl
    {
        protected override Type FilteredType { get { return typeof(Invoice); } }
    }
}
