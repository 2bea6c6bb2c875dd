using System;
using HomeBase.DataModel.Xpo;
using HomeBase.UI.Filter;

namespace HomeBase.UI.Listings
{
    /// <summary>
    /// Filter panel of the listings tab.
    /// </summary>
    public class ListingsFilterControl : MetaFilterControl
    {
        protected override Type FilteredType { get { return typeof(Listing); } }
    }
}
